/*
 * Moves airships between their own 20-by-15 tile grids and the shared three-layer world map, and
 * runs their per-frame fuel, mass and terrain-collision steps. ParkAirship stamps an airship's
 * stored tiles into GameMaps at a tile index and records which map cells point back to it.
 * UnparkAirship recomputes that start tile from the X and Y that ParkAirship set, then copies
 * those cells back into the airship and blanks them on the map. GetAirshipLiftAndWeight works only
 * on the airship in GameAirshipBoarded, burning one unit of gas per call and recomputing Weight
 * and Lift. AirshipCollisionDetection clamps an airship inside the world and trades tile life
 * against the terrain under it, calling DestroyTile for map cells and DestroyAirshipTile for the
 * airship's own cells. Every grid walk uses the same cell order: index i is column i % 20 and row
 * i / 20.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Airship Miscellaneous Routines

        /// <summary>
        /// Writes airship AirshipReferenceNumber onto the map with its top-left cell at map index
        /// TileNumber, and sets the airship's X and Y to that tile's pixel corner. Only cells whose
        /// tile is Active in that layer's tile table are written, so an inactive cell leaves the
        /// existing map tile in place. FirstTime false also moves the player onto the airship's
        /// type-3 cell; randNum only scatters particles.
        /// </summary>
        void ParkAirship(int AirshipReferenceNumber, int TileNumber, Random randNum, bool FirstTime)
        {
            // Splits the linear index into column and row. Example with MapWidth 3000 and TileSize
            // 32: index 6005 is column 5, row 2, so X becomes 160 and Y becomes 64.
            Airships[AirshipReferenceNumber].X = (TileNumber % MapWidth) * TileSize;
            Airships[AirshipReferenceNumber].Y = (TileNumber / MapWidth) * TileSize;

            // The 300 cells form a block 20 wide and 15 high; TileCounter / 20 runs from 0 to 14.
            for (int TileCounter = 0; TileCounter < 300; TileCounter++)
            {
                // Offsets the top-left index by column and row. Example: TileCounter 45 is column
                // 5, row 2, so the map index is TileNumber + 5 + 2 * MapWidth.
                int MapTileNumber = TileNumber + ((TileCounter % 20) + ((TileCounter / 20) * MapWidth));

                // A cell is written only when TileFailsafe returns false for its map index; the
                // last argument is the highest index in the map, MapWidth * MapHeight - 1.
                if (TileFailsafe(MapTileNumber, 22, 0, MapWidth * MapHeight - 1) == false)
                {
                    // Layer1 ids index GameTiles; an inactive entry is skipped, so the map keeps
                    // whatever tile it already had there.
                    if (GameTiles[Airships[AirshipReferenceNumber].Layer1[TileCounter]].Active == true)
                    {
                        GameMaps.Map1Layer1[MapTileNumber] = (byte)Airships[AirshipReferenceNumber].Layer1[TileCounter];

                        // Five SteelBlue particles at random points inside the cell mark each
                        // written tile; the same burst follows the other two layers.
                        for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                        {
                            PlaceParticle(new Vector2(0f, 0f), new Vector2(((MapTileNumber % MapWidth) * TileSize) + randNum.Next(0, TileSize), ((MapTileNumber / MapWidth) * TileSize) + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                        }
                    }

                    // Layer2 ids index GameTilesMain, and the colour byte is copied along with the
                    // tile.
                    if (GameTilesMain[Airships[AirshipReferenceNumber].Layer2[TileCounter]].Active == true)
                    {
                        GameMaps.Map1Layer2[MapTileNumber] = (byte)Airships[AirshipReferenceNumber].Layer2[TileCounter];
                        GameMaps.Map1Layer2Colors[MapTileNumber] = (byte)Airships[AirshipReferenceNumber].Layer2Colors[TileCounter];

                        for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                        {
                            PlaceParticle(new Vector2(0f, 0f), new Vector2(((MapTileNumber % MapWidth) * TileSize) + randNum.Next(0, TileSize), ((MapTileNumber / MapWidth) * TileSize) + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                        }

                        // Type 3 cells get a back-reference in Map1Layer2AirshipReferences, which
                        // DestroyTile reads to deactivate this airship if that cell is later
                        // destroyed. The byte cast keeps only the low 8 bits of the reference
                        // number.
                        if (GameTilesMain[Airships[AirshipReferenceNumber].Layer2[TileCounter]].Type == 3)
                        {
                            GameMaps.Map1Layer2AirshipReferences[MapTileNumber] = (byte)AirshipReferenceNumber;

                            // When FirstTime is false the player is placed on the pixel corner of
                            // the type-3 cell; with several type-3 cells, the last one in scan
                            // order wins because each overwrites the position.
                            if (FirstTime == false)
                            {
                                GameObjects[PlayerObjectNumber].Position.X = (MapTileNumber % MapWidth) * TileSize;
                                GameObjects[PlayerObjectNumber].Position.Y = (MapTileNumber / MapWidth) * TileSize;
                            }
                        }
                    }

                    // Layer3 ids index GameTilesFronting.
                    if (GameTilesFronting[Airships[AirshipReferenceNumber].Layer3[TileCounter]].Active == true)
                    {
                        GameMaps.Map1Layer3[MapTileNumber] = (byte)Airships[AirshipReferenceNumber].Layer3[TileCounter];

                        for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                        {
                            PlaceParticle(new Vector2(0f, 0f), new Vector2(((MapTileNumber % MapWidth) * TileSize) + randNum.Next(0, TileSize), ((MapTileNumber / MapWidth) * TileSize) + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lifts airship AirshipReferenceNumber off the map. For each cell still flagged in
        /// TileActive it copies the three map layers and the layer-2 colour back into the airship,
        /// then sets the three map layers to 0. The map's colour and airship-reference entries are
        /// not reset here.
        /// </summary>
        void UnparkAirship(int AirshipReferenceNumber)
        {
            // X and Y are whole multiples of TileSize when set by ParkAirship, so the
            // division here gives the original top-left tile index.
            int TileNumber = (int)((Airships[AirshipReferenceNumber].X / TileSize) + ((Airships[AirshipReferenceNumber].Y / TileSize) * MapWidth));

            // Same 20-by-15 walk as ParkAirship, so cell i reads the same map index it was written
            // to.
            for (int TileCounter = 0; TileCounter < 300; TileCounter++)
            {
                int MapTileNumber = TileNumber + ((TileCounter % 20) + ((TileCounter / 20) * MapWidth));

                // GetAirshipLiftAndWeight clears TileActive for cells empty on all three layers,
                // so those cells' map tiles are neither read back nor blanked.
                if (Airships[AirshipReferenceNumber].TileActive[TileCounter] == true)
                {
                    // Reading back from the map rather than keeping the airship's old values picks
                    // up any change made while parked; a tile cleared by DestroyTile comes back as
                    // 0.
                    Airships[AirshipReferenceNumber].Layer1[TileCounter] = GameMaps.Map1Layer1[MapTileNumber];
                    Airships[AirshipReferenceNumber].Layer2[TileCounter] = GameMaps.Map1Layer2[MapTileNumber];
                    Airships[AirshipReferenceNumber].Layer2Colors[TileCounter] = GameMaps.Map1Layer2Colors[MapTileNumber];
                    Airships[AirshipReferenceNumber].Layer3[TileCounter] = GameMaps.Map1Layer3[MapTileNumber];

                    // Zero is the empty id on all three layers, the same value DestroyTile writes.
                    GameMaps.Map1Layer1[MapTileNumber] = 0;
                    GameMaps.Map1Layer2[MapTileNumber] = 0;
                    GameMaps.Map1Layer3[MapTileNumber] = 0;
                }
            }
        }

        /// <summary>
        /// Runs one fuel and mass step for the airship in GameAirshipBoarded: one unit of gas is
        /// burned, a fuel notice may be queued, empty cells are marked inactive, and Weight and
        /// Lift are rebuilt from the airship's tiles.
        /// </summary>
        void GetAirshipLiftAndWeight()
        {
            // Totals start at zero each call, so Weight and Lift are replaced, not accumulated.
            int TotalWeight = 0;
            int TotalLift = 0;

            // One unit per call; once Gas is 0 the clamp holds it there and none of the notice
            // values below match.
            Airships[GameAirshipBoarded].Gas--;

            if (Airships[GameAirshipBoarded].Gas < 0)
                Airships[GameAirshipBoarded].Gas = 0;

            // Above 10000 and above 5000, a notice is shown only when Gas is a multiple of
            // 2000. Between 1000 and 5000 it repeats every 1000 units. Gas of exactly
            // 1000 falls through to the lower branches.
            if (Airships[GameAirshipBoarded].Gas > 10000)
            {
                if (Airships[GameAirshipBoarded].Gas % 2000 == 0)
                {
                    // A notice goes into the first of the five ScreenNotices slots whose Timer is
                    // 0; if all five are busy it is dropped. Every fuel message below uses the
                    // same search.
                    for (int count = 0; count < 5; count++)
                    {
                        if (ScreenNotices[count].Timer == 0)
                        {
                            ScreenNotices[count].Timer = 400;
                            ScreenNotices[count].Text = "Airship Fuel: OK!";
                            break;
                        }
                    }
                }
            }
            else
            {
                // Example: Gas 6000, 8000 and 10000 fall in this band, while 5000 goes to the Low
                // band below.
                if (Airships[GameAirshipBoarded].Gas > 5000)
                {
                    if (Airships[GameAirshipBoarded].Gas % 2000 == 0)
                    {
                        for (int count = 0; count < 5; count++)
                        {
                            if (ScreenNotices[count].Timer == 0)
                            {
                                ScreenNotices[count].Timer = 400;
                                ScreenNotices[count].Text = "Airship Fuel: Medium";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (Airships[GameAirshipBoarded].Gas > 1000)
                    {
                        // Fires at 5000, 4000, 3000 and 2000.
                        if (Airships[GameAirshipBoarded].Gas % 1000 == 0)
                        {
                            for (int count = 0; count < 5; count++)
                            {
                                if (ScreenNotices[count].Timer == 0)
                                {
                                    ScreenNotices[count].Timer = 400;
                                    ScreenNotices[count].Text = "Airship Fuel: Low!";
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // At or below 1000 only two exact values trigger a message; since Gas
                        // drops by exactly one per call, each is reached once as it counts down.
                        if (Airships[GameAirshipBoarded].Gas == 900)
                        {
                            for (int count = 0; count < 5; count++)
                            {
                                if (ScreenNotices[count].Timer == 0)
                                {
                                    ScreenNotices[count].Timer = 400;
                                    ScreenNotices[count].Text = "Airship Fuel: CRITICAL!";
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Gas is 1 here after dropping from 2, one call before it reaches 0.
                            if (Airships[GameAirshipBoarded].Gas == 1)
                            {
                                for (int count = 0; count < 5; count++)
                                {
                                    if (ScreenNotices[count].Timer == 0)
                                    {
                                        ScreenNotices[count].Timer = 400;
                                        ScreenNotices[count].Text = "No More Fuel in the Airship! Brace for Impact!";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Mass is rebuilt from all 300 cells on every call.
            for (int TileCounter = 0; TileCounter < 300; TileCounter++)
            {
                // A cell empty on all three layers is marked inactive; nothing in this method sets
                // TileActive back to true, so UnparkAirship skips the cell from then on.
                if (Airships[GameAirshipBoarded].Layer1[TileCounter] == 0 && Airships[GameAirshipBoarded].Layer2[TileCounter] == 0 && Airships[GameAirshipBoarded].Layer3[TileCounter] == 0)
                    Airships[GameAirshipBoarded].TileActive[TileCounter] = false;

                // Weight is summed for id 0 as well, so whatever Weight entry 0 of each tile table
                // holds counts once for every empty cell.
                TotalWeight += GameTiles[Airships[GameAirshipBoarded].Layer1[TileCounter]].Weight;
                TotalWeight += GameTilesMain[Airships[GameAirshipBoarded].Layer2[TileCounter]].Weight;
                TotalWeight += GameTilesFronting[Airships[GameAirshipBoarded].Layer3[TileCounter]].Weight;

                // Each Layer2 tile of type 1 adds 12 lift; for example 8 such tiles give Lift 96.
                if (GameTilesMain[Airships[GameAirshipBoarded].Layer2[TileCounter]].Type == 1)
                {
                    TotalLift += 12;

                    // On even GameGlobalAnimation values each lift tile emits one red particle
                    // with velocity (0, 4), placed 16 pixels right of and below the cell's pixel
                    // corner.
                    if (GameGlobalAnimation % 2 == 0)
                    {
                        Random randNum = new Random();

                        PlaceParticle(new Vector2(0f, 4f), new Vector2(Airships[GameAirshipBoarded].X + 16 + ((TileCounter % 20) * TileSize), Airships[GameAirshipBoarded].Y + 16 + ((TileCounter / 20) * TileSize)), 100, 0, 2.0f, randNum, Color.Red);
                    }
                }
            }

            Airships[GameAirshipBoarded].Weight = TotalWeight;
            Airships[GameAirshipBoarded].Lift = TotalLift;
        }

        /// <summary>
        /// Keeps airship AirshipReference inside the world bounds and resolves contact between each
        /// of its cells and the three map layers under it. For each active map tile it picks the
        /// airship's first non-empty layer in that cell and compares its remaining life with the
        /// map tile's Life: the side with more survives, the map tile being cleared by DestroyTile
        /// or the airship cell by DestroyAirshipTile. One cell can be struck by up to three map
        /// layers in a single call.
        /// </summary>
        void AirshipCollisionDetection(int AirshipReference, Random randNum)
        {
            // The clamp treats the airship as 640 pixels across and keeps its right edge at or
            // below 96000. Example: X 95500 gives 96140, so X becomes 95360.
            if (Airships[AirshipReference].X + 640 > 96000)
                Airships[AirshipReference].X = 95360;
            else
            {
                if (Airships[AirshipReference].X < 0)
                    Airships[AirshipReference].X = 0;
            }

            // Same for height 480. Example: Y 95600 gives 96080, so Y becomes 95520.
            if (Airships[AirshipReference].Y + 480 > 96000)
                Airships[AirshipReference].Y = 95520;
            else
            {
                if (Airships[AirshipReference].Y < 0)
                    Airships[AirshipReference].Y = 0;
            }

            for (int TileCounter = 0; TileCounter < 300; TileCounter++)
            {
                // X and Y need not be tile-aligned: the cell's pixel corner is divided down to the
                // map tile it lies in. Example with TileSize 32 and MapWidth 3000: X 100, Y 40 and
                // TileCounter 22 (column 2, row 1) give (100 + 64) / 32 = 5 and (40 + 32) / 32 =
                // 2, so index 5 + 2 * 3000 = 6005.
                int MapTileNumber = (((int)Airships[AirshipReference].X + ((TileCounter % 20) * TileSize)) / TileSize) + (((((int)Airships[AirshipReference].Y + ((TileCounter / 20) * TileSize)) / TileSize)) * MapWidth);

                // Layer1 map tiles are looked up in GameTiles, and their Life is what the airship
                // cell is tested against throughout this block.
                if (GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Active == true)
                {
                    // The airship's layers are tried in order Layer1, Layer2, Layer3; only the
                    // first non-empty one in the cell takes the hit.
                    if (Airships[AirshipReference].Layer1[TileCounter] > 0)
                    {
                        // A Layer1 tile of type 40, the drill, rams terrain while the player
                        // has Power above zero. It clears the map tile for 5 Power and its own
                        // life is not reduced. Power can drop below zero on the last hit, because
                        // the check is made before the subtraction.
                        if (GameTiles[Airships[AirshipReference].Layer1[TileCounter]].Type == 40 && GameObjects[PlayerObjectNumber].Power > 0)
                        {
                            DestroyTile(MapTileNumber, 0);

                            GameObjects[PlayerObjectNumber].Power -= 5;

                            for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                            {
                                // Particle bursts in this method are placed from the airship's
                                // pixel position rather than the map tile's, so they land on the
                                // airship cell even when X is not tile-aligned.
                                PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                            }
                        }
                        else
                        {
                            // Strictly greater, so equal life destroys the airship cell. Example:
                            // cell life 50 against map Life 20 leaves 30 and clears the map tile;
                            // later at 10 against 20 the airship cell is destroyed and the map
                            // tile stays.
                            if (Airships[AirshipReference].Layer1Life[TileCounter] > GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Life)
                            {
                                Airships[AirshipReference].Layer1Life[TileCounter] -= GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Life;

                                DestroyTile(MapTileNumber, 0);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                // The layer argument is 0 in Layer1 branches, 1 in Layer2 branches
                                // and 2 in Layer3 branches, matching the airship layer that lost.
                                DestroyAirshipTile(TileCounter, 0, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the cell has no Layer1 tile; the drill test does not
                        // apply to Layer2 or Layer3 tiles.
                        if (Airships[AirshipReference].Layer2[TileCounter] > 0)
                        {
                            if (Airships[AirshipReference].Layer2Life[TileCounter] > GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Life)
                            {
                                Airships[AirshipReference].Layer2Life[TileCounter] -= GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Life;

                                DestroyTile(MapTileNumber, 0);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                DestroyAirshipTile(TileCounter, 1, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                        else
                        {
                            // Reached only when Layer1 and Layer2 are both empty; a cell empty on
                            // all three layers neither takes nor deals damage.
                            if (Airships[AirshipReference].Layer3[TileCounter] > 0)
                            {
                                if (Airships[AirshipReference].Layer3Life[TileCounter] > GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Life)
                                {
                                    Airships[AirshipReference].Layer3Life[TileCounter] -= GameTiles[GameMaps.Map1Layer1[MapTileNumber]].Life;

                                    DestroyTile(MapTileNumber, 0);

                                    for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                    {
                                        PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                    }
                                }
                                else
                                {
                                    DestroyAirshipTile(TileCounter, 2, AirshipReference);

                                    for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                    {
                                        PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                    }
                                }
                            }
                        }
                    }
                }

                // Repeats the same choice against the Layer2 map tile, taking Life from
                // GameTilesMain. It runs even if the block above already cleared this cell's
                // Layer1 map tile.
                if (GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Active == true)
                {
                    if (Airships[AirshipReference].Layer1[TileCounter] > 0)
                    {
                        // Drill contact with Layer2 terrain uses the same Power rule as the Layer1
                        // block.
                        if (GameTiles[Airships[AirshipReference].Layer1[TileCounter]].Type == 40 && GameObjects[PlayerObjectNumber].Power > 0)
                        {
                            // A Layer2 map tile with id 99 is not drilled: the drill's own cell is
                            // destroyed instead, and no Power is spent.
                            if (GameMaps.Map1Layer2[MapTileNumber] != 99)
                            {
                                DestroyTile(MapTileNumber, 1);

                                GameObjects[PlayerObjectNumber].Power -= 5;

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                DestroyAirshipTile(TileCounter, 0, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                        else
                        {
                            // Life is taken from GameTilesMain here, matching the map layer under
                            // test.
                            if (Airships[AirshipReference].Layer1Life[TileCounter] > GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Life)
                            {
                                Airships[AirshipReference].Layer1Life[TileCounter] -= GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Life;

                                DestroyTile(MapTileNumber, 1);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                DestroyAirshipTile(TileCounter, 0, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Airships[AirshipReference].Layer2[TileCounter] > 0)
                        {
                            if (Airships[AirshipReference].Layer2Life[TileCounter] > GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Life)
                            {
                                Airships[AirshipReference].Layer2Life[TileCounter] -= GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Life;

                                // DestroyTile on layer 1 also deactivates a parked airship when
                                // the struck map tile is one of its type-3 cells.
                                DestroyTile(MapTileNumber, 1);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                DestroyAirshipTile(TileCounter, 1, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                        else
                        {
                            if (Airships[AirshipReference].Layer3[TileCounter] > 0)
                            {
                                if (Airships[AirshipReference].Layer3Life[TileCounter] > GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Life)
                                {
                                    Airships[AirshipReference].Layer3Life[TileCounter] -= GameTilesMain[GameMaps.Map1Layer2[MapTileNumber]].Life;

                                    DestroyTile(MapTileNumber, 1);

                                    for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                    {
                                        PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                    }
                                }
                                else
                                {
                                    DestroyAirshipTile(TileCounter, 2, AirshipReference);

                                    for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                    {
                                        PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                    }
                                }
                            }
                        }
                    }
                }

                // Same choice again for the Layer3 map tile, with Life from GameTilesFronting;
                // unlike the Layer2 block, no tile id blocks the drill here.
                if (GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Active == true)
                {
                    if (Airships[AirshipReference].Layer1[TileCounter] > 0)
                    {
                        if (GameTiles[Airships[AirshipReference].Layer1[TileCounter]].Type == 40 && GameObjects[PlayerObjectNumber].Power > 0)
                        {
                            DestroyTile(MapTileNumber, 2);

                            GameObjects[PlayerObjectNumber].Power -= 5;

                            for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                            {
                                PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                            }
                        }
                        else
                        {
                            if (Airships[AirshipReference].Layer1Life[TileCounter] > GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Life)
                            {
                                Airships[AirshipReference].Layer1Life[TileCounter] -= GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Life;

                                DestroyTile(MapTileNumber, 2);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                DestroyAirshipTile(TileCounter, 0, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Airships[AirshipReference].Layer2[TileCounter] > 0)
                        {
                            if (Airships[AirshipReference].Layer2Life[TileCounter] > GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Life)
                            {
                                Airships[AirshipReference].Layer2Life[TileCounter] -= GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Life;

                                DestroyTile(MapTileNumber, 2);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                            else
                            {
                                DestroyAirshipTile(TileCounter, 1, AirshipReference);

                                for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                {
                                    PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                }
                            }
                        }
                        else
                        {
                            // All nine pairings of map layer and airship layer follow the same
                            // rule; only the tile table used for Life and the layer numbers passed
                            // differ.
                            if (Airships[AirshipReference].Layer3[TileCounter] > 0)
                            {
                                if (Airships[AirshipReference].Layer3Life[TileCounter] > GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Life)
                                {
                                    Airships[AirshipReference].Layer3Life[TileCounter] -= GameTilesFronting[GameMaps.Map1Layer3[MapTileNumber]].Life;

                                    DestroyTile(MapTileNumber, 2);

                                    for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                    {
                                        PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                    }
                                }
                                else
                                {
                                    DestroyAirshipTile(TileCounter, 2, AirshipReference);

                                    for (int ParticleNum = 0; ParticleNum < 5; ParticleNum++)
                                    {
                                        PlaceParticle(new Vector2(0f, 0f), new Vector2(((TileCounter % 20) * TileSize) + Airships[AirshipReference].X + randNum.Next(0, TileSize), ((TileCounter / 20) * TileSize) + Airships[AirshipReference].Y + randNum.Next(0, TileSize)), 100, 0, 2.0f, randNum, Color.SteelBlue);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears one map cell on the given layer: 0 is Map1Layer1, 1 is Map1Layer2 and 2 is
        /// Map1Layer3; any other value changes nothing. The cell's colour and airship-reference
        /// entries are left as they are.
        /// </summary>
        void DestroyTile(int TileNumber, int Layer)
        {
            if (Layer == 0)
                GameMaps.Map1Layer1[TileNumber] = 0;

            if (Layer == 1)
            {
                // ParkAirship gave type-3 cells a back-reference, so destroying one sets the whole
                // referenced airship inactive. The type must be read before the tile is zeroed,
                // which is why this check comes first.
                if (GameTilesMain[GameMaps.Map1Layer2[TileNumber]].Type == 3)
                    Airships[GameMaps.Map1Layer2AirshipReferences[TileNumber]].Active = false;

                GameMaps.Map1Layer2[TileNumber] = 0;
            }

            if (Layer == 2)
                GameMaps.Map1Layer3[TileNumber] = 0;
        }

        #endregion
    }
}
