/*
 * Handles per-frame input for a color palette grid and for typing names. ProcessColorMenu
 * hit-tests the mouse against a grid of swatches and, on a fresh left click, stores the chosen
 * color and applies it to one body part of either a menu character or the in-game player object,
 * depending on GameMode. RunGlobalNaming passes keyboard input through KeyboardTyping into a
 * character name or the current map name and caps it at ten characters. Once GlobalNaming is
 * false, it commits the name by switching GameMode and setting GeneralFade. Both methods read and
 * write shared Game1 fields such as the mouse states, MenuCharacterToEdit and
 * MenuSelectedCharacterPart.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        #region "Menu Color Selection"
        /// <summary>
        /// Position is the top-left corner of the first swatch; the grid fills columns of ten from
        /// top to bottom.
        /// </summary>
        private void ProcessColorMenu(Vector2 Position)
        {
            // Reset on every call, so hover stays true only while the cursor is over a swatch this
            // frame.
            ColorHovering = false;
            for(int y = 0; y < NumOfColors; y++)
            {
                // Swatches are 32 px wide with a 45 px pitch, in column y / 10 and row y % 10; for
                // y = 13 the hit box spans X from Position.X+45 to +77 and Y from Position.Y+135
                // to +167, and the strict comparisons exclude the edges.
                if (CurrentMouseState.X > Position.X + (y / 10) * 45 && CurrentMouseState.X < Position.X + 32 + (y / 10) * 45 && CurrentMouseState.Y > Position.Y + (y % 10) * 45 && CurrentMouseState.Y < Position.Y + 32 + (y % 10) * 45)
                {
                    ColorHovering = true;
                    ColorHoveringSelection = y;

                    // Fires only on the frame the button goes down, so holding it does not
                    // reselect every frame.
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        SelectedColor = ColorArray[y];
                        SelectedColorReference = y;
                        SoundEffects[7].Play(SFXVolume, 0, 0);

                        // Part values 1 to 4 map to hair, armor, legs and shoes; any other value
                        // only updates SelectedColor.
                        if (GameMode != 20)
                        {
                            if (MenuSelectedCharacterPart == 1)
                            {
                                AllCharacters[MenuCharacterToEdit].HairColor = SelectedColor;
                            }
                            if (MenuSelectedCharacterPart == 2)
                            {
                                AllCharacters[MenuCharacterToEdit].ArmorColor = SelectedColor;
                            }
                            if (MenuSelectedCharacterPart == 3)
                            {
                                AllCharacters[MenuCharacterToEdit].LegColor = SelectedColor;
                            }
                            if (MenuSelectedCharacterPart == 4)
                            {
                                AllCharacters[MenuCharacterToEdit].ShoeColor = SelectedColor;
                            }
                        }
                        else
                        {
                            // In mode 20 the player object is recolored only while GameMenuNumber
                            // is 3.
                            if (GameMode == 20 && GameMenuNumber == 3)
                            {
                                if (MenuSelectedCharacterPart == 1)
                                {
                                    GameObjects[PlayerObjectNumber].HairColor = SelectedColor;
                                }
                                if (MenuSelectedCharacterPart == 2)
                                {
                                    GameObjects[PlayerObjectNumber].ArmorColor = SelectedColor;
                                }
                                if (MenuSelectedCharacterPart == 3)
                                {
                                    GameObjects[PlayerObjectNumber].LegColor = SelectedColor;
                                }
                                if (MenuSelectedCharacterPart == 4)
                                {
                                    GameObjects[PlayerObjectNumber].ShoeColor = SelectedColor;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// FunctionType 0 edits the character being created and 1 edits the current map's name; any
        /// other value does nothing.
        /// </summary>
        private void RunGlobalNaming(int FunctionType)
        {
            if (FunctionType == 0)
            {
                AllCharacters[MenuCharacterToEdit].Name = KeyboardTyping(AllCharacters[MenuCharacterToEdit].Name);
                // Drops one trailing character whenever the name is longer than ten.
                if (AllCharacters[MenuCharacterToEdit].Name.Length > 10)
                {
                    AllCharacters[MenuCharacterToEdit].Name = AllCharacters[MenuCharacterToEdit].Name.Remove(AllCharacters[MenuCharacterToEdit].Name.Length - 1, 1);
                }

                if (GlobalNaming == false)
                {
                    // Commits the character by marking it created with Type 1, fading, saving, and
                    // moving to mode 4.
                    GameMode = 4;
                    AllCharacters[MenuCharacterToEdit].Created = true;
                    AllCharacters[MenuCharacterToEdit].Type = 1;
                    GeneralFade = 1;
                    SaveMenuCharacters();
                }
            }
            else
            {
                if (FunctionType == 1)
                {
                    MapNames[CurrentGameMap] = KeyboardTyping(MapNames[CurrentGameMap]);
                    if (MapNames[CurrentGameMap].Length > 10)
                    {
                        MapNames[CurrentGameMap] = MapNames[CurrentGameMap].Remove(MapNames[CurrentGameMap].Length - 1, 1);
                    }

                    if (GlobalNaming == false)
                    {
                        // Ends map naming in mode 18 and stops the music.
                        GameMode = 18;
                        GeneralFade = 1;
                        MediaPlayer.Stop();
                    }
                }
            }
        }
    }
}
