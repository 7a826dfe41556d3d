/*
 * Draws the title and menu screens with spriteBatch, choosing what to show from the integer
 * GameMode. Mode 0 draws only the fading splash banner. Every higher mode first draws a shared
 * backdrop of background, chimney, particles and, except in mode 2, the rotating title banner.
 * Each mode then adds its own labels or grids. Hovered items are picked out by comparing
 * MenuMouseSelection, and for grids by testing CurrentMouseState against each cell. The method
 * only reads game state and changes none of it.
 */
using System;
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Reads GameMode, MenuMouseSelection, the mouse state and the character, world and
        /// achievement data, and issues draw calls only. Every call assumes the caller has already
        /// begun spriteBatch, since SpriteBatch rejects Draw outside a Begin/End pair.
        /// </summary>
        private void DrawMenu()
        {
            // Mode 0 shows the splash banner and nothing else. The backdrop and menus below all
            // need GameMode above 0.
            if (GameMode == 0)
            {
                // The top-left corner at (ScreenWidth/2 - 400, ScreenHeight/2 - 300) centres an
                // 800-by-600 area on screen; at 1280x720 it lands at (240, 60). ValsarixBannerFade
                // is passed as the colour's alpha, so the banner fades as that value changes
                // elsewhere.
                spriteBatch.Draw(ValsarixBanner, new Vector2(ScreenWidth / 2 - 400, ScreenHeight / 2 - 300), new Color(255f, 255f, 255f, ValsarixBannerFade));
            }
            if (GameMode > 0)
            {
                // The background is anchored to the bottom edge: its top sits 600 px above the
                // screen bottom, whatever the window height.
                spriteBatch.Draw(MainMenuBG, new Vector2(0f, ScreenHeight - 600), Color.White);
                // The chimney is pinned 270 px from the right edge and 32 px from the bottom, so
                // it stays in the same corner when the window is resized.
                spriteBatch.Draw(Chimney, new Vector2(ScreenWidth - 270, ScreenHeight - 32), Color.White);
                // The bound is a fixed 1000 rather than Particles.Length, so Particles must hold
                // at least 1000 entries. Inactive slots are skipped.
                for (int i = 0; i < 1000; i++)
                {
                    if (Particles[i].Active)
                    {
                        // Each particle's art is chosen by its Type. It is tinted with the shared
                        // menu colour MenuRC/MenuGC/MenuBC and scaled by its own Transparency.
                        spriteBatch.Draw(ParticleArt[Particles[i].Type], Particles[i].Position, new Color(MenuRC, MenuGC, MenuBC) * Particles[i].Transparency);
                    }
                }
                // Mode 2 leaves out the title banner, likely because the centred achievement grid
                // would overlap it.
                if (GameMode != 2)
                {
                    // The origin (159, 50) is the point MMRotation turns the banner around, and
                    // that point is placed at (ScreenWidth - 196, 70). The banner therefore sways
                    // in place instead of swinging around its corner.
                    spriteBatch.Draw(MicroTaleBanner, new Vector2(ScreenWidth - 196, 70), null, new Color(MenuRC, MenuGC, MenuBC), MMRotation, new Vector2(159, 50), 1f, SpriteEffects.None, 1f);
                }
            }

            // Mode 1 lists four entries, and MenuMouseSelection 1 to 4 marks which one is hovered.
            // Unhovered text uses GameFont1 at half-opacity black. The hovered entry uses
            // GameFont2 in full black, shifted left and up so the larger text stays roughly
            // centred on the same spot.
            if (GameMode == 1)
            {
                if (MenuMouseSelection != 1)
                {
                    spriteBatch.DrawString(GameFont1, "Begin Game", new Vector2(ScreenWidth - 180, 150), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Begin Game", new Vector2(ScreenWidth - 198, 143), Color.Black);
                }

                if (MenuMouseSelection != 2)
                {
                    spriteBatch.DrawString(GameFont1, "Achievements", new Vector2(ScreenWidth - 202, 200), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Achievements", new Vector2(ScreenWidth - 224, 193), Color.Black);
                }

                if (MenuMouseSelection != 3)
                {
                    spriteBatch.DrawString(GameFont1, "Options", new Vector2(ScreenWidth - 125, 250), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Options", new Vector2(ScreenWidth - 137, 243), Color.Black);
                }


                if (MenuMouseSelection != 4)
                {
                    spriteBatch.DrawString(GameFont1, "Exit Game", new Vector2(ScreenWidth - 153, 300), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Exit Game", new Vector2(ScreenWidth - 168, 293), Color.Black);
                }
            }

            // Mode 2: MenuMouseSelection 1 is the BACK label here. The achievement tiles highlight
            // from their own mouse test instead of from MenuMouseSelection.
            if (GameMode == 2)
            {
                if (MenuMouseSelection != 1)
                {
                    spriteBatch.DrawString(GameFont1, "BACK", new Vector2(40, ScreenHeight - 40), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "BACK", new Vector2(33, ScreenHeight - 47), Color.Black);
                }

                // Tiles are laid out five per row: column i % 5 steps 160 px and row i / 5 steps
                // 90 px, starting 16 px inside the centred 800x600 area. For i = 7 that gives
                // column 2 and row 1, so the tile sits at (W/2 - 64, H/2 - 194). AchievementMTArt
                // is indexed in step with AchievementsMT, so it needs at least as many entries.
                for (int i = 0; i < AchievementsMT.Length; i++)
                {
                    // The hit test uses strict inequalities against the 128x64 tile. A cursor
                    // exactly on a tile edge does not count as hovering.
                    if (CurrentMouseState.X > ScreenWidth / 2 - 400 + 16 + (i % 5) * 160 && CurrentMouseState.X < ScreenWidth / 2 - 400 + 16 + (i % 5) * 160 + 128 && CurrentMouseState.Y > ScreenHeight / 2 - 300 + 16 + (i / 5) * 90 && CurrentMouseState.Y < ScreenHeight / 2 - 300 + 16 + (i / 5) * 90 + 64)
                    {
                        if (AchievementsMT[i].Completed)
                        {
                            // A hovered tile grows by 5 px on every side, to 138x74 starting 5 px
                            // up and left, so it expands about its own centre. Completed
                            // achievements are drawn opaque, and uncompleted ones at half opacity
                            // in both sizes.
                            spriteBatch.Draw(AchievementMTArt[i], new Rectangle(ScreenWidth / 2 - 400 + 16 - 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 - 5 + (i / 5) * 90, 138, 74), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(AchievementMTArt[i], new Rectangle(ScreenWidth / 2 - 400 + 16 - 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 - 5 + (i / 5) * 90, 138, 74), Color.White * 0.5f);
                        }
                    }
                    else
                    {
                        if (AchievementsMT[i].Completed)
                        {
                            spriteBatch.Draw(AchievementMTArt[i], new Rectangle(ScreenWidth / 2 - 400 + 16 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + (i / 5) * 90, 128, 64), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(AchievementMTArt[i], new Rectangle(ScreenWidth / 2 - 400 + 16 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + (i / 5) * 90, 128, 64), Color.White * 0.5f);
                        }
                    }
                }
            }

            // Mode 3, options: the two volume bars are plain bars and are never highlighted.
            // Selections 1 to 3 are BACK & SAVE, screen size and full screen.
            if (GameMode == 3)
            {
                spriteBatch.DrawString(GameFont1, "BGM Volume:", new Vector2(60f, 100), Color.Black * 0.5f);
                spriteBatch.Draw(OptionBox, new Vector2(40f, 140), Color.White);
                // The fill width is BGMVolume * 600 px, so a volume in 0..1 spans 0..600 px; 0.5
                // gives a 300 px bar. It starts 1 px inside the OptionBox corner at (40,140).
                spriteBatch.Draw(PBlack, new Rectangle(41, 141, (int)(BGMVolume * 100f * 6f), 30), Color.Black * 0.5f);

                spriteBatch.DrawString(GameFont1, "SFX Volume:", new Vector2(60f, 190), Color.Black * 0.5f);
                spriteBatch.Draw(OptionBox, new Vector2(40f, 230), Color.White);
                // The same mapping as the music bar, placed 90 px lower for SFXVolume.
                spriteBatch.Draw(PBlack, new Rectangle(41, 231, (int)(SFXVolume * 100f * 6f), 30), Color.Black * 0.5f);

                if (MenuMouseSelection != 2)
                {
                    // Shows NewScreenWidth/NewScreenHeight rather than the live
                    // ScreenWidth/ScreenHeight, so the label can show a size that has not been
                    // applied yet.
                    spriteBatch.DrawString(GameFont1, "Screen Size: " + NewScreenWidth + "x" + NewScreenHeight, new Vector2(60, 300), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Screen Size: " + NewScreenWidth + "x" + NewScreenHeight, new Vector2(40, 293), Color.Black);
                }

                // The full-screen label depends on two flags: hover picks the font and offset, and
                // FullScreen picks the ON or OFF text.
                if (MenuMouseSelection != 3)
                {
                    if (!FullScreen)
                    {
                        spriteBatch.DrawString(GameFont1, "Full Screen: OFF", new Vector2(60, 390), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont1, "Full Screen: ON", new Vector2(60, 390), Color.Black * 0.5f);
                    }
                }
                else
                {
                    if (!FullScreen)
                    {
                        spriteBatch.DrawString(GameFont2, "Full Screen: OFF", new Vector2(45, 383), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Full Screen: ON", new Vector2(45, 383), Color.Black);
                    }
                }

                if (MenuMouseSelection != 1)
                {
                    spriteBatch.DrawString(GameFont1, "BACK & SAVE", new Vector2(40, ScreenHeight - 40), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "BACK & SAVE", new Vector2(33, ScreenHeight - 47), Color.Black);
                }
            }

            // Mode 4, character list: selection 1 is BACK and selection 2 is Delete Character.
            // Slot hovering is tested directly against the mouse.
            if (GameMode == 4)
            {
                // Show Character List
                spriteBatch.DrawString(GameFont1, "Choose Character", new Vector2(20, 20), Color.Black * 0.5f);

                if (MenuMouseSelection != 1)
                {
                    spriteBatch.DrawString(GameFont1, "BACK", new Vector2(40, ScreenHeight - 40), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "BACK", new Vector2(33, ScreenHeight - 47), Color.Black);
                }

                if (MenuMouseSelection != 2)
                {
                    spriteBatch.DrawString(GameFont1, "Delete Character", new Vector2(ScreenWidth / 2 + 100, ScreenHeight / 2 + 200), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Delete Character", new Vector2(ScreenWidth / 2 + 80, ScreenHeight / 2 + 193), Color.Black);
                }

                // While CharacterDeleteMode is set, a hint is drawn under the Delete button. The
                // slot drawing itself does not change in this mode.
                if (CharacterDeleteMode)
                {
                    spriteBatch.DrawString(GameFont3, "Choose Character to Delete", new Vector2(ScreenWidth / 2 + 90, ScreenHeight / 2 + 250), Color.Black * 0.5f);
                }
                // AllCharacters is read for every index below NumOfMakeableCharacters, so it must
                // hold at least that many entries.
                for (int i = 0; i < NumOfMakeableCharacters; i++)
                {
                   
                    // Same 5-column grid as the achievements, pushed down one extra row (+90) to
                    // leave room for the "Choose Character" heading. The 20 slots fill 4 rows.
                    if (CurrentMouseState.X > ScreenWidth / 2 - 400 + 16 + (i % 5) * 160 && CurrentMouseState.X < ScreenWidth / 2 - 400 + 16 + (i % 5) * 160 + 128 && CurrentMouseState.Y > ScreenHeight / 2 - 300 + 16 + 90 + (i / 5) * 90 && CurrentMouseState.Y < ScreenHeight / 2 - 300 + 16 + 90 + (i / 5) * 90 + 64)
                    {
                        // Each slot background is a half-opacity black rectangle made from PBlack,
                        // enlarged by 5 px per side when hovered, as with the achievement tiles.
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 400 + 16  - 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 - 5 + (i / 5) * 90, 138, 74), Color.Black * 0.5f);

                    }
                    else
                    {
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 400 + 16  + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + (i / 5) * 90, 128, 64), Color.Black * 0.5f);

                    }
                    // The character preview is built from five layers in this order: body, hair,
                    // armor, pants, shoes. Each layer is drawn 5 px inside the cell and tinted
                    // with the character's own colour for that part. The style index is used
                    // without a frame offset, so list slots show a still first frame.
                    spriteBatch.Draw(CoreArt[AllCharacters[i].CoreStyle], new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + 5 + (i / 5) * 90), Color.White);
                    spriteBatch.Draw(HairArt[AllCharacters[i].HairStyle], new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + 5 + (i / 5) * 90), AllCharacters[i].HairColor);
                    spriteBatch.Draw(ArmorArt[AllCharacters[i].ArmorStyle], new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + 5 + (i / 5) * 90), AllCharacters[i].ArmorColor);
                    spriteBatch.Draw(PantsArt[AllCharacters[i].LegsStyle], new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + 5 + (i / 5) * 90), AllCharacters[i].LegColor);
                    spriteBatch.Draw(ShoeArt[AllCharacters[i].ShoesStyle], new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + 5 + (i / 5) * 90), AllCharacters[i].ShoeColor);
                    // The name is drawn 40 px below the cell top, under the preview layers.
                    spriteBatch.DrawString(GameFont3, AllCharacters[i].Name, new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 90 + 16 + 40 + (i / 5) * 90), Color.White);
                }
            }

            // Mode 5, character editor: selection 1 is SAVE & NAME, 2 and 3 change style, and 4 to
            // 7 are the four colour entries.
            if (GameMode == 5)
            {
                if (MenuMouseSelection != 1)
                {
                    spriteBatch.DrawString(GameFont1, "SAVE & NAME", new Vector2(40, ScreenHeight - 40), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "SAVE & NAME", new Vector2(33, ScreenHeight - 47), Color.Black);
                }

                if (MenuMouseSelection != 2)
                {
                    spriteBatch.DrawString(GameFont1, "Change Hair", new Vector2(ScreenWidth - 200, 100), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Change Hair", new Vector2(ScreenWidth - 220, 93), Color.Black);
                }

                if (MenuMouseSelection != 3)
                {
                    spriteBatch.DrawString(GameFont1, "Change Body", new Vector2(ScreenWidth - 200, 150), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Change Body", new Vector2(ScreenWidth - 220, 143), Color.Black);
                }

                // A colour entry is also drawn highlighted while MenuSelectedCharacterPart names
                // its part (1 hair, 2 armor, 3 pants, 4 shoes). The part chosen for recolouring
                // stays marked after the mouse moves away.
                if (!(MenuMouseSelection == 4 || MenuSelectedCharacterPart == 1))
                {
                    spriteBatch.DrawString(GameFont1, "Hair Color", new Vector2(ScreenWidth - 200, 200), Color.Black * 0.5f);
                    
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Hair Color", new Vector2(ScreenWidth - 220, 193), Color.Black);
                }

                if (!(MenuMouseSelection == 5 || MenuSelectedCharacterPart == 2))
                {
                    spriteBatch.DrawString(GameFont1, "Armor Color", new Vector2(ScreenWidth - 200, 250), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Armor Color", new Vector2(ScreenWidth - 220, 243), Color.Black);
                }

                if (!(MenuMouseSelection == 6 || MenuSelectedCharacterPart == 3))
                {
                    spriteBatch.DrawString(GameFont1, "Pants Color", new Vector2(ScreenWidth - 200, 300), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Pants Color", new Vector2(ScreenWidth - 220, 293), Color.Black);
                }

                if (!(MenuMouseSelection == 7 || MenuSelectedCharacterPart == 4))
                {
                    spriteBatch.DrawString(GameFont1, "Shoes Color", new Vector2(ScreenWidth - 200, 350), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Shoes Color", new Vector2(ScreenWidth - 220, 343), Color.Black);
                }

                // Draw Character
                spriteBatch.Draw(CoreArt[AllCharacters[MenuCharacterToEdit].CoreStyle + AllCharacters[MenuCharacterToEdit].FrameIndexes[MenuCharacterAnimation / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), Color.White);
                // The frame offset is FrameIndexes[MenuCharacterAnimation / 10], so each offset
                // lasts ten counter steps; a counter of 25 reads index 2. Body, armor, pants and
                // shoes add this offset to their style index, so each style's frames must sit next
                // to each other in those art arrays. The position ScreenWidth/2 - 16,
                // ScreenHeight/2 - 16 centres a 32 px sprite.
                if (AllCharacters[MenuCharacterToEdit].FrameIndexes[MenuCharacterAnimation / 10] == 0)
                {
                    spriteBatch.Draw(HairArt[AllCharacters[MenuCharacterToEdit].HairStyle], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), AllCharacters[MenuCharacterToEdit].HairColor);
                }
                else
                {
                    // Hair has no per-frame art. When the frame offset is non-zero it is instead
                    // drawn 1 px lower, so it bobs with the body.
                    spriteBatch.Draw(HairArt[AllCharacters[MenuCharacterToEdit].HairStyle], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16 + 1), AllCharacters[MenuCharacterToEdit].HairColor);
                }
                spriteBatch.Draw(ArmorArt[AllCharacters[MenuCharacterToEdit].ArmorStyle + AllCharacters[MenuCharacterToEdit].FrameIndexes[MenuCharacterAnimation / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), AllCharacters[MenuCharacterToEdit].ArmorColor);
                spriteBatch.Draw(PantsArt[AllCharacters[MenuCharacterToEdit].LegsStyle + AllCharacters[MenuCharacterToEdit].FrameIndexes[MenuCharacterAnimation / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), AllCharacters[MenuCharacterToEdit].LegColor);
                spriteBatch.Draw(ShoeArt[AllCharacters[MenuCharacterToEdit].ShoesStyle + AllCharacters[MenuCharacterToEdit].FrameIndexes[MenuCharacterAnimation / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), AllCharacters[MenuCharacterToEdit].ShoeColor);

                

                // The colour picker is drawn by DrawColorMenu, anchored at (20, 20), after the
                // preview character.
                DrawColorMenu(new Vector2(20, 20));



            }

            // Mode 6 uses the same selection numbers and the same slot grid as the character list
            // in mode 4, but each slot shows only a world name.
            if (GameMode == 6)
            {
                // Show World List
                spriteBatch.DrawString(GameFont1, "Choose World", new Vector2(20, 20), Color.Black * 0.5f);

                if (MenuMouseSelection != 1)
                {
                    spriteBatch.DrawString(GameFont1, "BACK", new Vector2(40, ScreenHeight - 40), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "BACK", new Vector2(33, ScreenHeight - 47), Color.Black);
                }

                if (MenuMouseSelection != 2)
                {
                    spriteBatch.DrawString(GameFont1, "Delete World", new Vector2(ScreenWidth / 2 + 100, ScreenHeight / 2 + 200), Color.Black * 0.5f);
                }
                else
                {
                    spriteBatch.DrawString(GameFont2, "Delete World", new Vector2(ScreenWidth / 2 + 80, ScreenHeight / 2 + 193), Color.Black);
                }

                // While WorldDeleteMode is set, a hint is drawn under the Delete World button,
                // mirroring CharacterDeleteMode in mode 4.
                if (WorldDeleteMode)
                {
                    spriteBatch.DrawString(GameFont3, "Choose World to Delete", new Vector2(ScreenWidth / 2 + 90, ScreenHeight / 2 + 250), Color.Black * 0.5f);
                }
                // MapNames is read for every index below NumOfMakeableWorlds, so it needs at least
                // that many entries.
                for (int i = 0; i < NumOfMakeableWorlds; i++)
                {

                    // This is the same strict-inequality hit test on the 128x64 cell, shifted down
                    // 90 px, as in the character grid. Changing the grid layout means changing
                    // both this test and the rectangles below.
                    if (CurrentMouseState.X > ScreenWidth / 2 - 400 + 16 + (i % 5) * 160 && CurrentMouseState.X < ScreenWidth / 2 - 400 + 16 + (i % 5) * 160 + 128 && CurrentMouseState.Y > ScreenHeight / 2 - 300 + 16 + 90 + (i / 5) * 90 && CurrentMouseState.Y < ScreenHeight / 2 - 300 + 16 + 90 + (i / 5) * 90 + 64)
                    {
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 400 + 16 - 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 - 5 + (i / 5) * 90, 138, 74), Color.Black * 0.5f);

                    }
                    else
                    {
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 400 + 16 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + (i / 5) * 90, 128, 64), Color.Black * 0.5f);

                    }
                    // World names sit 20 px below the top of their cell.
                    spriteBatch.DrawString(GameFont3, MapNames[i], new Vector2(ScreenWidth / 2 - 400 + 16 + 5 + (i % 5) * 160, ScreenHeight / 2 - 300 + 16 + 90 + 20 + (i / 5) * 90), Color.White);
                }
            }
        }
    }
}
