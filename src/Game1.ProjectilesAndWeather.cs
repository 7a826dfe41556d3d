/*
 * Runs the per-frame world simulation for projectiles, gun tiles, airship damage and guns,
 * background colour, rain and seasons, all by changing shared Game1 state. Projectiles live in a
 * fixed 500-slot pool: the gun routines and the ember storm each claim the first inactive slot and
 * fill it, and RunProjectiles moves every active one and resolves its hit by Type.
 * GameGlobalGunTimer is counted down only by RunGeneralGuns and reset to 100 when it reaches 0,
 * and it also paces the smoke tiles, ember shots and season colour steps. Background colour, fade
 * levels, rain fade and season colour move toward targets in small fixed steps per call, so
 * changes show as gradual fades.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Clears one tile of an airship, where Layer 0, 1 and 2 pick the ship's Layer1, Layer2 and
        /// Layer3 arrays; any other Layer value changes nothing. In Layer 1, a tile of Type 3
        /// deactivates the ship, ends airship mode and parks the ship, and a tile of Type 2 takes
        /// 5000 off the ship's Gas.
        /// </summary>
        private void DestroyAirshipTile(int TileNumber, int Layer,int AirshipReference)
        {
            if (Layer == 0)
            {
                Airships[AirshipReference].Layer1[TileNumber] = 0;
            }
            if (Layer == 1)
            {
                if (GameTilesMain[Airships[AirshipReference].Layer2[TileNumber]].Type == 3)
                {
                    Airships[AirshipReference].Active = false;
                    Airships[AirshipReference].Layer2[TileNumber] = 0;
                    GameAirshipMode = false;
                    // Tile index is column + row * 3000, where a tile is TileSize pixels
                    // wide. This uses the boarded ship's position, not AirshipReference's, so the
                    // two only agree when the ship being hit is the boarded one.
                    int TileIndex = (int)Airships[GameAirshipBoarded].X / TileSize + (int)Airships[GameAirshipBoarded].Y / TileSize * MapWidth;
                    Random r = new Random();
                    ParkAirship(AirshipReference, TileIndex, r,false);
                }
                if (GameTilesMain[Airships[AirshipReference].Layer2[TileNumber]].Type == 2)
                {
                    Airships[AirshipReference].Gas -= 5000;
                }
                // The Layer2 slot is cleared on every Layer 1 hit, whatever the tile's Type.
                Airships[AirshipReference].Layer2[TileNumber] = 0;
            }
            if (Layer == 2)
            {
                Airships[AirshipReference].Layer3[TileNumber] = 0;
            }
        }

        /// <summary>
        /// Only class 0 is filled here, and gun tiles index ProjectileClasses by Type - 100, so
        /// class 0 is the one read for gun tiles of Type 100.
        /// </summary>
        private void SetupProjectileClasses()
        {
            ProjectileClasses[0].ArtNumber = 0;
            ProjectileClasses[0].Life = 100;
            ProjectileClasses[0].Strength = 100;
            ProjectileClasses[0].PColor = Color.Wheat;
        }


        /// <summary>
        /// Moves every active projectile one step and resolves its hit for its Type. Type 0 hits
        /// fronting, main and back tiles in that order, then monsters. Type 1 hits monsters only.
        /// Type 2 is stopped by solid tiles and hits monsters, and the player earns rewards for
        /// kills. Type 3 hits the player only. The pool holds 500 slots.
        /// </summary>
        private void RunProjectiles()
        {
            Random r = new Random();

            for (int i = 0; i < 500;i++ )
            {
                if (Projectiles[i].Active)
                {
                    // Life drops by one per step, and the slot is freed when it reaches 0, but the
                    // projectile still moves and resolves a hit on that same step, so a Life of
                    // 100 gives exactly 100 moves.
                    Projectiles[i].Life -= 1;
                    if (Projectiles[i].Life == 0)
                    {
                        Projectiles[i].Active = false;
                    }
                    // DirectionX and DirectionY are pixel offsets per step. Every shooter in this
                    // file sets them to (target - start) / 50, so a shot covers its aim distance
                    // in 50 steps and then keeps going along the same line until its Life runs
                    // out.
                    Projectiles[i].X += Projectiles[i].DirectionX;
                    Projectiles[i].Y += Projectiles[i].DirectionY;
                    // The tile under the projectile, using the same column + row * 3000 layout,
                    // checked after the move. Example: with TileSize 32, X=100 and Y=64 give
                    // tile 3 + 2*3000 = 6003. A projectile off the map meets no tile, as its
                    // index would fall outside the map arrays or wrap to another row.
                    int TileIndex = (int)Projectiles[i].X/TileSize + (int)Projectiles[i].Y/TileSize * MapWidth;
                    // OffMap is true when TileFailsafe rejects the projectile's column and row.
                    // Every map lookup below is placed after !OffMap in an && chain, so those
                    // array reads are skipped for such positions.
                    bool OffMap = TileFailsafe((int)Projectiles[i].X / TileSize, (int)Projectiles[i].Y / TileSize, 0, MapWidth - 1);

                    if (Projectiles[i].Type == 0)
                    {

                        // Type 0 checks the fronting, main and back layers and stops at the first
                        // active tile. The projectile is spent on that tile even when its Strength
                        // is below the tile's Life, so with Strength 100 against Life 150 nothing
                        // is destroyed and the shot is still gone. DestroyTile gets layer 2 for
                        // Map1Layer3, 1 for Map1Layer2 and 0 for Map1Layer1.
                        if (!OffMap && GameTilesFronting[GameMaps.Map1Layer3[TileIndex]].Active)
                        {
                            if (Projectiles[i].Strength >= GameTilesFronting[GameMaps.Map1Layer3[TileIndex]].Life)
                            {
                                DestroyTile(TileIndex, 2);
                            }

                            Projectiles[i].Active = false;
                        }
                        else
                        {
                            if (!OffMap && GameTilesMain[GameMaps.Map1Layer2[TileIndex]].Active)
                            {
                                if (Projectiles[i].Strength >= GameTilesMain[GameMaps.Map1Layer2[TileIndex]].Life)
                                {
                                    DestroyTile(TileIndex, 1);
                                }

                                Projectiles[i].Active = false;
                            }
                            else
                            {
                                if (!OffMap && GameTiles[GameMaps.Map1Layer1[TileIndex]].Active)
                                {
                                    if (Projectiles[i].Strength >= GameTiles[GameMaps.Map1Layer1[TileIndex]].Life)
                                    {
                                        DestroyTile(TileIndex, 0);
                                    }

                                    Projectiles[i].Active = false;
                                }
                                else
                                {
                                    // This is reached only when no active tile lies under the
                                    // projectile. Monsters are scanned in index order, and the
                                    // break after a hit means one projectile damages at most one
                                    // monster.
                                    for (int l = 0; l < NumOfGameObjects; l++)
                                    {
                                        if (GameObjects[l].Created)
                                        {
                                            if (GameObjects[l].Monster)
                                            {
                                                // The point must lie strictly inside a box that runs
                                                // from 8 pixels left of and above the monster's
                                                // Position to Position plus XBounds and YBounds.
                                                // Example: Position (200, 300) with XBounds 32
                                                // accepts X values above 192 and below 232.
                                                if (Projectiles[i].X > GameObjects[l].Position.X - 8 && Projectiles[i].X < GameObjects[l].Position.X + GameObjects[l].XBounds && Projectiles[i].Y > GameObjects[l].Position.Y - 8 && Projectiles[i].Y < GameObjects[l].Position.Y + GameObjects[l].YBounds)
                                                {
                                                    Projectiles[i].Active = false;
                                                    // The full Strength comes off Life with no defense
                                                    // applied. At 0 or below, Created is set to false,
                                                    // which drops the object from every loop here that
                                                    // checks Created. Type 0 and Type 1 kills give the
                                                    // player no rewards.
                                                    GameObjects[l].Life -= Projectiles[i].Strength;
                                                    if (GameObjects[l].Life <= 0)
                                                    {
                                                        GameObjects[l].Created = false;
                                                        SoundEffects[3].Play(SFXVolume, 0.0f, 0.0f);
                                                        // The death burst places 50 particles at
                                                        // the monster's centre.
                                                        for (int j = 0; j < 50; j++)
                                                        {
                                                            PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[l].Position.X + GameObjects[l].XBounds / 2, GameObjects[l].Position.Y + GameObjects[l].YBounds / 2), 100, 1, 3, r, Color.Purple);
                                                        }

                                                    }

                                                    break;
                                                }
                                            }

                                        }
                                    }

                                }

                            }

                        }
                    }
                    else if (Projectiles[i].Type == 1)
                    {

                        // Type 1 never reads the map, so these shots pass through walls.
                        // RunGeneralGuns fires this Type.
                        for (int l = 0; l < NumOfGameObjects; l++)
                        {
                            if (GameObjects[l].Created)
                            {
                                if (GameObjects[l].Monster)
                                {
                                    if (Projectiles[i].X > GameObjects[l].Position.X - 8 && Projectiles[i].X < GameObjects[l].Position.X + GameObjects[l].XBounds && Projectiles[i].Y > GameObjects[l].Position.Y - 8 && Projectiles[i].Y < GameObjects[l].Position.Y + GameObjects[l].YBounds)
                                    {
                                        Projectiles[i].Active = false;
                                        GameObjects[l].Life -= Projectiles[i].Strength;
                                        if (GameObjects[l].Life <= 0)
                                        {
                                            GameObjects[l].Created = false;
                                            SoundEffects[3].Play(SFXVolume, 0.0f, 0.0f);
                                            for (int j = 0; j < 50; j++)
                                            {
                                                PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[l].Position.X + GameObjects[l].XBounds/2, GameObjects[l].Position.Y + GameObjects[l].YBounds/2), 100, 1, 3, r, Color.Purple);
                                            }

                                        }

                                        break;
                                    }
                                }

                            }

                        }
                    }


                    else if (Projectiles[i].Type == 2)
                    {

                        // Type 2 is stopped only by tiles that are both active and Solid in the
                        // main or back layer. The fronting layer is not checked, and no tile is
                        // ever destroyed by this Type.
                        if (!OffMap && GameTilesMain[GameMaps.Map1Layer2[TileIndex]].Active && GameTilesMain[GameMaps.Map1Layer2[TileIndex]].Solid)
                        {
                            Projectiles[i].Active = false;
                        }
                        else
                        {
                            if (!OffMap && GameTiles[GameMaps.Map1Layer1[TileIndex]].Active && GameTiles[GameMaps.Map1Layer1[TileIndex]].Solid)
                            {
                                Projectiles[i].Active = false;
                            }


                            else
                            {
                                for (int l = 0; l < NumOfGameObjects; l++)
                                {
                                    if (GameObjects[l].Created)
                                    {
                                        if (GameObjects[l].Monster)
                                        {
                                            if (Projectiles[i].X > GameObjects[l].Position.X - 8 && Projectiles[i].X < GameObjects[l].Position.X + GameObjects[l].XBounds && Projectiles[i].Y > GameObjects[l].Position.Y - 8 && Projectiles[i].Y < GameObjects[l].Position.Y + GameObjects[l].YBounds)
                                            {
                                                Projectiles[i].Active = false;
                                                GameObjects[l].Life -= Projectiles[i].Strength;
                                                if (GameObjects[l].Life <= 0)
                                                {
                                                    GameObjects[l].Created = false;
                                                    // The player object collects the dead monster's
                                                    // Money and Power and gains half its MaxLife as
                                                    // Experience.
                                                    GameObjects[PlayerObjectNumber].Money += GameObjects[l].Money;
                                                    GameObjects[PlayerObjectNumber].Power += GameObjects[l].Power;
                                                    GameObjects[PlayerObjectNumber].Experience += GameObjects[l].MaxLife / 2;

                                                    SoundEffects[3].Play(SFXVolume, 0.0f, 0.0f);

                                                    // A target index of -1 means no enemy is targeted,
                                                    // so the target is dropped when it points at the
                                                    // monster that just died.
                                                    if (GameEnemyTarget == l)
                                                    {
                                                        GameEnemyTarget = -1;
                                                    }

                                                    // Quest step 7 moves on to 8 only when the killed
                                                    // monster's Name is exactly "Evil Orb"; any other
                                                    // kill leaves the step as it is.
                                                    if (GameQuestReference == 7)
                                                    {
                                                        if (GameObjects[l].Name == "Evil Orb")
                                                        {
                                                            GameQuestReference = 8;
                                                        }
                                                    }

                                                    for (int j = 0; j < 50; j++)
                                                    {
                                                        PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[l].Position.X + GameObjects[l].XBounds / 2, GameObjects[l].Position.Y + GameObjects[l].YBounds / 2), 100, 1, 3, r, Color.Purple);
                                                    }

                                                }


                                                break;
                                            }
                                        }

                                    }

                                }
                            }

                        }
                    }
                    else if (Projectiles[i].Type == 3)
                    {
                        // Type 3 ignores tiles and tests only the player object, using the same
                        // box as the monster checks.
                        int l = PlayerObjectNumber;
                        if (Projectiles[i].X > GameObjects[l].Position.X - 8 && Projectiles[i].X < GameObjects[l].Position.X + GameObjects[l].XBounds && Projectiles[i].Y > GameObjects[l].Position.Y - 8 && Projectiles[i].Y < GameObjects[l].Position.Y + GameObjects[l].YBounds)
                        {
                            Projectiles[i].Active = false;
                            if (!GameObjects[PlayerObjectNumber].Shielded)
                            {
                                // AttackedTimer is set to 0.85 on every hit, whether or not a
                                // shield is up.
                                GameObjects[PlayerObjectNumber].AttackedTimer = 0.85f;
                                // Damage is Strength minus Defense, with a floor of 1, so every
                                // unshielded hit costs at least one point of life. Example:
                                // Strength 100 against Defense 120 gives -20, which is raised to
                                // 1, and against Defense 40 it gives 60.
                                int Diff = Projectiles[i].Strength - GameObjects[PlayerObjectNumber].Defense;
                                if (Diff <= 0)
                                {
                                    Diff = 1;
                                }
                                GameObjects[PlayerObjectNumber].Life -= Diff;
                                SoundEffects[4].Play(SFXVolume, 0.0f, 0.0f);
                            }
                            else
                            {
                                GameObjects[PlayerObjectNumber].AttackedTimer = 0.85f;
                                // With a shield up, the hit drains Teknika instead of life. If
                                // Teknika drops below zero it is clamped to 0 and the shield
                                // falls. A hit that leaves exactly 0 keeps the shield.
                                GameObjects[PlayerObjectNumber].Teknika -=Projectiles[i].Strength;
                                if (GameObjects[PlayerObjectNumber].Teknika < 0)
                                {
                                    GameObjects[PlayerObjectNumber].Teknika = 0;
                                    GameObjects[PlayerObjectNumber].Shielded = false;
                                }
                                SoundEffects[4].Play(SFXVolume, 0.0f, 0.0f);
                            }
                        }
                    }

                    // A trail particle is placed on steps with an even GameGlobalAnimation value.
                    // This also runs for a projectile freed on this step, so its last position
                    // still gets a trail.
                    if (GameGlobalAnimation % 2 == 0)
                    {

                        if (Projectiles[i].Type != 2)
                        {
                            PlaceParticle(new Vector2(0, 0), new Vector2(Projectiles[i].X, Projectiles[i].Y), 30, 0, 4, r, Color.Black);
                        }
                        else
                        {
                            // Next's upper bound is exclusive, so the colour is picked from
                            // ColorArray indices 0 to 21.
                            PlaceParticle(new Vector2(0, 0), new Vector2(Projectiles[i].X, Projectiles[i].Y), 30, 3, 4, r, ColorArray[r.Next(0, 22)]);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fires one volley every 100 calls. On each volley, every gun tile in and just around the
        /// view shoots one Type 1 projectile at the first live monster in range of it.
        /// </summary>
        private void RunGeneralGuns()
        {
                // The volley fires only when the countdown reaches exactly 0, and the timer then
                // restarts at 100.
                GameGlobalGunTimer -= 1;
                // X and Y are the camera's top-left corner in tile coordinates.
                int X = GameCamera.X / TileSize;
                int Y = GameCamera.Y / TileSize;
                int TA = 0;
                int TB = 0;

                if (GameGlobalGunTimer == 0)
                {
                    GameGlobalGunTimer = 100;
                    

                    // The scan starts two tiles before the camera's tile and runs (ScreenWidth +
                    // 64) / TileSize columns past it, and the same for rows, so guns just off
                    // screen also fire. Example: with ScreenWidth 800 and TileSize 32, k runs from
                    // -2 to 26, which is 29 columns.
                    for (int j = -2; j < (ScreenHeight + 64) / TileSize; j++)
                    {
                        for (int k = -2; k < (ScreenWidth + 64) / TileSize; k++)
                        {
                            TA = X + k;
                            TB = Y + j;
                            
                            // TileFailsafe returning true skips the tile, so the map array below
                            // is only indexed for positions it accepts.
                            if (!TileFailsafe(TA, TB, 0, MapWidth - 1))
                            {
                                // Main tiles with Types from 100 to 449 act as guns, and Type -
                                // 100 picks their ProjectileClasses entry.
                                if (GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type >= 100 && GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type < 450)
                                {
                                    for (int l = 0; l < NumOfGameObjects; l++)
                                    {
                                        if (GameObjects[l].Monster && GameObjects[l].Created)
                                        {
                                            // A monster is in range when its Position lies
                                            // strictly within 7 tiles of the gun tile's top-left
                                            // corner on both axes, which gives a square 14 tiles
                                            // wide.
                                            if (GameObjects[l].Position.X > (TA - 7) * TileSize && GameObjects[l].Position.X < (TA + 7) * TileSize && GameObjects[l].Position.Y > (TB - 7) * TileSize && GameObjects[l].Position.Y < (TB + 7) * TileSize)
                                            {
                                                // The shot takes the first free slot in the pool. If
                                                // all 500 slots are active, no shot is made.
                                                for (int i = 0; i < 500; i++)
                                                {

                                                    if (!Projectiles[i].Active)
                                                    {
                                                        Projectiles[i].Active = true;

                                                        Projectiles[i].ArtNumber = ProjectileClasses[GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type - 100].ArtNumber;
                                                        Projectiles[i].Life = ProjectileClasses[GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type - 100].Life;
                                                        Projectiles[i].Strength = ProjectileClasses[GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type - 100].Strength;
                                                        Projectiles[i].PColor = ProjectileClasses[GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type - 100].PColor;


                                                        Projectiles[i].X = (TA) * TileSize;
                                                        Projectiles[i].Y = (TB) * TileSize;

                                                        // The aim point is the monster's Position, its
                                                        // top-left corner, truncated to int. Example: a gun
                                                        // at tile column 10 with TileSize 32 starts at X
                                                        // 320, and a monster at X 420 gives a DirectionX of
                                                        // 2.0.
                                                        Projectiles[i].DirectionX = ((int)GameObjects[l].Position.X - Projectiles[i].X) / 50.0f;
                                                        Projectiles[i].DirectionY = ((int)GameObjects[l].Position.Y - Projectiles[i].Y) / 50.0f;

                                                        Projectiles[i].Type = 1;
                                                        break;
                                                    }

                                                }
                                                // This leaves the monster loop after the first
                                                // monster in range, so each gun fires at most one
                                                // shot per volley, even when no slot was free.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            
        }

        /// <summary>
        /// Works only in airship mode and only on the boarded ship. In battle mode, the battle
        /// mouse input is handled before the gun check.
        /// </summary>
        private void RunAirshipGuns()
        {
            if (GameAirshipMode)
            {
                if (GameBattleMode)
                {
                    ProcessBattleMouseInput();
                }
                    // The ship's gun timer counts down to 0 and then stays there until a click
                    // fires, so the guns fire at most once every 100 calls.
                    if ( Airships[GameAirshipBoarded].AirshipGunTimer > 0)
                    {
                        Airships[GameAirshipBoarded].AirshipGunTimer -= 1;
                    }

                    if (Airships[GameAirshipBoarded].AirshipGunTimer == 0)
                    {
                        // The guns fire only on the press edge, where the button is pressed now
                        // and was released in the previous state, so holding the button down does
                        // not repeat the volley.
                        if (CurrentMouseState.LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed && PreviousMouseState.LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Released)
                        {
                            // The timer is reset on every accepted click, even when the ship has
                            // no gun tiles.
                            Airships[GameAirshipBoarded].AirshipGunTimer = 100;
                            // The ship's Layer2 is read as 300 tiles in rows of 20, and every tile
                            // with a Type of 100 or more fires one projectile. Example: k = 45 is
                            // column 5, row 2, so the shot starts 5 * TileSize right of and 2 *
                            // TileSize below the ship's X and Y.
                            for (int k = 0; k < 300; k++)
                            {
                                if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[k]].Type >= 100)
                                {
                                    for (int i = 0; i < 500; i++)
                                    {
                                        
                                        if (!Projectiles[i].Active)
                                        {
                                            Projectiles[i].Active = true;

                                            Projectiles[i].ArtNumber = ProjectileClasses[GameTilesMain[Airships[GameAirshipBoarded].Layer2[k]].Type - 100].ArtNumber;
                                            Projectiles[i].Life = ProjectileClasses[GameTilesMain[Airships[GameAirshipBoarded].Layer2[k]].Type - 100].Life;
                                            Projectiles[i].Strength = ProjectileClasses[GameTilesMain[Airships[GameAirshipBoarded].Layer2[k]].Type - 100].Strength;
                                            Projectiles[i].PColor = ProjectileClasses[GameTilesMain[Airships[GameAirshipBoarded].Layer2[k]].Type - 100].PColor;


                                            Projectiles[i].X = (int)Airships[GameAirshipBoarded].X + (k % 20) * TileSize;
                                            Projectiles[i].Y = (int)Airships[GameAirshipBoarded].Y + (k / 20) * TileSize;

                                            // The mouse position is in screen pixels. Adding the
                                            // camera offset turns it into a world point, so every
                                            // gun on the ship aims at the same spot under the
                                            // cursor.
                                            Projectiles[i].DirectionX = (GameCamera.X + CurrentMouseState.X - Projectiles[i].X) / 50.0f;
                                            Projectiles[i].DirectionY = (GameCamera.Y + CurrentMouseState.Y - Projectiles[i].Y) / 50.0f;

                                            // Type 0 lets airship shots break map tiles as well as
                                            // hit monsters.
                                            Projectiles[i].Type = 0;
                                            break;
                                        }

                                    }
                                }
                            }
                        }
                    }
            }
                
        }

        /// <summary>
        /// Every fifth value of the gun timer, on-screen main tiles with Types from
        /// 50 to 59 give off a rising black smoke particle.
        /// </summary>
        private void ProcessParticleTiles()
        {
            // Uses the same tile window as RunGeneralGuns, two tiles of margin before the camera
            // plus the screen size and 64 pixels.
            int X = GameCamera.X / TileSize;
            int Y = GameCamera.Y / TileSize;
            int TA = 0;
            int TB = 0;
            Random r = new Random();

            if (GameGlobalGunTimer % 5 == 0)
            {

                for (int j = -2; j < (ScreenHeight + 64) / TileSize; j++)
                {
                    for (int k = -2; k < (ScreenWidth + 64) / TileSize; k++)
                    {
                        TA = X + k;
                        TB = Y + j;

                        // TileFailsafe returning true skips the tile before the map array is
                        // indexed.
                        if (!TileFailsafe(TA, TB, 0, MapWidth - 1))
                        {
                            if (GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type >= 50 && GameTilesMain[GameMaps.Map1Layer2[TA + TB * MapWidth]].Type <= 59)
                            {

                                // The particle starts 16 pixels right of and 10 pixels below the
                                // tile's top-left corner.
                                PlaceParticle(new Vector2(0, -2), new Vector2(16 + TA * TileSize, 10 + TB * TileSize), 150, 0, 2, r, Color.Black);

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the background colour toward a target picked by how deep the player is, raises the
        /// fade level for the player's depth band and lowers the others, and advances the
        /// background animation counter.
        /// </summary>
        private void ChangeGameBG()
        {
             
            // Each channel moves one unit per call toward the target, so a change whose largest
            // channel gap is 100 takes 100 calls.
            if (GameBG.R < GameBGTarget.R)
            {
                GameBG.R += 1;
            }
            else if (GameBG.R > GameBGTarget.R)
            {
                GameBG.R -= 1;
            }

            if (GameBG.G < GameBGTarget.G)
            {
                GameBG.G += 1;
            }
            else if (GameBG.G > GameBGTarget.G)
            {
                GameBG.G -= 1;
            }

            if (GameBG.B < GameBGTarget.B)
            {
                GameBG.B += 1;
            }
            else if (GameBG.B > GameBGTarget.B)
            {
                GameBG.B -= 1;
            }

            // All five fade levels fall by 0.03 per call, with a floor of 0. The band the player
            // is in then adds 0.06, for a net gain of 0.03 per call, so that level climbs from 0
            // to 1 in about 34 calls while the others fall to 0 in about the same time.
            for (int i = 0; i < 5; i++)
            {
                BGFades[i] -= 0.03f;
                if (BGFades[i] < 0)
                {
                    BGFades[i] = 0;
                }
            }

            // The band is chosen by the player's tile row, Position.Y / TileSize, with cut-offs at
            // rows 1000, 1500, 2000, 2500, 2700 and MapHeight. Example: with TileSize 32, a Y of
            // 40000 is row 1250, which gives the Purple target and fade level 1.
            if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 1000)
            {
                GameBGTarget = Color.SkyBlue;
                BGFades[0] += 0.06f;
                if (BGFades[0] > 1)
                {
                    BGFades[0] = 1;
                }
            }
            else
                if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 1500)
                {
                    GameBGTarget = Color.Purple;
                    BGFades[1] += 0.06f;
                    if (BGFades[1] > 1)
                    {
                        BGFades[1] = 1;
                    }
                }
                else
                    if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 2000)
                    {
                        GameBGTarget = Color.Pink;
                        BGFades[2] += 0.06f;
                        if (BGFades[2] > 1)
                        {
                            BGFades[2] = 1;
                        }
                    }
                    else
                        if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 2500)
                        {
                            GameBGTarget = Color.LightBlue;
                            BGFades[3] += 0.06f;
                            if (BGFades[3] > 1)
                            {
                                BGFades[3] = 1;
                            }
                        }
                        else
                            if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 2700)
                            {
                                
                                GameBGTarget = Color.Gray;
                                BGFades[4] += 0.06f;
                                if (BGFades[4] > 1)
                                {
                                    BGFades[4] = 1;
                                }
                            }
                            else
                                if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < MapHeight)
                                {

                                    // The Gray and Black bands share fade level 4. At row
                                    // MapHeight or beyond, no band matches, so the target stays as
                                    // it was and all five fade levels decay.
                                    GameBGTarget = Color.Black;
                                    BGFades[4] += 0.06f;
                                    if (BGFades[4] > 1)
                                    {
                                        BGFades[4] = 1;
                                    }
                                }

            // The counter cycles from 0 to ScreenHeight - 1.
            BGAnimationTimer += 1;
            if (BGAnimationTimer == ScreenHeight)
            {
                BGAnimationTimer = 0;
            }
        }
        /// <summary>
        /// Toggles rain at random, and while it rains it spawns falling drops (snow in season 3,
        /// red drops during the apocalypse) and eases GameRainFade in or out.
        /// </summary>
        private void ProcessGameRain()
        {
            Random r = new Random();
            
                // Next(0, 15000) returns 0 to 14999, and only 0 and 1 pass, so each call has a 2
                // in 15000 chance to switch the rain on or off.
                if (r.Next(0, 15000) < 2)
                {
                    if (GameRaining)
                    {
                        GameRaining = false;
                        // Stopping the rain also ends the apocalypse state.
                        GameApocalypse = false;
                    }
                    else
                    {
                        GameRaining = true;
                    }
                }

            
            if (GameRaining)
            {
                if(!GameApocalypse)
                {
                    // Season 3 is the one whose target colour is White in ProcessGameSeasons, and
                    // it replaces the blue drops with white particles that drift sideways less.
                    if (GameSeason != 3)
                    {
                        // Two particles are placed per call, each at a random X from 200 pixels
                        // left of the view to 1 pixel past its right edge and 2 pixels above its
                        // top edge.
                        PlaceParticle(new Vector2(1.5f, 6.0f), new Vector2(r.Next(GameCamera.X - 200, GameCamera.X + ScreenWidth + 2), GameCamera.Y - 2), 200, 4, 0.0f, r, Color.Blue);
                        PlaceParticle(new Vector2(1.5f, 6.0f), new Vector2(r.Next(GameCamera.X - 200, GameCamera.X + ScreenWidth + 2), GameCamera.Y - 2), 200, 4, 0.0f, r, Color.Blue);
                    }
                    else
                    {
                        PlaceParticle(new Vector2(1, 5),new Vector2(r.Next(GameCamera.X - 200, GameCamera.X + ScreenWidth + 2), GameCamera.Y - 2), 200, 1, 1, r, Color.White);
                        PlaceParticle(new Vector2(1, 5), new Vector2(r.Next(GameCamera.X - 200, GameCamera.X + ScreenWidth + 2), GameCamera.Y - 2), 200, 1, 1, r, Color.White);
                    }
                }
                else
                {
                    PlaceParticle(new Vector2(1.5f, 6.0f), new Vector2(r.Next(GameCamera.X - 200, GameCamera.X + ScreenWidth + 2), GameCamera.Y - 2), 200, 4, 0.0f, r, Color.Red);
                    PlaceParticle(new Vector2(1.5f, 6.0f), new Vector2(r.Next(GameCamera.X - 200, GameCamera.X + ScreenWidth + 2), GameCamera.Y - 2), 200, 4, 0.0f, r, Color.Red);


                    // During an ember storm, when the gun timer is a multiple of 20, one falling
                    // Type 0 projectile is fired that breaks tiles and hits monsters. Its Strength
                    // is 2000.
                    if (GameGlobalGunTimer % 20 == 0)
                    {
                        // The ember shot takes the first free slot in the pool; when none is free,
                        // no ember falls on that call.
                        for (int i = 0; i < 500; i++)
                        {
                            if (!Projectiles[i].Active)
                            {
                                Projectiles[i].Active = true;

                                Projectiles[i].ArtNumber = 1;
                                Projectiles[i].Life = 100;
                                Projectiles[i].Strength = 2000;
                                Projectiles[i].PColor = Color.DarkRed;


                                Projectiles[i].X = r.Next(GameCamera.X - 2, GameCamera.X + ScreenWidth + 2);
                                // It starts 40 pixels above the camera and aims at
                                // a random point on screen, which it reaches in 50 steps.
                                Projectiles[i].Y = GameCamera.Y - 40;

                                // The target point is drawn separately from the start, so embers
                                // fall at random slants. After reaching the target at step 50, an
                                // ember travels 50 more steps along the same line.
                                Projectiles[i].DirectionX = (r.Next(GameCamera.X - 2, GameCamera.X + ScreenWidth + 2) - Projectiles[i].X) / 50.0f;
                                Projectiles[i].DirectionY = (r.Next(GameCamera.Y - 2, GameCamera.Y + ScreenHeight + 2) - Projectiles[i].Y) / 50.0f;

                                Projectiles[i].Type = 0;

                                break;
                            }
                        }
                    }


                }
                // GameRainFade rises 0.03 per call to a cap of 0.8, about 27 calls, and falls back
                // to 0 at the same rate once the rain stops. It rises during the apocalypse as
                // well.
                GameRainFade += 0.03f;
                if (GameRainFade > 0.8f)
                {
                    GameRainFade = 0.8f;
                }
            }
            else
            {
                GameRainFade -= 0.03f;
                if (GameRainFade < 0)
                {
                    GameRainFade = 0;
                }
            }

        }

        /// <summary>
        /// Moves the season colour toward the current season's target in slow steps, moves on to
        /// the next season once the colour arrives, and tints three tiles with the result.
        /// </summary>
        private void ProcessGameSeasons()
        {
            // The colour moves only on calls where the gun timer equals 5, which is once per
            // 100-call cycle, one unit per channel each time. Example: a channel gap of 200 needs
            // 200 steps, which is 20000 calls.
            if (GameGlobalGunTimer == 5)
            {
                if (GameSeasonColor.R < GameSeasonTargetColor.R)
                {
                    GameSeasonColor.R += 1;
                }
                else if (GameSeasonColor.R > GameSeasonTargetColor.R)
                {
                    GameSeasonColor.R -= 1;
                }

                if (GameSeasonColor.G < GameSeasonTargetColor.G)
                {
                    GameSeasonColor.G += 1;
                }
                else if (GameSeasonColor.G > GameSeasonTargetColor.G)
                {
                    GameSeasonColor.G -= 1;
                }

                if (GameSeasonColor.B < GameSeasonTargetColor.B)
                {
                    GameSeasonColor.B += 1;
                }
                else if (GameSeasonColor.B > GameSeasonTargetColor.B)
                {
                    GameSeasonColor.B -= 1;
                }
            }

            // This check runs on every call. Once the colour matches the target, the season
            // advances through 0, 1, 2, 3 and back to 0 and picks a new target, so a season lasts
            // as long as its colour takes to arrive.
            if (GameSeasonColor == GameSeasonTargetColor)
            {
                
                    GameSeason += 1;
                    if (GameSeason == 4)
                    {
                        GameSeason = 0;
                    }
                    if (GameSeason == 0)
                    {
                        GameSeasonTargetColor = Color.DeepPink;
                    }
                    else if (GameSeason == 1)
                    {
                        GameSeasonTargetColor = new Color(0, 200, 40);
                    }
                    else if (GameSeason == 2)
                    {
                        GameSeasonTargetColor = Color.OrangeRed;
                    }
                    else if (GameSeason == 3)
                    {
                        GameSeasonTargetColor = Color.White;
                    }
                
            }

            // Main tile 1 and back tiles 5 and 12 take the current season colour on every call, so
            // their tint follows the fade step by step.
            GameTilesMain[1].TileColor = GameSeasonColor;
            GameTiles[5].TileColor = GameSeasonColor;
            GameTiles[12].TileColor = GameSeasonColor;

        }
    }
}
