/*
 * Draws one frame of the game world into the shared spriteBatch, layer by layer from back to
 * front. The layers are the crossfading backgrounds with rain fog, the scrolled background items,
 * the boarded airship's three tile layers, the map's three tile layers around the camera,
 * characters and monsters, projectiles and particles. After those come coloured lights when it is
 * dark enough, a blue tint on deep rows, a green fog band and the prefab placement preview. Almost
 * every sprite is blended toward black by GameNightAndDayTime, which acts as the darkness level.
 * Drawing also changes state: off-range background items are switched off, and BGFadeLevel moves a
 * step on every call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The caller must have begun spriteBatch, because the light pass ends it and begins it
        /// again. The batch is left open on return, with default settings if the light pass ran.
        /// </summary>
        private void DrawGameWorld()
        {
            int i;
            // Five background images can be visible at once, each with its own fade, so one can
            // crossfade into another.
            for (i = 0; i < 5;i++ )
            {
                // A background with fade 0 is skipped, along with the night overlay and rain fog
                // that go with it.
                if (BGFades[i] != 0)
                {
                    spriteBatch.Draw(BGs[i], new Rectangle(0, 0, ScreenWidth, ScreenHeight), Color.White * BGFades[i]);
                    // The night overlay is drawn once for each visible background, at full
                    // strength GameNightAndDayTime, so two crossfading backgrounds stack it.
                    spriteBatch.Draw(GameLandscapeArt[4], new Rectangle(0, 0, ScreenWidth, ScreenHeight), Color.White * GameNightAndDayTime);
                    if (i == 0)
                    {
                        // Vertical parallax for the first background: y = ScreenHeight -
                        // (GameCamera.Y / 16 - 1000), using integer division. With Camera.Y 16000
                        // the art sits at y = ScreenHeight. With Camera.Y 0 it sits 1000 pixels
                        // lower.
                        spriteBatch.Draw(GameLandscapeArt[1], new Vector2(0, ScreenHeight - (GameCamera.Y / 16 - 1000)), Color.White * BGFades[i]);
                        // The same art is drawn again in black to darken it. Its alpha is
                        // GameNightAndDayTime - 1 + fade, so it only reaches the full night level
                        // once the background is fully faded in. For example, night 0.5 with fade
                        // 1 gives 0.5.
                        spriteBatch.Draw(GameLandscapeArt[1], new Vector2(0, ScreenHeight - (GameCamera.Y / 16 - 1000)), Color.Black * (GameNightAndDayTime - 1f + BGFades[i]));
                    }
                    // Rain fog uses two stacked screen-sized quads, one at BGAnimationTimer and
                    // one a screen height above it, so the pair covers the view as the timer
                    // scrolls them down. They turn from gray to black as night falls.
                    if (GameRainFade > 0)
                    {
                        // Like the overlay, the fog sits inside the background loop, so it is
                        // drawn once for each background that is currently visible.
                        spriteBatch.Draw(FogTexture, new Rectangle(0, BGAnimationTimer, ScreenWidth, ScreenHeight), Color.Lerp(Color.Gray, Color.Black, GameNightAndDayTime) * GameRainFade);
                        spriteBatch.Draw(FogTexture, new Rectangle(0, BGAnimationTimer - ScreenHeight, ScreenWidth, ScreenHeight), Color.Lerp(Color.Gray, Color.Black, GameNightAndDayTime) * GameRainFade);
                    }
                }
            }
            // Background items keep positions in a space four times the world scale. They are
            // drawn at Position / 4 - camera, so they move at a quarter of the camera's speed.
            for (i = 0; i < 50; i++)
            {
                // Only the 50 fixed slots are checked. Inactive slots are skipped.
                if (GameMaps.BGItemTiles[i].Active == true)
                {
                    // The cull window is camera * 4 ± 5000 in item space. For example, with
                    // Camera.X 1000 it keeps items with X between -1000 and 9000 + ScreenWidth *
                    // 4. Items outside the window are switched off and are not drawn again until
                    // something sets them active.
                    if (GameMaps.BGItemTiles[i].Position.X > GameCamera.X * 4 - 5000 && GameMaps.BGItemTiles[i].Position.X < GameCamera.X * 4 + 5000 + ScreenWidth * 4 && GameMaps.BGItemTiles[i].Position.Y > GameCamera.Y * 4 - 5000 && GameMaps.BGItemTiles[i].Position.Y < GameCamera.Y * 4 + 5000 + ScreenHeight * 4)
                        spriteBatch.Draw(GameLandscapeArt[GameMaps.BGItemTiles[i].ArtNumber], new Vector2(GameMaps.BGItemTiles[i].Position.X / 4f - GameCamera.X, GameMaps.BGItemTiles[i].Position.Y / 4f - GameCamera.Y), Color.White * 0.9f);
                    else
                        GameMaps.BGItemTiles[i].Active = false;
                }
            }

            // Integer division gives the tile under the top-left corner of the view. With TileSize
            // 32 and Camera.X 100, StartX is 3.
            int StartX = GameCamera.X / TileSize;
            int StartY = GameCamera.Y / TileSize;
            int TempX = 0;
            int TempY = 0;
            // TempY2 exists because the prefab preview keeps a packed map index in TempY and needs
            // a second row value.
            int TempY2 = 0;

            // In airship mode the boarded ship's three layers are drawn before the map's layers.
            // The ship is 300 cells in a 20-wide grid, which gives 15 rows, placed at the ship's
            // pixel position.
            if (GameAirshipMode == true) //Layer 1 Lifting
            {
                // Layer1 holds ids into GameTiles. It is not culled, so all 300 cells are checked
                // every frame.
                for (i = 0; i < 300; i++)
                {
                    if (GameTiles[Airships[GameAirshipBoarded].Layer1[i]].Active == true)
                    {
                        // Cell i sits at column i % 20 and row i / 20. With i 45 and TileSize 32
                        // that is column 5, row 2, at ship X + 160 and Y + 64.
                        TempX = (int)Airships[GameAirshipBoarded].X + (i % 20) * TileSize;
                        TempY = (int)Airships[GameAirshipBoarded].Y + (i / 20) * TileSize;
                        // Animated tiles step through consecutive art entries. The offset
                        // GameGlobalAnimation / 10 picks the frame, so a value of 27 adds 2 to
                        // ArtNumber.
                        if (GameTiles[Airships[GameAirshipBoarded].Layer1[i]].Animated == false)
                            spriteBatch.Draw(GameBackingArt[GameTiles[Airships[GameAirshipBoarded].Layer1[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY - GameCamera.Y), Color.Lerp(GameTiles[Airships[GameAirshipBoarded].Layer1[i]].TileColor, Color.Black, GameNightAndDayTime));
                        else
                            spriteBatch.Draw(GameBackingArt[GameTiles[Airships[GameAirshipBoarded].Layer1[i]].ArtNumber + GameGlobalAnimation / 10], new Vector2(TempX - GameCamera.X, TempY - GameCamera.Y), Color.Lerp(GameTiles[Airships[GameAirshipBoarded].Layer1[i]].TileColor, Color.Black, GameNightAndDayTime));
                    }
                }

                // Layer2 holds ids into GameTilesMain. Unlike the map layers, airship tiles get no
                // XOffset or YOffset.
                for (i = 0; i < 300; i++)
                {
                    if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].Active == true)
                    {
                        TempX = (int)Airships[GameAirshipBoarded].X + (i % 20) * TileSize;
                        TempY = (int)Airships[GameAirshipBoarded].Y + (i / 20) * TileSize;
                        // Tiles flagged ColorChanged take their tint from ColorArray through the
                        // ship's per-cell Layer2Colors instead of the tile type's TileColor.
                        if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].ColorChanged == false)
                            spriteBatch.Draw(GameTileArt[GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY - GameCamera.Y), Color.Lerp(GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].TileColor, Color.Black, GameNightAndDayTime));
                        else
                            spriteBatch.Draw(GameTileArt[GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY - GameCamera.Y), Color.Lerp(ColorArray[Airships[GameAirshipBoarded].Layer2Colors[i]], Color.Black, GameNightAndDayTime));
                    }
                }

                // Layer3 holds ids into GameTilesFronting. It is drawn white and darkened only by
                // night, with no per-tile colour.
                for (i = 0; i < 300; i++)
                {
                    if (GameTilesFronting[Airships[GameAirshipBoarded].Layer3[i]].Active == true)
                    {
                        TempX = (int)Airships[GameAirshipBoarded].X + (i % 20) * TileSize;
                        TempY = (int)Airships[GameAirshipBoarded].Y + (i / 20) * TileSize;
                        spriteBatch.Draw(GameFrontingArt[GameTilesFronting[Airships[GameAirshipBoarded].Layer3[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY - GameCamera.Y), Color.Lerp(Color.White, Color.Black, GameNightAndDayTime));
                    }
                }
            }

            // Despite the names, x walks rows (screen height) and y walks columns (screen width).
            // The range starts 2 cells before the view and ends 64 pixels past it, so partly
            // visible tiles are drawn. With TileSize 32 and ScreenHeight 720, rows run from
            // -2 to 24.
            for (int x = -2; x < (ScreenHeight + 64) / TileSize;x++) //Layer1
            {
                // Columns run from -2 to (ScreenWidth + 64) / TileSize - 1. With ScreenWidth 1280
                // and TileSize 32 that is -2 to 41.
                for (int y = -2; y < (ScreenWidth + 64) / TileSize; y++)
                {
                    // The map is stored row by row, so cell (TempX, TempY) is at index TempX +
                    // TempY * MapWidth in every layer array.
                    TempX = StartX + y;
                    TempY = StartY + x;
                    // A cell is only read and drawn when TileFailsafe returns false for it, given
                    // the bounds 0 and MapWidth - 1.
                    if (TileFailsafe(TempX, TempY, 0, MapWidth - 1) == false)
                    {
                        // Inactive tile types are skipped, which lets id entries that are not
                        // active leave a cell empty.
                        if (GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].Active == true)
                        {
                            // Map tiles add their type's XOffset and YOffset to the grid position.
                            // Animated types pick their frame the same way as airship tiles.
                            if (GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].Animated == false)
                                spriteBatch.Draw(GameBackingArt[GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].ArtNumber], new Vector2(TempX * TileSize - GameCamera.X + GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].YOffset), Color.Lerp(GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].TileColor, Color.Black, GameNightAndDayTime));
                            else
                                spriteBatch.Draw(GameBackingArt[GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].ArtNumber + GameGlobalAnimation / 10], new Vector2(TempX * TileSize - GameCamera.X + GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].YOffset), Color.Lerp(GameTiles[GameMaps.Map1Layer1[TempX + TempY * MapWidth]].TileColor, Color.Black, GameNightAndDayTime));
                        }
                    }
                }
            }

            // The second full pass over the same cells draws Layer2. Running a separate pass per
            // layer means every Layer1 tile is drawn before any Layer2 tile.
            for (int x = -2; x < (ScreenHeight + 64) / TileSize;x++)
            {
                for (int y = -2; y < (ScreenWidth + 64) / TileSize; y++)
                {
                    TempX = StartX + y;
                    TempY = StartY + x;
                    if (TileFailsafe(TempX, TempY, 0, MapWidth - 1) == false)
                    {
                        if (GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].Active == true)
                        {
                            // The tint comes from the type's TileColor unless ColorChanged is set.
                            // In that case it comes from ColorArray through the cell's entry in
                            // Map1Layer2Colors.
                            if (GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].ColorChanged == false)
                            {
                                // A door state of 0 uses the type's ArtNumber. Any other state
                                // uses the next art entry, ArtNumber + 1.
                                if (GameMaps.Map1Layer2DoorStates[TempX + TempY * MapWidth] == 0)
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].ArtNumber], new Vector2(TempX * TileSize - GameCamera.X + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].YOffset), Color.Lerp(GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].TileColor, Color.Black, GameNightAndDayTime));
                                else
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].ArtNumber + 1], new Vector2(TempX * TileSize - GameCamera.X + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].YOffset), Color.Lerp(GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].TileColor, Color.Black, GameNightAndDayTime));
                            }
                            else
                            {
                                // This branch is the same door-state choice as above, but tinted
                                // with the per-cell colour.
                                if (GameMaps.Map1Layer2DoorStates[TempX + TempY * MapWidth] == 0)
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].ArtNumber], new Vector2(TempX * TileSize - GameCamera.X + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].YOffset), Color.Lerp(ColorArray[GameMaps.Map1Layer2Colors[TempX + TempY * MapWidth]], Color.Black, GameNightAndDayTime));
                                else
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].ArtNumber + 1], new Vector2(TempX * TileSize - GameCamera.X + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].YOffset), Color.Lerp(ColorArray[GameMaps.Map1Layer2Colors[TempX + TempY * MapWidth]], Color.Black, GameNightAndDayTime));
                            }
                        }
                    }
                }
            }

            // The third pass draws Layer3 fronting tiles with their offsets and type colour, after
            // both other layers.
            for (int x = -2; x < (ScreenHeight + 64) / TileSize; x++)
            {
                for (int y = -2; y < (ScreenWidth + 64) / TileSize; y++)
                {
                    TempX = StartX + y;
                    TempY = StartY + x;
                    if (TileFailsafe(TempX, TempY, 0, MapWidth - 1) == false)
                    {
                        if (GameTilesFronting[GameMaps.Map1Layer3[TempX + TempY * MapWidth]].Active == true)
                        {
                            spriteBatch.Draw(GameFrontingArt[GameTilesFronting[GameMaps.Map1Layer3[TempX + TempY * MapWidth]].ArtNumber], new Vector2(TempX * TileSize - GameCamera.X + GameTilesFronting[GameMaps.Map1Layer3[TempX + TempY * MapWidth]].XOffset, TempY * TileSize - GameCamera.Y + GameTilesFronting[GameMaps.Map1Layer3[TempX + TempY * MapWidth]].YOffset), Color.Lerp(GameTilesFronting[GameMaps.Map1Layer3[TempX + TempY * MapWidth]].TileColor, Color.Black, GameNightAndDayTime));
                        }
                    }
                }
            }

            // Objects are drawn in slot order up to NumOfGameObjects. Slots that are not Created
            // are skipped.
            for (i = 0; i < NumOfGameObjects; i++)
            {
                if (GameObjects[i].Created == true)
                {
                    // Objects are culled to the view plus a 64-pixel margin on each side, measured
                    // from the object's position.
                    if (GameObjects[i].Position.X > GameCamera.X - 64 && GameObjects[i].Position.X < GameCamera.X + 64 + ScreenWidth && GameObjects[i].Position.Y > GameCamera.Y - 64 && GameObjects[i].Position.Y < GameCamera.Y + 64 + ScreenHeight)
                    {
                        // A non-monster is built from core, hair, armor, pants and shoes sprites,
                        // in that order. Each is tinted with its own colour and darkened by night.
                        // The frame is FrameIndexes[AnimationTimer / 10], and most parts index
                        // Direction * 3 + style + frame. For example, Direction 2, style 0 and
                        // frame 1 gives entry 7. Hair is indexed by Direction + HairStyle alone.
                        // Types 52 and 53 also get a sign drawn 32 pixels above at 70% opacity.
                        if (GameObjects[i].Monster == false)
                        {
                            //Draw the core
                            spriteBatch.Draw(CoreArt[GameObjects[i].Direction * 3 + GameObjects[i].CoreStyle + GameObjects[i].FrameIndexes[GameObjects[i].AnimationTimer / 10]], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y), Color.Lerp(Color.White, Color.Black, GameNightAndDayTime));

                            //Draw the hair, shifted down a pixel on all but the first animation frame
                            if (GameObjects[i].FrameIndexes[GameObjects[i].AnimationTimer / 10] == 0)
                                spriteBatch.Draw(HairArt[GameObjects[i].Direction + GameObjects[i].HairStyle], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y), Color.Lerp(GameObjects[i].HairColor, Color.Black, GameNightAndDayTime));
                            else
                                spriteBatch.Draw(HairArt[GameObjects[i].Direction + GameObjects[i].HairStyle], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y + 1), Color.Lerp(GameObjects[i].HairColor, Color.Black, GameNightAndDayTime));

                                //Armor
                                spriteBatch.Draw(ArmorArt[GameObjects[i].Direction * 3 + GameObjects[i].ArmorStyle + GameObjects[i].FrameIndexes[GameObjects[i].AnimationTimer / 10]], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y), Color.Lerp(GameObjects[i].ArmorColor, Color.Black, GameNightAndDayTime));
                                
                                //Pants
                                spriteBatch.Draw(PantsArt[GameObjects[i].Direction * 3 + GameObjects[i].LegsStyle + GameObjects[i].FrameIndexes[GameObjects[i].AnimationTimer / 10]], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y), Color.Lerp(GameObjects[i].LegColor, Color.Black, GameNightAndDayTime));
                                
                                //Shoes
                                spriteBatch.Draw(ShoeArt[GameObjects[i].Direction * 3 + GameObjects[i].ShoesStyle + GameObjects[i].FrameIndexes[GameObjects[i].AnimationTimer / 10]], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y), Color.Lerp(GameObjects[i].ShoeColor, Color.Black, GameNightAndDayTime));
                            
                            //Is the aetherian a doctor?
                            if (GameObjects[i].Type == 52)
                                spriteBatch.Draw(DoctorSign, new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - 32 - GameCamera.Y), Color.White * 0.7f);
                            //Is the aetherian an engineer?
                            else if (GameObjects[i].Type == 53)
                                spriteBatch.Draw(EngineerSign, new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - 32 - GameCamera.Y), Color.White * 0.7f);
                        }
                        else
                        {
                            // Each monster CoreStyle owns a block of six images, offset by
                            // Direction * 3 and the frame, and is tinted with ArmorColor.
                            // Direction 1, CoreStyle 2 and frame 0 gives entry 15.
                            spriteBatch.Draw(MonsterArt[GameObjects[i].Direction * 3 + GameObjects[i].CoreStyle * 6 + GameObjects[i].FrameIndexes[GameObjects[i].AnimationTimer / 10]], new Vector2(GameObjects[i].Position.X - GameCamera.X, GameObjects[i].Position.Y - GameCamera.Y), Color.Lerp(GameObjects[i].ArmorColor, Color.Black, GameNightAndDayTime));
                        }
                    }
                }
            }

            // All 500 projectile slots are scanned with no culling. Active ones are drawn in their
            // PColor, darkened by night.
            for (int q = 0; q < 500;q++ )
            {
                if (Projectiles[q].Active == true)
                {
                    spriteBatch.Draw(ProjectileTextures[Projectiles[q].ArtNumber], new Vector2(Projectiles[q].X - GameCamera.X, Projectiles[q].Y - GameCamera.Y), Color.Lerp(Projectiles[q].PColor, Color.Black, GameNightAndDayTime));
                }
            }

            // Particles are not darkened by night. Each uses its own colour scaled by its
            // Transparency, across 1000 slots.
            for (int q = 0; q < 1000;q++)
            {
                if (Particles[q].Active == true)
                {
                    spriteBatch.Draw(ParticleArt[Particles[q].Type], new Vector2(Particles[q].Position.X - GameCamera.X, Particles[q].Position.Y - GameCamera.Y), Particles[q].Color * Particles[q].Transparency);
                }
            }

            // Lights appear only when GameNightAndDayTime is above 0.35. The scan area is widened
            // by 8 tiles before the view and 512 pixels after it, so lights from cells just off
            // screen still reach into view.
            if (GameNightAndDayTime > 0.35f)
            {
                // With ScreenHeight 720 and TileSize 32, rows run from -8 to 37.
                for (int x = -8; x < (ScreenHeight + 512) / TileSize; x++)
                {
                    for (int y = -8; y < (ScreenWidth + 512) / TileSize; y++)
                    {
                        TempX = StartX + y;
                        TempY = StartY + x;
                        if (TileFailsafe(TempX, TempY, 0, MapWidth - 1) == false)
                        {
                            if (GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].Active == true)
                            {
                                // Only Layer 2 tiles of Type 500 emit a light.
                                // Its colour comes from that cell's entry in ColorArray, at 40%
                                // strength.
                                if (GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].Type == 500)
                                {
                                    // The light sprite is placed 234 pixels up and to the left of
                                    // the tile's corner, and is drawn at 40% of the cell's colour.
                                    spriteBatch.Draw(LightTexture, new Vector2(TempX * TileSize - GameCamera.X - 234, TempY * TileSize - GameCamera.Y - 234), ColorArray[GameMaps.Map1Layer2Colors[TempX + TempY * MapWidth]] * 0.4f);
                                }
                            }
                        }
                    }
                }

                // Light tiles on the boarded airship are found by the same Type 500 check over its
                // Layer2 cells.
                if (GameAirshipMode == true)
                {
                    for (i = 0; i < 300; i++)
                    {
                        if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].Active == true)
                        {
                            TempX = (int)Airships[GameAirshipBoarded].X + (i % 20) * TileSize;
                            TempY = (int)Airships[GameAirshipBoarded].Y + (i / 20) * TileSize;
                            if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].Type == 500)
                                spriteBatch.Draw(LightTexture, new Vector2(TempX - GameCamera.X - 234, TempY - GameCamera.Y - 234), ColorArray[Airships[GameAirshipBoarded].Layer2Colors[i]] * 0.4f);
                        }
                    }
                }

                // This first round of lights is drawn with the caller's batch settings. The batch
                // is then closed so the same lights can be drawn again with additive blending.
                spriteBatch.End();

                // Additive blending adds the light colours onto what is already drawn, which
                // brightens the lit areas.
                spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.Additive);
                // This is the same scan and placement as the first light round.
                for (int x = -8; x < (ScreenHeight + 512) / TileSize; x++)
                {
                    for (int y = -8; y < (ScreenWidth + 512) / TileSize; y++)
                    {
                        TempX = StartX + y;
                        TempY = StartY + x;
                        if (TileFailsafe(TempX, TempY, 0, MapWidth - 1) == false)
                        {
                            if (GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].Active == true)
                            {
                                if (GameTilesMain[GameMaps.Map1Layer2[TempX + TempY * MapWidth]].Type == 500)
                                {
                                    spriteBatch.Draw(LightTexture, new Vector2(TempX * TileSize - GameCamera.X - 234, TempY * TileSize - GameCamera.Y - 234), ColorArray[GameMaps.Map1Layer2Colors[TempX + TempY * MapWidth]] * 0.4f);
                                }
                            }
                        }
                    }
                }

                if (GameAirshipMode == true)
                {
                    for (i = 0; i < 300; i++)
                    {
                        if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].Active == true)
                        {
                            TempX = (int)Airships[GameAirshipBoarded].X + (i % 20) * TileSize;
                            TempY = (int)Airships[GameAirshipBoarded].Y + (i / 20) * TileSize;
                            if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[i]].Type == 500)
                                spriteBatch.Draw(LightTexture, new Vector2(TempX - GameCamera.X - 234, TempY - GameCamera.Y - 234), ColorArray[Airships[GameAirshipBoarded].Layer2Colors[i]] * 0.4f);
                        }
                    }
                }
                // This closes the additive batch.
                spriteBatch.End();

                // The batch is reopened with default settings for the rest of the frame, whatever
                // settings the caller used.
                spriteBatch.Begin();
            }

            // Every visible cell whose row is 2500 or more gets a 30% blue square. This does not
            // use TileFailsafe, so cells with no tile are tinted too. With StartY 2490, rows from
            // x = 10 down are tinted.
            for (int x = -2; x < (ScreenHeight + 64) / TileSize; x++)
            {
                for (int y = -2; y < (ScreenWidth + 64) / TileSize; y++)
                {
                    TempX = StartX + y;
                    TempY = StartY + x;
                    // The row test uses TempY, which is StartY + x, not a screen row.
                    if (TempY - 2500 >= 0)
                        spriteBatch.Draw(PWhite, new Rectangle(TempX * TileSize - GameCamera.X, TempY * TileSize - GameCamera.Y, TileSize, TileSize), Color.Blue * 0.3f);
                }
            }

            // The player's Y divided by 32 is compared as a tile row, strictly between 1500 and
            // 2000.
            if (GameObjects[PlayerObjectNumber].Position.Y / 32f > 1500 && GameObjects[PlayerObjectNumber].Position.Y / 32f < 2000)
            {
                // The level rises by 0.03 each call up to 0.6, so it takes 20 frames to reach full
                // strength. Because it changes per draw call, the speed follows the frame rate.
                BGFadeLevel += 0.03f;

                if (BGFadeLevel > 0.6f)
                {
                    BGFadeLevel = 0.6f;
                }
            }
            else
            {
                // Outside the band the level falls by the same step and stops at 0.
                BGFadeLevel -= 0.03f;

                if (BGFadeLevel < 0)
                {
                    BGFadeLevel = 0;
                }
            }

            // The green fog uses the same pair of scrolling quads as the rain fog, with alpha
            // BGFadeLevel.
            if (BGFadeLevel > 0)
            {
                spriteBatch.Draw(FogTexture, new Rectangle(0, BGAnimationTimer, ScreenWidth, ScreenHeight), Color.Green * BGFadeLevel);
                spriteBatch.Draw(FogTexture, new Rectangle(0, BGAnimationTimer - ScreenHeight, ScreenWidth, ScreenHeight), Color.Green * BGFadeLevel);
            }

            //Tile Building Preview
            if (GamePrefabEditMode == true)
            {
                // The preview appears only while GamePrefabBuildMode is set. GamePrefabEditMode
                // chooses between the selected airship prefab and the selected map prefab. Preview
                // tiles are not darkened by night and have no offsets.
                if (GamePrefabBuildMode == true)
                {
                    // TempY is reused here to hold the packed map index of the tile under the
                    // mouse. Unpacking it with % 3000 and / 3000 snaps the preview to the tile
                    // grid. For example, with TileSize 32 and the mouse at world (100, 70),
                    // the cell is (3, 2), the index is 6003, and the origin is (96, 64).
                    TempY = (GameCamera.X + CurrentMouseState.X) / TileSize + ((GameCamera.Y + CurrentMouseState.Y) / TileSize) * MapWidth;
                    // Each prefab layer is a 20-wide grid of 300 cells, laid out from the snapped
                    // mouse cell the same way as airship cells.
                    for (i = 0; i < 300; i++)
                    {
                        if (GameTiles[AirshipPrefabs[GameSelectedAirship].Layer1[i]].Active == true)
                        {
                            TempX = (TempY % MapWidth) * TileSize + (i % 20) * TileSize;
                            // TempY2 takes the row so that TempY keeps the packed index for the
                            // next cells.
                            TempY2 = (TempY / MapWidth) * TileSize + (i / 20) * TileSize;
                            spriteBatch.Draw(GameBackingArt[GameTiles[AirshipPrefabs[GameSelectedAirship].Layer1[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), ColorArray[AirshipPrefabs[GameSelectedAirship].Layer1[i]]);
                        }
                    }

                    for (i = 0; i < 300; i++)
                    {
                        if (GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].Active == true)
                        {
                            TempX = (TempY % MapWidth) * TileSize + (i % 20) * TileSize;
                            TempY2 = (TempY / MapWidth) * TileSize + (i / 20) * TileSize;
                            // Layer2 preview tiles are drawn white unless ColorChanged is set.
                            // Then they use the prefab's per-cell colour from ColorArray.
                            if (GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].ColorChanged == false)
                                spriteBatch.Draw(GameTileArt[GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), Color.White);
                            else
                                spriteBatch.Draw(GameTileArt[GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), ColorArray[AirshipPrefabs[GameSelectedAirship].Layer2Colors[i]]);
                        }
                    }

                    for (i = 0; i < 300; i++)
                    {
                        if (GameTilesFronting[AirshipPrefabs[GameSelectedAirship].Layer3[i]].Active == true)
                        {
                            TempX = (TempY % MapWidth) * TileSize + (i % 20) * TileSize;
                            TempY2 = (TempY / MapWidth) * TileSize + (i / 20) * TileSize;
                            spriteBatch.Draw(GameFrontingArt[GameTilesFronting[AirshipPrefabs[GameSelectedAirship].Layer3[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), Color.White);
                        }
                    }
                }
            }
            else
            {
                // Without edit mode, the preview uses Prefabs and GameSelectedPrefab, with the
                // same three-layer layout.
                if (GamePrefabBuildMode == true)
                {
                    // This packs the mouse cell into a map index exactly as the airship preview
                    // does.
                    TempY = (GameCamera.X + CurrentMouseState.X) / TileSize + ((GameCamera.Y + CurrentMouseState.Y) / TileSize) * MapWidth;
                    for (i = 0; i < 300; i++)
                    {
                        if (GameTiles[Prefabs[GameSelectedPrefab].Layer1[i]].Active == true)
                        {
                            TempX = (TempY % MapWidth) * TileSize + (i % 20) * TileSize;
                            TempY2 = (TempY / MapWidth) * TileSize + (i / 20) * TileSize;
                            spriteBatch.Draw(GameBackingArt[GameTiles[Prefabs[GameSelectedPrefab].Layer1[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), ColorArray[Prefabs[GameSelectedPrefab].Layer1[i]]);
                        }
                    }

                    for (i = 0; i < 300; i++)
                    {
                        if (GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].Active == true)
                        {
                            TempX = (TempY % MapWidth) * TileSize + (i % 20) * TileSize;
                            TempY2 = (TempY / MapWidth) * TileSize + (i / 20) * TileSize;
                            if (GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].ColorChanged == false)
                                spriteBatch.Draw(GameTileArt[GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), Color.White);
                            else
                                spriteBatch.Draw(GameTileArt[GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), ColorArray[Prefabs[GameSelectedPrefab].Layer2Colors[i]]);
                        }
                    }

                    for (i = 0; i < 300; i++)
                    {
                        if (GameTilesFronting[Prefabs[GameSelectedPrefab].Layer3[i]].Active == true)
                        {
                            TempX = (TempY % MapWidth) * TileSize + (i % 20) * TileSize;
                            TempY2 = (TempY / MapWidth) * TileSize + (i / 20) * TileSize;
                            spriteBatch.Draw(GameFrontingArt[GameTilesFronting[Prefabs[GameSelectedPrefab].Layer3[i]].ArtNumber], new Vector2(TempX - GameCamera.X, TempY2 - GameCamera.Y), Color.White);
                        }
                    }
                }
            }
        }
    }
}
