/*
 * Runs the title and menu screens as a state machine keyed on GameMode, and builds the object
 * arrays the game uses. Each ProcessMenu call advances the intro countdown and the menu
 * animations, then reads the mouse for the current screen. A click usually changes GameMode,
 * resets GeneralFade to 1.0 and plays SoundEffects[7]. The GameMode checks are separate ifs, so a
 * screen entered during a call can also be processed in that same call. InitializeArrays must run
 * before ProcessMenu, because ProcessMenu reads Particles, ParticleEmitters[0] and AllCharacters.
 * ReinitializeMapArrays rebuilds only the map-related arrays and leaves characters, emitters and
 * the world list alone.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Advances one step of menu logic for each call. Mode 0 is the intro, 1 the main menu, 2 a
        /// screen with only a back button, 3 options, 4 character slots, 5 character creation, 6
        /// world slots, and 19 loads a map and moves to 20.
        /// </summary>
        private void ProcessMenu()
        {
            // Local flag, false at the start of every call. It is set when a character-slot click
            // moves to mode 5 or 6, and it stops the blocks for those modes from acting on that
            // same click later in this call.
            bool EditSlot = false;
            // Intro countdown. GeneralTimer counts down, and the banner fades over the last 101
            // calls, while GeneralTimer runs from 100 down to 0.
            if (GameMode == 0)
            {
                GeneralTimer--;
                // The banner alpha drops by 0.01 on each of those calls, 1.01 in total. That takes
                // a banner starting at 1.0 just below zero by the time the main menu opens.
                if (GeneralTimer <= 100)
                {
                    ValsarixBannerFade -= 0.01f;
                    if (GeneralTimer == 0)
                    {
                        // Switching to mode 1 here lets the GameMode > 0 block below run in this
                        // same call, and that block starts reusing GeneralTimer as its colour-step
                        // counter.
                        GeneralFade = 1.0f;
                        GameMode = 1;
                    }
                }
            }
            // Cycles through 40 animation steps, 0 to 39.
            MenuCharacterAnimation++;
            if (MenuCharacterAnimation > 39)
                MenuCharacterAnimation = 0;
            if (GameMode > 0)
            {
                // Swings MMRotation back and forth like a pendulum. Speed changes by 0.00001 per
                // call and is clamped to ±0.001, so reaching full speed from rest takes 100 calls.
                // The direction flips once the angle passes ±0.05.
                if (!MMRotateDirection)
                {
                    MMRotationSpeed -= 0.00001f;
                    if (MMRotationSpeed < -0.001f)
                        MMRotationSpeed = -0.001f;
                    MMRotation += MMRotationSpeed;
                    if (MMRotation < -0.05f)
                        MMRotateDirection = true;
                }
                else
                {
                    MMRotationSpeed += 0.00001f;
                    if (MMRotationSpeed > 0.001f)
                        MMRotationSpeed = 0.001f;
                    MMRotation += MMRotationSpeed;
                    if (MMRotation > 0.05f)
                        MMRotateDirection = false;
                }
                // Outside mode 0, GeneralTimer counts calls, and the colour moves one step on
                // every sixth call, when the count reaches 6 and is reset.
                GeneralTimer++;
                if (GeneralTimer > 5)
                {
                    GeneralTimer = 0;
                    // Each of the three channels moves one unit toward the target entry
                    // MenuR/G/B[MenuColor]. A channel 10 units away needs 10 steps, which is 60
                    // calls.
                    if (MenuRC > MenuR[MenuColor])
                        MenuRC--;
                    else if (MenuRC < MenuR[MenuColor])
                        MenuRC++;
                    if (MenuGC > MenuG[MenuColor])
                        MenuGC--;
                    else if (MenuGC < MenuG[MenuColor])
                        MenuGC++;
                    if (MenuBC > MenuB[MenuColor])
                        MenuBC--;
                    else if (MenuBC < MenuB[MenuColor])
                        MenuBC++;
                    // Once all three channels reach the target, the next of the six targets,
                    // indices 0 to 5, is chosen, and the cycle wraps back to 0.
                    if (MenuRC == MenuR[MenuColor] && MenuBC == MenuB[MenuColor] && MenuGC == MenuG[MenuColor])
                    {
                        MenuColor++;
                        if (MenuColor > 5)
                            MenuColor = 0;
                    }
                }

            }
            // Reset on every call, so MenuMouseSelection ends up holding only the number of the
            // region under the cursor right now, or 0 if there is none.
            MenuMouseSelection = 0;
            CurrentCursor = 0;
            //Main Menu
            if (GameMode == 1)
            {
                // Main menu buttons sit against the right edge, each 35 px tall, with rows 50 px
                // apart. The left edge differs per button, which gives each button its own width.
                // Buttons 1 to 3 open modes 4, 2 and 3.
                if (CurrentMouseState.X > ScreenWidth - 180 && CurrentMouseState.X < ScreenWidth - 10 && CurrentMouseState.Y > 150 && CurrentMouseState.Y < 185)
                {
                    MenuMouseSelection = 1;
                    // The press is not required to be new here. Mode 4 ignores clicks until
                    // GeneralFade falls, so the same held press is not taken as a slot pick when
                    // mode 4 is processed later in this call.
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        GameMode = 4;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 202 && CurrentMouseState.X < ScreenWidth - 10 && CurrentMouseState.Y > 200 && CurrentMouseState.Y < 235)
                {
                    MenuMouseSelection = 2;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        GameMode = 2;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 125 && CurrentMouseState.X < ScreenWidth - 10 && CurrentMouseState.Y > 250 && CurrentMouseState.Y < 285)
                {
                    MenuMouseSelection = 3;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        GameMode = 3;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 153 && CurrentMouseState.X < ScreenWidth - 10 && CurrentMouseState.Y > 300 && CurrentMouseState.Y < 335)
                {
                    MenuMouseSelection = 4;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        // Button 4 closes the game.
                        this.Exit();
                    }
                }
            }
            // Mode 2 has only a back button, in the bottom-left corner, which returns to the main
            // menu.
            if (GameMode == 2)
            {
                if (CurrentMouseState.X > 40 && CurrentMouseState.X < 100 && CurrentMouseState.Y > ScreenHeight - 40 && CurrentMouseState.Y < ScreenHeight - 10)
                {
                    MenuMouseSelection = 1;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        GameMode = 1;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
            }
            //Options Menu
            if (GameMode == 3)
            {
                // Leaving options writes the current settings through SaveOptions, so changes are
                // stored only when this button is used.
                if (CurrentMouseState.X > 40 && CurrentMouseState.X < 230 && CurrentMouseState.Y > ScreenHeight - 40 && CurrentMouseState.Y < ScreenHeight - 10)
                {
                    MenuMouseSelection = 1;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        GameMode = 1;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                        SaveOptions();
                    }
                }

                // Steps through the resolutions 800x600, 1024x768, 1360x768, 1680x1050 and back to
                // 800x600. Any width not in the list goes to 800x600. Only NewScreenWidth and
                // NewScreenHeight change here.
                if (CurrentMouseState.X > 60 && CurrentMouseState.X < 400 && CurrentMouseState.Y > 300 && CurrentMouseState.Y < 330)
                {
                    MenuMouseSelection = 2;
                    // Acts only on the call where the button goes from released to pressed, so a
                    // held button advances one step instead of cycling every call.
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        if (NewScreenWidth == 800)
                        {
                            NewScreenWidth = 1024;
                            NewScreenHeight = 768;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                        else if (NewScreenWidth == 1024)
                        {
                            NewScreenWidth = 1360;
                            NewScreenHeight = 768;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                        else if (NewScreenWidth == 1360)
                        {
                            NewScreenWidth = 1680;
                            NewScreenHeight = 1050;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                        else
                        {
                            NewScreenWidth = 800;
                            NewScreenHeight = 600;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                }
                // Toggles FullScreen once per fresh click.
                if (CurrentMouseState.X > 60 && CurrentMouseState.X < 300 && CurrentMouseState.Y > 390 && CurrentMouseState.Y < 420)
                {
                    MenuMouseSelection = 3;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        if (FullScreen == false)
                        {
                            FullScreen = true;
                        }
                        else
                        {
                            FullScreen = false;
                        }
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // Volume slider 598 px wide, with no fresh-click check, so dragging while holding
                // the button updates the volume on every call.
                if (CurrentMouseState.X > 41 && CurrentMouseState.X < 639 && CurrentMouseState.Y > 141 && CurrentMouseState.Y < 171)
                {
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        // Each 6 px is one percent. For X = 341: (341-41)/6 = 50, giving 0.5.
                        // Values within 2% of either end snap to exactly 0 or 1, so X = 638 gives
                        // 597/600 ≈ 0.995, which becomes 1.0.
                        BGMVolume = ((CurrentMouseState.X - 41) / 6.0f) / 100.0f;
                        if (BGMVolume > 0.98f)
                            BGMVolume = 1.0f;
                        else if (BGMVolume < 0.02f)
                            BGMVolume = 0.0f;
                        // Background music volume is applied right away. SFXVolume below is only
                        // stored, and it is passed to each later Play call.
                        MediaPlayer.Volume = BGMVolume;
                    }
                }
                // Same mapping and snapping as the music slider, on the row 90 px lower.
                if (CurrentMouseState.X > 41 && CurrentMouseState.X < 639 && CurrentMouseState.Y > 231 && CurrentMouseState.Y < 261)
                {
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        SFXVolume = ((CurrentMouseState.X - 41) / 6.0f) / 100.0f;
                        if (SFXVolume > 0.98f)
                            SFXVolume = 1.0f;
                        else if (SFXVolume < 0.02f)
                            SFXVolume = 0.0f;
                    }
                }
            }
            if (GameMode == 4)
            {
                // Clicks are ignored until GeneralFade has fallen to 0.7, so the screen has
                // faded in before a slot can be picked.
                if (GeneralFade <= 0.7f)
                {
                    // Back button, returning to the main menu.
                    if (CurrentMouseState.X > 40 && CurrentMouseState.X < 100 && CurrentMouseState.Y > ScreenHeight - 40 && CurrentMouseState.Y < ScreenHeight - 10)
                    {
                        MenuMouseSelection = 1;
                        if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                        {
                            GameMode = 1;
                            GeneralFade = 1.0f;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                    // Toggles delete mode. While it is on, the next slot click clears that slot
                    // instead of opening it.
                    if (CurrentMouseState.X > ScreenWidth / 2 + 100 && CurrentMouseState.X < ScreenWidth / 2 + 250 && CurrentMouseState.Y > ScreenHeight / 2 + 200 && CurrentMouseState.Y < ScreenHeight / 2 + 230)
                    {
                        MenuMouseSelection = 2;
                        if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                        {
                            if (CharacterDeleteMode == false)
                            {
                                CharacterDeleteMode = true;
                            }
                            else
                            {
                                CharacterDeleteMode = false;
                            }
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                    // Slots are laid out five per row: column j % 5 and row j / 5. Each slot is
                    // 128x64, with 160 px between columns and 90 px between rows, and the grid is
                    // placed relative to the screen centre.
                    for (int j = 0; j < NumOfMakeableCharacters; j++)
                    {
                        // For example, j = 7 is column 2, row 1. On 800x600 it spans X 336 to 464
                        // and Y 196 to 260, both bounds exclusive.
                        if (CurrentMouseState.X > ScreenWidth / 2 - 400 + 16 + (j % 5) * 160 && CurrentMouseState.X < ScreenWidth / 2 - 400 + 16 + (j % 5) * 160 + 128 && CurrentMouseState.Y > ScreenHeight / 2 - 300 + 106 + (j / 5) * 90 && CurrentMouseState.Y < ScreenHeight / 2 - 300 + 106 + (j / 5) * 90 + 64)
                        {
                            if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                            {
                                // Delete replaces the slot with a fresh GamePlayer whether or not
                                // it held a created character, saves the character list and leaves
                                // delete mode.
                                if (CharacterDeleteMode == true)
                                {
                                    MenuCharacterToEdit = j;
                                    AllCharacters[MenuCharacterToEdit] = new GamePlayer();
                                    SaveMenuCharacters();
                                    CharacterDeleteMode = false;
                                }
                                else if (AllCharacters[j].Created == false)
                                {
                                    MenuCharacterToEdit = j;
                                    // The slot is reset before creation so the editor starts from
                                    // default values. EditSlot keeps the creation screen's buttons
                                    // below from taking the same click.
                                    AllCharacters[MenuCharacterToEdit] = new GamePlayer();
                                    EditSlot = true;
                                    GameMode = 5;
                                    GeneralFade = 1.0f;
                                    MenuSelectedCharacterPart = 0;
                                }
                                else
                                {
                                    // A slot that already holds a created character goes to world
                                    // selection. MenuCharacterToEdit keeps track of which
                                    // character was picked.
                                    EditSlot = true;
                                    GameMode = 6;
                                    GeneralFade = 1.0f;
                                    MenuCharacterToEdit = j;
                                }
                                SoundEffects[7].Play(SFXVolume, 0, 0);
                            }
                        }
                    }
                }
            }
            //Character Creation
            if (GameMode == 5 && EditSlot == false)
            {
                // Creation screen buttons. The bottom-left button starts naming, and the
                // right-hand column changes styles and picks a part.
                if (CurrentMouseState.X > 40 && CurrentMouseState.X < 230 && CurrentMouseState.Y > ScreenHeight - 40 && CurrentMouseState.Y < ScreenHeight - 10)
                {
                    MenuMouseSelection = 1;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        // Empties the name and raises GlobalNaming. Nothing here clears the flag
                        // again.
                        GlobalNaming = true;
                        AllCharacters[MenuCharacterToEdit].Name = "";
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 200 && CurrentMouseState.X < ScreenWidth - 20 && CurrentMouseState.Y > 100 && CurrentMouseState.Y < 130)
                {
                    MenuMouseSelection = 2;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        // Hair style steps by 2 and wraps to 0 past 18, so an even start value
                        // cycles through 0, 2, …, 18.
                        AllCharacters[MenuCharacterToEdit].HairStyle += 2;
                        if (AllCharacters[MenuCharacterToEdit].HairStyle > 18)
                            AllCharacters[MenuCharacterToEdit].HairStyle = 0;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 200 && CurrentMouseState.X < ScreenWidth - 20 && CurrentMouseState.Y > 150 && CurrentMouseState.Y < 180)
                {
                    MenuMouseSelection = 3;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        // Core style steps by 6 and wraps past 12, so a start of 0 cycles through
                        // 0, 6 and 12.
                        AllCharacters[MenuCharacterToEdit].CoreStyle += 6;
                        if (AllCharacters[MenuCharacterToEdit].CoreStyle > 12)
                            AllCharacters[MenuCharacterToEdit].CoreStyle = 0;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 200 && CurrentMouseState.X < ScreenWidth - 20 && CurrentMouseState.Y > 200 && CurrentMouseState.Y < 230)
                {
                    MenuMouseSelection = 4;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        // The four buttons in this column set MenuSelectedCharacterPart to 1 to 4.
                        // It starts at 0 when a new character is opened.
                        MenuSelectedCharacterPart = 1;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 200 && CurrentMouseState.X < ScreenWidth - 20 && CurrentMouseState.Y > 250 && CurrentMouseState.Y < 280)
                {
                    MenuMouseSelection = 5;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        MenuSelectedCharacterPart = 2;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 200 && CurrentMouseState.X < ScreenWidth - 20 && CurrentMouseState.Y > 300 && CurrentMouseState.Y < 330)
                {
                    MenuMouseSelection = 6;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        MenuSelectedCharacterPart = 3;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth - 200 && CurrentMouseState.X < ScreenWidth - 20 && CurrentMouseState.Y > 350 && CurrentMouseState.Y < 380)
                {
                    MenuMouseSelection = 7;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        MenuSelectedCharacterPart = 4;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // Runs on every creation-screen call, after the buttons, with the fixed position
                // (20, 20).
                ProcessColorMenu(new Vector2(20, 20));
            }
            // World selection for the character picked in mode 4. It uses the same back button,
            // delete toggle and slot grid layout as the character screen.
            if (GameMode == 6)
            {
                if (CurrentMouseState.X > 40 && CurrentMouseState.X < 100 && CurrentMouseState.Y > ScreenHeight - 40 && CurrentMouseState.Y < ScreenHeight - 10)
                {
                    MenuMouseSelection = 1;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        GameMode = 4;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // Toggles world delete mode, in the same position as the character delete toggle.
                if (CurrentMouseState.X > ScreenWidth / 2 + 100 && CurrentMouseState.X < ScreenWidth / 2 + 250 && CurrentMouseState.Y > ScreenHeight / 2 + 200 && CurrentMouseState.Y < ScreenHeight / 2 + 230)
                {
                    MenuMouseSelection = 2;
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                    {
                        if (WorldDeleteMode == false)
                        {
                            WorldDeleteMode = true;
                        }
                        else
                        {
                            WorldDeleteMode = false;
                        }
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // Same grid geometry as the character slots, but for NumOfMakeableWorlds entries.
                for (int j = 0; j < NumOfMakeableWorlds; j++)
                {
                    if (CurrentMouseState.X > ScreenWidth / 2 - 400 + 16 + (j % 5) * 160 && CurrentMouseState.X < ScreenWidth / 2 - 400 + 16 + (j % 5) * 160 + 128 && CurrentMouseState.Y > ScreenHeight / 2 - 300 + 106 + (j / 5) * 90 && CurrentMouseState.Y < ScreenHeight / 2 - 300 + 106 + (j / 5) * 90 + 64)
                    {
                        // EditSlot is true when this call's click opened this screen from a
                        // character slot, and the grids share coordinates. Without this check,
                        // that click would also pick the world under it.
                        if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released && EditSlot == false)
                        {
                            // Deleting marks the world as not created, resets its name to "NEW"
                            // and saves the world list.
                            if (WorldDeleteMode == true)
                            {
                                WorldDeleteMode = false;
                                MapCreated[j] = false;
                                MapNames[j] = "NEW";
                                SaveMenuMapData();
                            }
                            else
                            {
                                if (MapCreated[j] == false)
                                {
                                    // An empty world slot stays in mode 6, selects the map and
                                    // starts naming it with an empty name.
                                    GlobalNaming = true;
                                    CurrentGameMap = j;
                                    MapNames[CurrentGameMap] = "";
                                }
                                else
                                {
                                    // A created world moves to mode 18 and stops the menu music.
                                    CurrentGameMap = j;
                                    GameMode = 18;
                                    GeneralFade = 1.0f;
                                    MediaPlayer.Stop();
                                }
                            }
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                }
            }
            // Loads the selected map and moves straight to mode 20 in the same call.
            if (GameMode == 19)
            {
                LoadMap();
                GameMode = 20;
            }
            // Menu particles, drawn from emitter 0, run in every mode except the intro.
            if (GameMode > 0)
            {
                ParticleEmitters[0].Timer++;
                // Every active particle ages by one, fades by its FadeSpeed and moves by its
                // Direction. It turns inactive once Life reaches 0. Particles spawned later in
                // this call first move on the next call.
                for (int i = 0; i < 1000; i++)
                {
                    if (Particles[i].Active == true)
                    {
                        Particles[i].Life--;
                        Particles[i].Transparency -= Particles[i].FadeSpeed;
                        Particles[i].Position += Particles[i].Direction;
                        if (Particles[i].Life <= 0)
                        {
                            Particles[i].Active = false;
                        }
                    }
                }
                // Uses an equality check, so Timer must be reset to 0 every time it fires. With
                // ResetTime 3 this fires on every third call.
                if (ParticleEmitters[0].Timer == ParticleEmitters[0].ResetTime)
                {
                    ParticleEmitters[0].Timer = 0;
                    // Each burst makes three particles, with one search for a free slot each.
                    Random Rand = new Random();
                    for (int i = 0; i < 3; i++)
                    {
                        // Takes the first inactive slot, then breaks. If all 1000 are active, that
                        // particle is not created. At one particle per call living 200 calls,
                        // about 200 are active at a time.
                        for (int j = 0; j < 1000; j++)
                        {
                            if (Particles[j].Active == false)
                            {
                                Single VarianceValue = 0;
                                Particles[j].Active = true;
                                // With Variance 0.2, Rand.Next(2) gives 0 or 1, so the offset is 0
                                // or 0.1. A 50/50 draw then subtracts or adds it. For example, X
                                // becomes -0.2, -0.3 or -0.1.
                                VarianceValue = Rand.Next((int)(ParticleEmitters[0].Variance * 10)) / 10.0f;
                                if (Rand.Next(0, 50) < 25)
                                {
                                    Particles[j].Direction.X = ParticleEmitters[0].Direction.X - VarianceValue;
                                }
                                else
                                {
                                    Particles[j].Direction.X = ParticleEmitters[0].Direction.X + VarianceValue;
                                }
                                VarianceValue = Rand.Next((int)(ParticleEmitters[0].Variance * 10)) / 10.0f;
                                if (Rand.Next(0, 50) < 25)
                                {
                                    Particles[j].Direction.Y = ParticleEmitters[0].Direction.Y - VarianceValue;
                                }
                                else
                                {
                                    Particles[j].Direction.Y = ParticleEmitters[0].Direction.Y + VarianceValue;
                                }
                                // The three particles of a burst start 0, 60 and 120 px to the
                                // right of the emitter.
                                Particles[j].Position = ParticleEmitters[0].Position + (i * new Vector2(60, 0));
                                Particles[j].Transparency = Rand.Next(0, 100) / 100.0f;
                                Particles[j].Life = ParticleEmitters[0].Life;
                                Particles[j].Type = 0;
                                // With Life 200, transparency drops by 0.005 per call from a
                                // random start between 0 and 0.99.
                                Particles[j].FadeSpeed = 1.0f / Particles[j].Life;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills each array with fresh objects so that later code can index any slot without
        /// meeting a null. It then sets up emitter 0 for the menu. The loop counts have to fit the
        /// sizes of the arrays.
        /// </summary>
        private void InitializeArrays()
        {
            //Initialize everything that uses arrays to prevent crashing
            for (int i = 0; i < 500; i++)
            {
                Projectiles[i] = new Projectile();
            }
            for (int i = 0; i < 6; i++)
            {
                ProjectileClasses[i] = new Projectile();
            }
            //Characters
            for (int j = 0; j < NumOfMakeableCharacters; j++)
            {
                AllCharacters[j] = new GamePlayer();
            }
            for (int j = 0; j < 100; j++)
            {
                ParticleEmitters[j] = new ParticleEmitter();
            }
            for (int j = 0; j < 1000; j++)
            {
                Particles[j] = new Particle();
            }
            for (int j = 0; j < 20; j++)
            {
                MenuBoxes[j] = new MenuBox();
            }
            for (int j = 0; j < NumOfMakeableWorlds; j++)
            {
                MapNames[j] = "NEW";
                MapCreated[j] = false;
            }
            for (int j = 0; j < 5; j++)
            {
                ScreenNotices[j] = new ScreenNotice();
            }
            for (int j = 0; j < NumOfPrefabs; j++)
            {
                Prefabs[j] = new Prefab();
                AirshipPrefabs[j] = new Airship();
            }
            for (int j = 0; j < NumOfAirships; j++)
            {
                Airships[j] = new Airship();
            }

            //Initiate particle emitter for menu
            ParticleEmitters[0].Active = true;
            // Drifts left and up. Variance and ResetTime are read by the spawn code in
            // ProcessMenu.
            ParticleEmitters[0].Direction = new Vector2(-0.2f, -0.3f);
            ParticleEmitters[0].Life = 200;
            // Placed relative to the screen size at the time this runs. On 800x600 this is (545,
            // 570), so bursts start at X 545, 605 and 665.
            ParticleEmitters[0].Position = new Vector2(ScreenWidth - 255, ScreenHeight - 30);
            ParticleEmitters[0].Variance = 0.2f;
            // ProcessMenu spawns a burst when Timer equals this value.
            ParticleEmitters[0].ResetTime = 3;
        }
        /// <summary>
        /// Rebuilds only the map-related arrays. AllCharacters, ParticleEmitters, MapNames and
        /// MapCreated are kept, so the character list, world list and emitter 0 settings remain as
        /// they were.
        /// </summary>
        private void ReinitializeMapArrays()
        {
            //Initialize everything that uses arrays to prevent crashing
            for (int i = 0; i < 500; i++)
            {
                Projectiles[i] = new Projectile();
            }
            for (int i = 0; i < 6; i++)
            {
                ProjectileClasses[i] = new Projectile();
            }
            for (int j = 0; j < 1000; j++)
            {
                Particles[j] = new Particle();
            }
            for (int j = 0; j < 20; j++)
            {
                MenuBoxes[j] = new MenuBox();
            }
            for (int j = 0; j < 5; j++)
            {
                ScreenNotices[j] = new ScreenNotice();
            }
            for (int j = 0; j < NumOfPrefabs; j++)
            {
                Prefabs[j] = new Prefab();
                AirshipPrefabs[j] = new Airship();
            }
            for (int j = 0; j < NumOfAirships; j++)
            {
                Airships[j] = new Airship();
            }
        }
    }
}
