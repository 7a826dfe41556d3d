/*
 * Builds typed text one game frame at a time from two keyboard snapshots, CurrentKeyboardState and
 * PreviousKeyboardState. A key counts only on the frame it changes from up to down, so a held key
 * adds its character once and then nothing until it is released and pressed again. Shift is read
 * once per call and selects capital letters or the symbols above the digit keys. Backspace removes
 * the last character, and Enter sets GlobalNaming to false instead of adding text. The caller has
 * to pass the returned string back in on the next frame, and the two snapshots have to be one
 * frame apart for the edge test to mean anything.
 */
#region

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace MicroTale
{
    public partial class Game1 : Game
    {
        //We have to Write our own keyboard input since Microsoft, doesnt provide one
        // This will return the string without any additions, if no one key was pressed this gameframe
        // Will Return THe name plus the letter(s) if there was any inputed this frame;
        private string KeyboardTyping(string AddToString)
        {
            //Capatlize or not
            bool isShift = false;
            #region

            // if no buttons are down, no buttons will be added ;)
            if ((CurrentKeyboardState.IsKeyDown(Keys.LeftShift) || CurrentKeyboardState.IsKeyDown(Keys.RightShift)))
                isShift = true;
            // A key adds text only when it is down now and was up in the previous snapshot.
            // Holding A across four frames therefore yields one "a", and typing "aa" needs A to be
            // released in between.
            if (CurrentKeyboardState.IsKeyDown(Keys.A) && PreviousKeyboardState.IsKeyUp(Keys.A))
            {
                // isShift is set before any key test, so it applies to every key that goes down in
                // this call. Only Shift decides the case, and Caps Lock is not consulted.
                if (isShift)
                {
                    AddToString += "A";
                }
                else AddToString += "a";
            }
            // The tests are separate ifs, not else-ifs, so several keys pressed in one frame are
            // all added. They are added in this fixed order (A to Z, then digits, then
            // punctuation), so pressing B and A in the same frame gives "ab" whichever was struck
            // first.
            if (CurrentKeyboardState.IsKeyDown(Keys.B) && PreviousKeyboardState.IsKeyUp(Keys.B))
            {
                if (isShift)
                {
                    AddToString += "B";
                }
                else AddToString += "b";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.C) && PreviousKeyboardState.IsKeyUp(Keys.C))
            {
                if (isShift)
                {
                    AddToString += "C";
                }
                else AddToString += "c";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D) && PreviousKeyboardState.IsKeyUp(Keys.D))
            {
                if (isShift)
                {
                    AddToString += "D";
                }
                else AddToString += "d";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.E) && PreviousKeyboardState.IsKeyUp(Keys.E))
            {
                if (isShift)
                {
                    AddToString += "E";
                }
                else AddToString += "e";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.F) && PreviousKeyboardState.IsKeyUp(Keys.F))
            {
                if (isShift)
                {
                    AddToString += "F";
                }
                else AddToString += "f";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.G) && PreviousKeyboardState.IsKeyUp(Keys.G))
            {
                if (isShift)
                {
                    AddToString += "G";
                }
                else AddToString += "g";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.H) && PreviousKeyboardState.IsKeyUp(Keys.H))
            {
                if (isShift)
                {
                    AddToString += "H";
                }
                else AddToString += "h";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.I) && PreviousKeyboardState.IsKeyUp(Keys.I))
            {
                if (isShift)
                {
                    AddToString += "I";
                }
                else AddToString += "i";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.J) && PreviousKeyboardState.IsKeyUp(Keys.J))
            {
                if (isShift)
                {
                    AddToString += "J";
                }
                else AddToString += "j";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.K) && PreviousKeyboardState.IsKeyUp(Keys.K))
            {
                if (isShift)
                {
                    AddToString += "K";
                }
                else AddToString += "k";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.L) && PreviousKeyboardState.IsKeyUp(Keys.L))
            {
                if (isShift)
                {
                    AddToString += "L";
                }
                else AddToString += "l";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.M) && PreviousKeyboardState.IsKeyUp(Keys.M))
            {
                if (isShift)
                {
                    AddToString += "M";
                }
                else AddToString += "m";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.N) && PreviousKeyboardState.IsKeyUp(Keys.N))
            {
                if (isShift)
                {
                    AddToString += "N";
                }
                else AddToString += "n";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.O) && PreviousKeyboardState.IsKeyUp(Keys.O))
            {
                if (isShift)
                {
                    AddToString += "O";
                }
                else AddToString += "o";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.P) && PreviousKeyboardState.IsKeyUp(Keys.P))
            {
                if (isShift)
                {
                    AddToString += "P";
                }
                else AddToString += "p";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.Q) && PreviousKeyboardState.IsKeyUp(Keys.Q))
            {
                if (isShift)
                {
                    AddToString += "Q";
                }
                else AddToString += "q";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.R) && PreviousKeyboardState.IsKeyUp(Keys.R))
            {
                if (isShift)
                {
                    AddToString += "R";
                }
                else AddToString += "r";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.S) && PreviousKeyboardState.IsKeyUp(Keys.S))
            {
                if (isShift)
                {
                    AddToString += "S";
                }
                else AddToString += "s";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.T) && PreviousKeyboardState.IsKeyUp(Keys.T))
            {
                if (isShift)
                {
                    AddToString += "T";
                }
                else AddToString += "t";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.U) && PreviousKeyboardState.IsKeyUp(Keys.U))
            {
                if (isShift)
                {
                    AddToString += "U";
                }
                else AddToString += "u";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.V) && PreviousKeyboardState.IsKeyUp(Keys.V))
            {
                if (isShift)
                {
                    AddToString += "V";
                }
                else AddToString += "v";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.W) && PreviousKeyboardState.IsKeyUp(Keys.W))
            {
                if (isShift)
                {
                    AddToString += "W";
                }
                else AddToString += "w";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.X) && PreviousKeyboardState.IsKeyUp(Keys.X))
            {
                if (isShift)
                {
                    AddToString += "X";
                }
                else AddToString += "x";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.Y) && PreviousKeyboardState.IsKeyUp(Keys.Y))
            {
                if (isShift)
                {
                    AddToString += "Y";
                }
                else AddToString += "y";
            }
            // Z ends the letter block. Keys not tested anywhere here, such as the number pad,
            // comma or minus, add nothing to the string.
            if (CurrentKeyboardState.IsKeyDown(Keys.Z) && PreviousKeyboardState.IsKeyUp(Keys.Z))
            {
                if (isShift)
                {
                    AddToString += "Z";
                }
                else AddToString += "z";
            }
            // Under Shift the top-row digits map to the symbols of a US layout, so Shift+1 adds
            // "!" and Shift+0 adds ")". The player's actual keyboard layout is not consulted.
            if (CurrentKeyboardState.IsKeyDown(Keys.D1) && PreviousKeyboardState.IsKeyUp(Keys.D1))
            {
                if (isShift)
                {
                    AddToString += "!";
                }
                else AddToString += "1";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D2) && PreviousKeyboardState.IsKeyUp(Keys.D2))
            {
                if (isShift)
                {
                    AddToString += "@";
                }
                else AddToString += "2";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D3) && PreviousKeyboardState.IsKeyUp(Keys.D3))
            {
                if (isShift)
                {
                    AddToString += "#";
                }
                else AddToString += "3";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D4) && PreviousKeyboardState.IsKeyUp(Keys.D4))
            {
                if (isShift)
                {
                    AddToString += "$";
                }
                else AddToString += "4";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D5) && PreviousKeyboardState.IsKeyUp(Keys.D5))
            {
                if (isShift)
                {
                    AddToString += "%";
                }
                else AddToString += "5";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D6) && PreviousKeyboardState.IsKeyUp(Keys.D6))
            {
                if (isShift)
                {
                    AddToString += "^";
                }
                else AddToString += "6";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D7) && PreviousKeyboardState.IsKeyUp(Keys.D7))
            {
                if (isShift)
                {
                    AddToString += "&";
                }
                else AddToString += "7";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D8) && PreviousKeyboardState.IsKeyUp(Keys.D8))
            {
                if (isShift)
                {
                    AddToString += "*";
                }
                else AddToString += "8";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.D9) && PreviousKeyboardState.IsKeyUp(Keys.D9))
            {
                if (isShift)
                {
                    AddToString += "(";
                }
                else AddToString += "9";
            }
            // D0 is tested after D9, following the physical row rather than numeric order, so
            // pressing 9 and 0 in the same frame appends "90".
            if (CurrentKeyboardState.IsKeyDown(Keys.D0) && PreviousKeyboardState.IsKeyUp(Keys.D0))
            {
                if (isShift)
                {
                    AddToString += ")";
                }
                else AddToString += "0";
            }
            // Both branches add the same character, so for the period, quote, question and space
            // keys Shift has no effect on the output.
            if (CurrentKeyboardState.IsKeyDown(Keys.OemPeriod) && PreviousKeyboardState.IsKeyUp(Keys.OemPeriod))
            {
                if (isShift)
                {
                    AddToString += ".";
                }
                else AddToString += ".";
            }
            if (CurrentKeyboardState.IsKeyDown(Keys.OemQuotes) && PreviousKeyboardState.IsKeyUp(Keys.OemQuotes))
            {
                if (isShift)
                {
                    AddToString += "'";
                }
                else AddToString += "'";
            }
            // Keys.OemQuestion yields "?" even without Shift held.
            if (CurrentKeyboardState.IsKeyDown(Keys.OemQuestion) && PreviousKeyboardState.IsKeyUp(Keys.OemQuestion))
            {
                if (isShift)
                {
                    AddToString += "?";
                }
                else AddToString += "?";
            }
            // Space is appended like any other character, so leading, trailing or repeated spaces
            // are kept in the result.
            if (CurrentKeyboardState.IsKeyDown(Keys.Space) && PreviousKeyboardState.IsKeyUp(Keys.Space))
            {
                if (isShift)
                {
                    AddToString += " ";
                }
                else AddToString += " ";
            }
            // Enter adds nothing and leaves the string as it is; it only sets GlobalNaming to
            // false, whether or not Shift is held. Characters added earlier in this same call are
            // still returned, so a letter pressed in the same frame as Enter is kept.
            if (CurrentKeyboardState.IsKeyDown(Keys.Enter) && PreviousKeyboardState.IsKeyUp(Keys.Enter))
            {
                if (isShift)
                {
                    GlobalNaming = false;
                }
                else GlobalNaming = false;
            }
            // Backspace is checked after every addition, so it deletes whatever is last at that
            // point. If X and Back go down together on "ab", the string becomes "abx" and then
            // "ab" again. Holding Back deletes one character, not one per frame.
            if (CurrentKeyboardState.IsKeyDown(Keys.Back) && PreviousKeyboardState.IsKeyUp(Keys.Back))
            {
                // The length check keeps Remove from being called with index -1 on an empty
                // string, which would throw. Back on "" leaves "" unchanged.
                if (AddToString.Length > 0)
                {
                    // Remove(Length - 1, 1) drops exactly the final character, so "Tom" becomes
                    // "To".
                    AddToString = AddToString.Remove(AddToString.Length - 1, 1);
                }
                
            }
            #endregion
            // The result equals the input when no listed key went down this frame. No maximum
            // length is applied, so the string can keep growing as long as keys are pressed.
            return AddToString;
        }
    }
}
