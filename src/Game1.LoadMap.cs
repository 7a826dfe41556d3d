/*
 * Builds or restores the current game map and its fixed characters, loads the sound effects, draws
 * the colour picker and checks linear tile indices against the map bounds. LoadMap first resets
 * the map arrays and object slots. On a map's first visit it generates the map, marks it created
 * and saves it; on later visits it loads the map from file and reattaches the menu character at
 * the saved position. Tiles are addressed by one linear index, column plus row times MapWidth, and
 * most generation writes first ask TileFailsafe whether that index lies inside the map. Each
 * generation pass reads values that earlier passes wrote, so the order of the passes decides the
 * result.
 */
#region Using Statements
using System;
using System.Linq.Expressions;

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
        /*<summary>
        * Loads the currently selected map and its objects
        * </summary>*/
        void LoadMap()
        {
            // Single loop counter shared by every loop in LoadMap; each loop sets it again at its
            // start, so no value carries from one pass to the next.
            int I;

            // Both calls run before the branch, so generation and file loading both work on arrays
            // these calls have prepared.
            ResetMap();
            ReinitializeMapArrays();

            // Every object slot gets a new GamePlayer, so no character or monster object from a
            // previously loaded map is kept in any slot.
            for (I = 0; I < NumOfGameObjects; I++)
            {
                GameObjects[I] = new GamePlayer();
            }

            // These run before the branch; the spawn search further down reads GameTiles and
            // GameTilesMain entries.
            InitializeGameTiles();
            InitializeNameArrays();

            // The first visit to a map generates it and sets its MapCreated flag; later visits
            // take the else branch and read the file instead, so a map is not generated again
            // while its flag stays set.
            if (!MapCreated[CurrentGameMap])
            {
                // A parameterless Random is seeded from the system clock, so each generated map
                // differs and a map cannot be replayed from a seed.
                Random TheRandomness = new Random();
                // J, K and L take several roles below: step size and stamp index first, then trunk
                // height, and finally the hall's origin index.
                int TileCursor = 0, J, K, L, L1, L2, L3, L4, TreeChance, TempVar;

                // Stamps ground along the whole map, each stamp a random 0 to 799 tiles after the
                // last, until the cursor passes the last tile.
                for (I = 0; I < MapWidth * MapHeight; I++)
                {
                    //Random step to the next stamp
                    J = TheRandomness.Next(0, 800);

                    // Next(0, 800) gives 0 to 799, about 400 on average, so the loop usually ends
                    // through the break after roughly MapWidth times MapHeight divided by 400
                    // stamps; the for bound only caps the count.
                    TileCursor += J;
                    if (TileCursor > MapWidth * MapHeight)
                    {
                        break;
                    }
                    // A width or height of 0 stamps nothing.
                    L1 = TheRandomness.Next(0, 30); 
                    // L1 and L2 each range from 0 to 29. The block shape uses L1 as columns and L2
                    // as rows, while the thin shape swaps them, using L2 as the number of columns
                    // and L1 as each column's height.
                    L2 = TheRandomness.Next(0, 30); 

                    //Determines Shape
                    TreeChance = TheRandomness.Next(0, 100);

                    //Makes Tree Shape Normal Or Thin
                    if (TreeChance < 49)
                    {
                        // The normal shape is a plain block of L1 columns by L2 rows, starting at
                        // tile index TileCursor and going down one row (3000 tiles) per K.
                        for (K = 0; K < L2; K++)
                        {
                            for (L = 0; L < L1; L++)
                            {
                                TempVar = TileCursor + L + K * MapWidth;
                                // TileFailsafe returns true for an index outside the map, so a
                                // stamp that runs past either end of the array is clipped instead
                                // of writing out of range.
                                if (!TileFailsafe(TempVar, 22))
                                    GameMaps.Map1Layer1[TempVar] = 1;
                            }
                        }
                    }
                    else
                    {
                        // TreeChance below 49 (49 of the 100 values) chooses the block; the other
                        // 51 values choose this thin shape, which draws L2 vertical strips of L1
                        // tiles each.
                        for (L = 0; L < L2; L++)
                        {
                            // Next(-4, 4) yields -4 to 3 and shifts each strip up or down on its
                            // own; for example TempVar = -2 with L1 = 5 fills rows -2 to 2
                            // relative to TileCursor's row in column L.
                            TempVar = TheRandomness.Next(-4, 4);
                            for (K = 0; K < L1; K++)
                            {
                                J = TileCursor + L + (K + TempVar) * MapWidth;
                                if (!TileFailsafe(J, 22))
                                    GameMaps.Map1Layer1[J] = 1;
                            }
                        }
                    }
                }

                //Clears Map To 0
                for (I = 0; I < WaterLevel * MapWidth; I++)
                {
                    // Every tile in the first WaterLevel rows loses its ground, so stamps survive
                    // only from row WaterLevel down. This runs before the outline pass, so no
                    // outline forms around ground that was removed here.
                    GameMaps.Map1Layer1[I] = 0;
                }
                //Sets Up Leafage
                for (I = 0; I < MapWidth * MapHeight - 1; I++)
                {
                    // Each ground tile (layer 1 value 1) marks its four neighbours above, left,
                    // right and below with layer 2 value 1 wherever that neighbour has no layer 1
                    // tile. This outlines every ground mass one tile thick.
                    if (GameMaps.Map1Layer1[I] == 1)
                    {
                        // The Y argument 2 lies inside the default bounds, so only the neighbour
                        // index decides this check.
                        if (!TileFailsafe(I - MapWidth, 2))
                            if (GameMaps.Map1Layer1[I - MapWidth] == 0)
                            {
                                GameMaps.Map1Layer2[I - MapWidth] = 1;
                            }
                        if (!TileFailsafe(I - 1, 2))
                            if (GameMaps.Map1Layer1[I - 1] == 0)
                            {
                                GameMaps.Map1Layer2[I - 1] = 1;
                            }
                        if (!TileFailsafe(I + 1, 2))
                            if (GameMaps.Map1Layer1[I + 1] == 0)
                            {
                                GameMaps.Map1Layer2[I + 1] = 1;
                            }
                        if (!TileFailsafe(I + MapWidth, 2))
                            if (GameMaps.Map1Layer1[I + MapWidth] == 0)
                            {
                                GameMaps.Map1Layer2[I + MapWidth] = 1;
                            }
                    }
                }

                // TileCursor is reset so that this second stamp uses the same random-offset scheme as
                // the first one.
                TileCursor = 0;
                for (I = 0; I < MapWidth * MapHeight; I++)
                {
                    //Random step to the next stamp
                    J = TheRandomness.Next(0, 800);

                    TileCursor += J;
                    if (TileCursor > MapWidth * MapHeight)
                    {
                        break;
                    }
                    // The second stamp pass uses smaller shapes, 0 to 9 tiles per side, but places
                    // them with the same step rule as the first.
                    L1 = TheRandomness.Next(0, 10);
                    L2 = TheRandomness.Next(0, 10);

                    //Determines Shape
                    TreeChance = TheRandomness.Next(0, 100);

                    //Makes Tree Shape Normal Or Thin
                    if (TreeChance < 49)
                    {
                        for (K = 0; K < L2; K++)
                        {
                            for (L = 0; L < L1; L++)
                            {
                                TempVar = TileCursor + L + K * MapWidth;
                                if (!TileFailsafe(TempVar, 22))
                                {
                                    // Only ground still holding 1 becomes 2. Empty tiles and
                                    // outline tiles are left alone, so these patches never extend
                                    // past the ground, and value 2 later decides where main trees
                                    // can grow.
                                    if (GameMaps.Map1Layer1[TempVar] == 1)
                                    {
                                        GameMaps.Map1Layer1[TempVar] = 2;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        for (L = 0; L < L2; L++)
                        {
                            TempVar = TheRandomness.Next(-4, 4);
                            for (K = 0; K < L1; K++)
                            {
                                J = TileCursor + L + (K + TempVar) * MapWidth;
                                if (!TileFailsafe(J, 22))
                                {
                                    if (GameMaps.Map1Layer1[J] == 1)
                                    {
                                        GameMaps.Map1Layer1[J] = 2;
                                    }
                                }
                            }
                        }
                    }
                }

                // The character selected in the menu takes the last object slot, and
                // PlayerObjectNumber records that slot for every later access.
                GameObjects[NumOfGameObjects - 1] = AllCharacters[MenuCharacterToEdit];
                PlayerObjectNumber = NumOfGameObjects - 1;
                // The search starts 1000 tiles past the first row below WaterLevel. It takes the
                // first tile whose layer 2 tile is active with ArtNumber 0 and whose tile directly
                // above is inactive on both layers, and the player stands on that upper tile. If
                // no tile matches, the player keeps its earlier position and GameRespawnTile is
                // not set here.
                for (I = 1000 + WaterLevel * MapWidth; I < MapWidth * MapHeight; I++)
                {
                    if (GameTilesMain[GameMaps.Map1Layer2[I]].Active == true && GameTilesMain[GameMaps.Map1Layer2[I]].ArtNumber == 0)
                    {
                        if (!TileFailsafe(I - MapWidth, 22))
                        {
                            if (GameTilesMain[GameMaps.Map1Layer2[I - MapWidth]].Active == false && GameTiles[GameMaps.Map1Layer1[I - MapWidth]].Active == false)
                            {
                                // The column is I % MapWidth and the row is (I - MapWidth) /
                                // MapWidth, one row above I. Both are scaled by TileSize to
                                // pixels, and the camera is shifted back by half the screen so
                                // that the player starts centred.
                                GameObjects[PlayerObjectNumber].Position.X = (I % MapWidth) * TileSize;
                                GameObjects[PlayerObjectNumber].Position.Y = ((I - MapWidth) / MapWidth) * TileSize;
                                GameCamera.X = (int)GameObjects[PlayerObjectNumber].Position.X - ScreenWidth / 2;
                                GameCamera.Y = (int)GameObjects[PlayerObjectNumber].Position.Y - ScreenHeight / 2;
                                GameRespawnTile = I - MapWidth;
                                break;
                            }
                        }
                    }
                }


                // Each of the next three passes looks at empty tiles (0 on both layers) whose tile
                // directly below holds outline value 1 on layer 2. Here Next(0, 100) > 90 accepts
                // 91 to 99, a 9 percent chance of layer 1 value 5.
                for (I = 0; I < MapWidth * MapHeight - 1; I++)
                {
                    if (!TileFailsafe(I + MapWidth, 22))
                    { //Grassify

                        if (GameMaps.Map1Layer2[I + MapWidth] == 1)
                        {
                            if (GameMaps.Map1Layer1[I] == 0 && GameMaps.Map1Layer2[I] == 0)
                            {

                                if (TheRandomness.Next(0, 100) > 90)
                                {

                                    GameMaps.Map1Layer1[I] = 5;
                                }
                            }
                        }
                    }
                }
                // This pass runs after the first one, so tiles given layer 1 value 5 no longer
                // count as empty. The remaining candidates get layer 2 value 5 with a 4 percent
                // chance (96 to 99).
                for (I = 0; I < MapWidth * MapHeight - 1; I++)
                {
                    if (!TileFailsafe(I + MapWidth, 22))
                    { //Red Grassify

                        if (GameMaps.Map1Layer2[I + MapWidth] == 1)
                        {
                            if (GameMaps.Map1Layer1[I] == 0 && GameMaps.Map1Layer2[I] == 0)
                            {
                                if (TheRandomness.Next(0, 100) > 95)
                                {

                                    GameMaps.Map1Layer2[I] = 5;
                                }
                            }
                        }
                    }
                }

                // The same candidate test now excludes tiles set by both earlier passes; only 99
                // passes, so about 1 percent get layer 2 value 7.
                for (I = 0; I < MapWidth * MapHeight - 1; I++)
                {
                    if (!TileFailsafe(I + MapWidth, 22))
                    { //Hole

                        if (GameMaps.Map1Layer2[I + MapWidth] == 1)
                        {
                            if (GameMaps.Map1Layer1[I] == 0 && GameMaps.Map1Layer2[I] == 0)
                            {

                                if (TheRandomness.Next(0, 100) > 98)
                                {

                                    GameMaps.Map1Layer2[I] = 7;
                                }
                            }
                        }
                    }
                }

                // The next four loops recode fixed bands of 1,500,000 indices, starting at
                // 3,000,000, 4,500,000, 6,000,000 and 7,500,000. Only tiles still holding 1 on a
                // layer change, so ground patches (2) and the decorations placed earlier keep
                // their values. This band turns ground into 7 on layer 1 and outlines into 8 on
                // layer 2.
                for (I = 0; I < 1500000; I++)
                {
                    if (GameMaps.Map1Layer1[I + 3000000] == 1)
                    {
                        GameMaps.Map1Layer1[I + 3000000] = 7;
                    }
                    if (GameMaps.Map1Layer2[I + 3000000] == 1)
                    {
                        GameMaps.Map1Layer2[I + 3000000] = 8;
                    }
                }
                for (I = 0; I < 1500000; I++)
                {
                    // In this band, ground keeps its layer 1 value of 1 and gets 9 on its own
                    // layer 2 tile, while outline tiles become 10.
                    if (GameMaps.Map1Layer1[I + 4500000] == 1)
                    {
                        GameMaps.Map1Layer2[I + 4500000] = 9;
                    }
                    if (GameMaps.Map1Layer2[I + 4500000] == 1)
                    {
                        GameMaps.Map1Layer2[I + 4500000] = 10;
                    }
                }
                for (I = 0; I < 1500000; I++)
                {
                    if (GameMaps.Map1Layer1[I + 6000000] == 1)
                    {
                        GameMaps.Map1Layer1[I + 6000000] = 8;
                    }
                    // In this band, outline tiles are removed from layer 2 and take layer 1 value
                    // 8, the same value the ground gets, so ground and its outline end up with one
                    // value on layer 1.
                    if (GameMaps.Map1Layer2[I + 6000000] == 1)
                    {
                        GameMaps.Map1Layer2[I + 6000000] = 0;
                        GameMaps.Map1Layer1[I + 6000000] = 8;
                    }
                }
                for (I = 0; I < 1500000; I++)
                {
                    if (GameMaps.Map1Layer1[I + 7500000] == 1)
                    {
                        GameMaps.Map1Layer1[I + 7500000] = 9;
                    }
                    if (GameMaps.Map1Layer2[I + 7500000] == 1)
                    {
                        GameMaps.Map1Layer2[I + 7500000] = 11;
                    }
                }

                for (K = 0; K < MapHeight; K++)
                {
                    for (I = 0; I < MapWidth; I++)
                    {
                        if (GameMaps.Map1Layer1[I + K * MapWidth] == 2)
                        { //Main Trees
                            // Each ground patch tile (2) gets a layer 2 value with a 49 percent
                            // chance (51 to 99), chosen by row K: 12 below row 1000, 13 below
                            // 1500, 14 below 2000, 15 below 2500, a random 12 to 14 below 2700,
                            // and 16 above row 2900. Rows 2700 to 2900 get no value here.
                            if (TheRandomness.Next(0, 100) > 50)
                            {

                                if (K < 1000)
                                {
                                    GameMaps.Map1Layer2[I + K * MapWidth] = 12;
                                }
                                else
                                {
                                    if (K < 1500)
                                    {
                                        GameMaps.Map1Layer2[I + K * MapWidth] = 13;

                                    }
                                    else if (K < 2000)
                                    {
                                        GameMaps.Map1Layer2[I + K * MapWidth] = 14;

                                    }
                                    else
                                    {
                                        if (K < 2500)
                                        {
                                            GameMaps.Map1Layer2[I + K * MapWidth] = 15;

                                        }
                                        else
                                        {
                                            if (K < 2700)
                                            {
                                                // Next(12, 15) excludes 15, so this picks 12, 13 or
                                                // 14.
                                                GameMaps.Map1Layer2[I + K * MapWidth] = (byte)TheRandomness.Next(12, 15);

                                            }
                                            else
                                            {
                                                if (K < MapHeight && K > 2900)
                                                {
                                                    GameMaps.Map1Layer2[I + K * MapWidth] = 16;

                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                for (K = 0; K < MapHeight; K++)
                {
                    for (I = 0; I < MapWidth; I++)
                    {
                        // Each tile has a 24 percent chance (76 to 99) of being tested, and only
                        // outline tiles (layer 2 value 1, 8 or 10) can start a tree, which grows
                        // upward from the row above.
                        if (TheRandomness.Next(0, 100) > 75)
                        {
                            if (GameMaps.Map1Layer2[I + K * MapWidth] == 1 || GameMaps.Map1Layer2[I + K * MapWidth] == 8 || GameMaps.Map1Layer2[I + K * MapWidth] == 10)
                            {//Branches
                                // J is the trunk height, 1 to 13. L1 is the canopy half-width, 1
                                // or 2, and L2 = 2 * L1 + 1 is the canopy height, 3 or 5 rows.
                                J = TheRandomness.Next(1, 14);
                                L1 = TheRandomness.Next(1, 3);
                                L2 = (L1 * 2) + 1;
                                byte TreeType = 0;
                                bool TreeFinished = false;

                                // TreeType only selects the canopy value: 12 for rows above 1000
                                // and 13 from row 1000 down.
                                if (K < 1000)
                                {
                                    TreeType = 0;
                                }
                                else
                                {
                                    TreeType = 1;
                                }

                                // The base tile goes one row above the outline tile, and only if
                                // that tile is empty on both layers. Otherwise TreeFinished stays
                                // false and no trunk or canopy is drawn. At K = 0 the index is
                                // negative, and the check rejects it.
                                if (!TileFailsafe(I + (K - 1) * MapWidth, 22))
                                {
                                    if (GameMaps.Map1Layer1[I + (K - 1) * MapWidth] == 0 && GameMaps.Map1Layer2[I + (K - 1) * MapWidth] == 0)
                                    {
                                        GameMaps.Map1Layer1[I + (K - 1) * MapWidth] = 10;

                                        TreeFinished = true;
                                    }
                                }
                                if (TreeFinished == true)
                                {
                                    // Trunk rows run from K - 1 up to K - J. The first of them
                                    // already holds base value 10, so it fails both tests and
                                    // keeps that value. Empty tiles, and layer 1 value 5 tiles
                                    // with nothing on layer 2, become trunk value 11.
                                    for (TempVar = 0; TempVar < J; TempVar++)
                                    {

                                        if (!TileFailsafe(I + (K - 1 - TempVar) * MapWidth, 22))
                                        {
                                            if (GameMaps.Map1Layer1[I + (K - 1 - TempVar) * MapWidth] == 0 && GameMaps.Map1Layer2[I + (K - 1 - TempVar) * MapWidth] == 0)
                                            {
                                                GameMaps.Map1Layer1[I + (K - 1 - TempVar) * MapWidth] = 11;
                                            }
                                            else if (GameMaps.Map1Layer1[I + (K - 1 - TempVar) * MapWidth] == 5 && GameMaps.Map1Layer2[I + (K - 1 - TempVar) * MapWidth] == 0)
                                            {
                                                GameMaps.Map1Layer1[I + (K - 1 - TempVar) * MapWidth] = 11;
                                            }
                                        }
                                    }

                                    // The canopy fills rows K - J - L2 through K - J - 1, directly
                                    // above the top trunk row, across columns I - L1 to I + L1.
                                    // For example, J = 4 and L1 = 2 give trunk rows K - 1 to K - 4
                                    // and a 5 by 5 canopy on rows K - 9 to K - 5, columns I - 2 to
                                    // I + 2. Only empty or trunk tiles are overwritten, so one
                                    // canopy never replaces another.
                                    for (L3 = K - J - L2; L3 < K - J; L3++)
                                    {
                                        for (L4 = I - L1; L4 < I + L1 + 1; L4++)
                                        {
                                            if (!TileFailsafe(L4 + L3 * MapWidth, 22))
                                            {
                                                if ((GameMaps.Map1Layer1[L4 + L3 * MapWidth] == 0 && GameMaps.Map1Layer2[L4 + L3 * MapWidth] == 0) ||
                                                    (GameMaps.Map1Layer1[L4 + L3 * MapWidth] == 11 && GameMaps.Map1Layer2[L4 + L3 * MapWidth] == 0))
                                                {
                                                    if (TreeType == 0)
                                                    {
                                                        GameMaps.Map1Layer1[L4 + L3 * MapWidth] = 12;

                                                    }
                                                    else
                                                    {
                                                        GameMaps.Map1Layer1[L4 + L3 * MapWidth] = 13;
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }
                            }
                        }

                    }
                }
                // TileCursor is reused here to hold the player's tile index, which is rebuilt from the
                // pixel position.
                TileCursor = (int)GameObjects[PlayerObjectNumber].Position.X / TileSize + (int)GameObjects[PlayerObjectNumber].Position.Y / TileSize * MapWidth;
                // Three tiles at offsets 5, 6 and 7 from the player's tile are cleared on layers 1
                // and 3 and given 99 on layer 2, the same layer 2 value the hall's last row gets
                // below. The wizard is placed one row above the middle tile.
                GameMaps.Map1Layer1[TileCursor + 5] = 0;
                GameMaps.Map1Layer2[TileCursor + 5] = 99;
                GameMaps.Map1Layer3[TileCursor + 5] = 0;
                GameMaps.Map1Layer1[TileCursor + 6] = 0;
                GameMaps.Map1Layer2[TileCursor + 6] = 99;
                GameMaps.Map1Layer3[TileCursor + 6] = 0;
                GameMaps.Map1Layer1[TileCursor + 7] = 0;
                GameMaps.Map1Layer2[TileCursor + 7] = 99;
                GameMaps.Map1Layer3[TileCursor + 7] = 0;

                //Fairly Normal Wizard Man (intro)
                GameObjects[0].Created = true;
                GameObjects[0].Type = 70;
                GameObjects[0].XBounds = TileSize;
                GameObjects[0].YBounds = TileSize;
                GameObjects[0].Life = 10;
                GameObjects[0].MaxLife = 10;
                GameObjects[0].Monster = false;
                GameObjects[0].ShoeColor = Color.Black;
                GameObjects[0].LegColor = Color.Black;
                GameObjects[0].ArmorColor = Color.Black;
                GameObjects[0].HairColor = Color.White;
                GameObjects[0].HairStyle = 18;
                GameObjects[0].LegsStyle = 0;
                GameObjects[0].CoreStyle = 6;
                GameObjects[0].ArmorStyle = 0;
                // This is integer division, so Direction is 0 or 1.
                GameObjects[0].Direction = TheRandomness.Next(0, 99) / 50;
                GameObjects[0].Position.X = ((TileCursor + 6) % MapWidth) * TileSize;
                // Subtracting MapWidth places the wizard one row above tile TileCursor + 6.
                GameObjects[0].Position.Y = ((TileCursor + 6 - MapWidth) / MapWidth) * TileSize;
                // PreviousPosition starts equal to Position, so both hold the spawn point before
                // any update runs.
                GameObjects[0].PreviousPosition = GameObjects[0].Position;
                GameObjects[0].Speed = 2f;
                GameObjects[0].VerticalSpeed = 0;
                GameObjects[0].Name = "The Wise Man";

                //Basic Undead King
                J = TheRandomness.Next(1950000, 2700000);
                J = J + TheRandomness.Next(500, 2500);
                for (K = J / MapWidth; K < (J / MapWidth) + 20; K++)
                {
                    for (I = J % MapWidth; I < (J % MapWidth) + 50; I++)
                    { // Room
                        //clear
                        GameMaps.Map1Layer1[I + K * MapWidth] = 0;
                        GameMaps.Map1Layer2[I + K * MapWidth] = 0;
                        GameMaps.Map1Layer3[I + K * MapWidth] = 0;
                        // The modulo test uses absolute map coordinates, so markers fall on every
                        // eighth map row and column inside the room, and only in room rows 11 to
                        // 19. L1 above 50 (49 of the 100 values) gives colour 19; otherwise the
                        // colour is 14.
                        if (K % 8 == 0 && I % 8 == 0)
                        {
                            L1 = TheRandomness.Next(0, 100);
                            if (L1 > 50 && K > (J / MapWidth) + 10)
                            {
                                GameMaps.Map1Layer2[I + K * MapWidth] = 18;
                                GameMaps.Map1Layer2Colors[I + K * MapWidth] = 19;

                            }
                            if (L1 <= 50 && K > (J / MapWidth) + 10)
                            {
                                GameMaps.Map1Layer2[I + K * MapWidth] = 18;
                                GameMaps.Map1Layer2Colors[I + K * MapWidth] = 14;

                            }
                        }

                        // Columns 25 and 35 of room rows 11 to 16 get layer 2 value 21 with colour
                        // 19. The wall test below then fills columns 25 to 35 of rows 11 to 17
                        // with layer 1 value 14 and caps row 11 with 21.
                        if (I == (J % MapWidth) + 25 && K < (J / MapWidth) + 17 && K > (J / MapWidth) + 10)
                        { //FLOOR
                            GameMaps.Map1Layer2[I + K * MapWidth] = 21;
                            GameMaps.Map1Layer2Colors[I + K * MapWidth] = 19;

                        }
                        if (I == (J % MapWidth) + 35 && K < (J / MapWidth) + 17 && K > (J / MapWidth) + 10)
                        { //FLOOR
                            GameMaps.Map1Layer2[I + K * MapWidth] = 21;
                            GameMaps.Map1Layer2Colors[I + K * MapWidth] = 19;

                        }
                        if (I >= (J % MapWidth) + 25 && I <= (J % MapWidth) + 35 && K <= (J / MapWidth) + 17 && K > (J / MapWidth) + 10)
                        { //Wall
                            GameMaps.Map1Layer1[I + K * MapWidth] = 14;
                            if (K == (J / MapWidth) + 11)
                            {
                                GameMaps.Map1Layer2[I + K * MapWidth] = 21;
                                GameMaps.Map1Layer2Colors[I + K * MapWidth] = 19;

                            }
                        }
                        // Single tiles with value 19 mark columns 1 and 48 of room row 17; then
                        // row 18 is filled with 20 and row 19 with 99 across all 50 columns.
                        if (I == (J % MapWidth) + 1 && K == (J / MapWidth) + 17)
                        { //Beam
                            GameMaps.Map1Layer2[I + K * MapWidth] = 19;
                        }
                        if (I == (J % MapWidth) + 48 && K == (J / MapWidth) + 17)
                        { //Beam
                            GameMaps.Map1Layer2[I + K * MapWidth] = 19;
                        }
                        if (K == (J / MapWidth) + 18)
                        {//White Beam
                            GameMaps.Map1Layer2[I + K * MapWidth] = 20;
                        }
                        if (K == (J / MapWidth) + 19)
                        {//Portal
                            GameMaps.Map1Layer2[I + K * MapWidth] = 99;
                        }
                    }
                }
                //King of the Undead
                GameObjects[1].Created = true;
                GameObjects[1].Type = 71;
                GameObjects[1].XBounds = TileSize;
                GameObjects[1].YBounds = TileSize;
                GameObjects[1].Life = 10;
                GameObjects[1].MaxLife = 10;
                GameObjects[1].Monster = false;
                GameObjects[1].ShoeColor = Color.White;
                GameObjects[1].LegColor = Color.Black;
                GameObjects[1].ArmorColor = Color.MediumPurple;
                GameObjects[1].HairColor = Color.White;
                GameObjects[1].HairStyle = 14;
                GameObjects[1].LegsStyle = 0;
                GameObjects[1].CoreStyle = 12;
                GameObjects[1].ArmorStyle = 0;
                GameObjects[1].Direction = TheRandomness.Next(0, 99) / 50;
                // The NPCs stand at column offsets 6, 13 and 23 from the hall origin, one
                // row above row J / 3000.
                GameObjects[1].Position.X = ((J + 6) % MapWidth) * TileSize;
                GameObjects[1].Position.Y = ((J + 6 - MapWidth) / MapWidth) * TileSize;
                GameObjects[1].PreviousPosition = GameObjects[1].Position;
                GameObjects[1].Speed = 2f;
                GameObjects[1].VerticalSpeed = 0;
                GameObjects[1].Name = "Zombie King";

                //Zombie 1
                GameObjects[2].Created = true;
                // Both zombies share type 72 and the same appearance and differ only in position.
                GameObjects[2].Type = 72;
                GameObjects[2].XBounds = TileSize;
                GameObjects[2].YBounds = TileSize;
                GameObjects[2].Life = 10;
                GameObjects[2].MaxLife = 10;
                GameObjects[2].Monster = false;
                GameObjects[2].ShoeColor = Color.White;
                GameObjects[2].LegColor = Color.Black;
                GameObjects[2].ArmorColor = Color.White;
                GameObjects[2].HairColor = Color.White;
                GameObjects[2].HairStyle = 14;
                GameObjects[2].LegsStyle = 0;
                GameObjects[2].CoreStyle = 12;
                GameObjects[2].ArmorStyle = 0;
                GameObjects[2].Direction = TheRandomness.Next(0, 99) / 50;
                GameObjects[2].Position.X = ((J + 13) % MapWidth) * TileSize;
                GameObjects[2].Position.Y = ((J + 13 - MapWidth) / MapWidth) * TileSize;
                GameObjects[2].PreviousPosition = GameObjects[2].Position;
                GameObjects[2].Speed = 2f;
                GameObjects[2].VerticalSpeed = 0;
                GameObjects[2].Name = "Zombie Slave";

                //Zombie 2
                GameObjects[3].Created = true;
                GameObjects[3].Type = 72;
                GameObjects[3].XBounds = TileSize;
                GameObjects[3].YBounds = TileSize;
                GameObjects[3].Life = 10;
                GameObjects[3].MaxLife = 10;
                GameObjects[3].Monster = false;
                GameObjects[3].ShoeColor = Color.White;
                GameObjects[3].LegColor = Color.Black;
                GameObjects[3].ArmorColor = Color.White;
                GameObjects[3].HairColor = Color.White;
                GameObjects[3].HairStyle = 14;
                GameObjects[3].LegsStyle = 0;
                GameObjects[3].CoreStyle = 12;
                GameObjects[3].ArmorStyle = 0;
                GameObjects[3].Direction = TheRandomness.Next(0, 99) / 50;
                GameObjects[3].Position.X = ((J + 23) % MapWidth) * TileSize;
                GameObjects[3].Position.Y = ((J + 23 - MapWidth) / MapWidth) * TileSize;
                GameObjects[3].PreviousPosition = GameObjects[3].Position;
                GameObjects[3].Speed = 2f;
                GameObjects[3].VerticalSpeed = 0;
                GameObjects[3].Name = "Zombie Slave";

                //Monster - Wickedness
                GameObjects[101].Monster = true;
                // Slot 101 takes the player's X plus -800 to 799 pixels and a fixed Y, so it must
                // follow the spawn search. Its 256 by 128 bounds are larger than the one-tile
                // bounds of the other characters.
                GameObjects[101].Money = 50000;
                GameObjects[101].Power = 7000;

                GameObjects[101].Name = "Wickedness";
                GameObjects[101].MaxLife = 8000;
                GameObjects[101].Life = 8000;
                GameObjects[101].ArmorColor = Color.White;
                GameObjects[101].Attack = 70;
                GameObjects[101].Defense = 1;
                GameObjects[101].Speed = 1.8f;
                GameObjects[101].RechargeRate = 120;
                GameObjects[101].RechargeTimer = 0;
                GameObjects[101].Position.X = GameObjects[PlayerObjectNumber].Position.X + TheRandomness.Next(-800, 800);
                GameObjects[101].Position.Y = 47360;
                GameObjects[101].Created = true;
                GameObjects[101].HairStyle = 50;
                GameObjects[101].CoreStyle = 5;
                GameObjects[101].Type = 31;
                GameObjects[101].XBounds = 256;
                GameObjects[101].YBounds = 128;
                BGFades[0] = 1;

                // The flag is set only after all generation writes. It is what sends the next load
                // of this map to the file branch.
                MapCreated[CurrentGameMap] = true;

                SaveMenuMapData();
            }
            else
            {
                LoadMapFile(CurrentGameMap);
                // Pos1 and Pos2 read the player slot's position as it stands after LoadMapFile.
                // Vector2 is a value type, so both keep that position after the slot is replaced
                // by the menu character, which then gets it back as both Position and
                // PreviousPosition.
                Vector2 Pos1 = GameObjects[PlayerObjectNumber].Position;
                Vector2 Pos2 = GameObjects[PlayerObjectNumber].Position;
                GameObjects[PlayerObjectNumber] = AllCharacters[MenuCharacterToEdit];
                GameObjects[PlayerObjectNumber].Position = Pos1;
                GameObjects[PlayerObjectNumber].PreviousPosition = Pos2;
            }
            
            // These setup calls, the menu reset and the final SaveMap run on both branches, after
            // generation or file loading has finished.
            InitializeGameInterface();

            //Grabs Defualt Custimization Color
            SelectedColor = ColorArray[SelectedColorReference];
            SetupInstructions();
            SetupProjectileClasses();
            GameMenuNumber = 0;
            MenuSelectedCharacterPart = 0;

            SaveMap(CurrentGameMap);
        }
        /*<summary>
        * Loads the games Sound Effects
        * </summary>*/
        void LoadSoundEffects()
        {
            // Each name is resolved relative to the content manager's root directory and must
            // refer to a built sound effect asset; otherwise Load throws a ContentLoadException.
            SoundEffects[0] = Content.Load<SoundEffect>("SE/build");
            SoundEffects[1] = Content.Load<SoundEffect>("SE/mine");
            SoundEffects[2] = Content.Load<SoundEffect>("SE/breath");
            SoundEffects[3] = Content.Load<SoundEffect>("SE/death");
            SoundEffects[4] = Content.Load<SoundEffect>("SE/damage");
            SoundEffects[5] = Content.Load<SoundEffect>("SE/explode");
            SoundEffects[6] = Content.Load<SoundEffect>("SE/hit");
            SoundEffects[7] = Content.Load<SoundEffect>("SE/page");
            SoundEffects[8] = Content.Load<SoundEffect>("SE/jump");
        }
        /*<summary>
        * Draws the colors available in the color menu
        * </summary>*/
        void DrawColorMenu(Vector2 Position)
        {
            for (int I = 0; I < NumOfColors; I++)
            {
                // Only the swatch whose index equals ColorHoveringSelection, and only while
                // ColorHovering is set, gets the enlarged look. Like any SpriteBatch.Draw, these
                // calls must run between spriteBatch.Begin and End.
                if (ColorHovering && ColorHoveringSelection == I)
                {
                    // Swatches are laid out in columns of 10, spaced 45 pixels apart. For example,
                    // I = 23 is drawn in column 2, row 3. A hovered swatch is shifted up-left by 4
                    // pixels and drawn at 40 pixels square, at full opacity.
                    spriteBatch.Draw(ColorTextures[I], new Rectangle((int)Position.X - 4 + (I / 10) * 45, (int)Position.Y - 4 + (I % 10) * 45, 40, 40), Color.White);
                }
                else
                {
                    // Unhovered swatches are 32 pixels square, 8 smaller than the hovered one, and
                    // half transparent because Color.White is multiplied by 0.5.
                    spriteBatch.Draw(ColorTextures[I], new Rectangle((int)Position.X + (I / 10) * 45, (int)Position.Y + (I % 10) * 45, 32, 32), Color.White * 0.5f);
                }

            }
        }
        /*<summary>
        * Failsafe for out of bounds points
        * </summary>
        * <param name="X">X Coordinate</param>
        * <param name="Y">Y Coordinate</param>
        * <param name="Least">Lowest number before a point is determined
        * out of bounds</param>
        * <param name="Most">Greatest number before a point is determined
        * out of bounds</param>*/
        bool TileFailsafe(int X, int Y, int Least = 0, int Most = MapWidth * MapHeight - 1)
        {
            // A true result means out of bounds. X and Y are checked against the same range.
            // LoadMap passes the tile index as X and a small Y of 2 or 22, so only the index can
            // fail there: for example, -3000 or MapWidth * MapHeight returns true. Default
            // parameter values must be compile-time constants, so MapWidth and MapHeight are
            // constants.
            if (X < Least || X > Most)
            {
                return true;
            }
            if (Y < Least || Y > Most)
            {
                return true;
            }
            return false;
        }
    }
}
