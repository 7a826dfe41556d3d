/*
 * Restores saved game state from files under Content.RootDirectory/SavedData. LoadMapFile fills
 * one world from '*'-separated text files and raw byte files, LoadMenuMapData fills the world-slot
 * names and flags, and LoadMenuCharacters fills the character roster. Each text loader reads a
 * fixed number of lines per record, using a counter that picks which field group the current line
 * fills and moves to the next array slot when the group is complete. The loaders only assign
 * fields of elements that already exist, so the target arrays and their elements must be allocated
 * before any load runs. The small holder classes at the end carry map, camera, tile, notice and
 * achievement data.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Loads one saved world from six files that share the base path
        /// SavedData/map&lt;MapNumber&gt;. The files are read in this order: .mof (characters),
        /// .mt1 to .mt6 (tile layers), .mpf (building prefabs), .apf (airship prefabs), .maf
        /// (airships) and .mgf (world state). Any missing file or malformed field throws and ends
        /// the load there. The steps already finished stay applied, so the world can be left half
        /// loaded.
        /// </summary>
        private void LoadMapFile(int MapNumber)
        {
            #region Load Map File
            //Map File Name - Content Root /SavedData/map#
            string SaveLocation = Content.RootDirectory + "/SavedData/map" + MapNumber;

            //Load Game Player Object Map File
            StreamReader reader = new StreamReader(SaveLocation + ".mof", System.Text.Encoding.UTF8);
            // Opening the reader throws FileNotFoundException before this try if the .mof file is
            // missing. For example, MapNumber 3 gives the path <root>/SavedData/map3.mof, and
            // nothing is assigned in that case.
            try
            {
                string line;
                string[] items;

                // The file stores no record count. The number of characters restored is the line
                // count divided by three, so with 9 lines slots 0, 1 and 2 are filled. Slots
                // beyond that keep whatever they held before.
                int ObjectNumber = 0; //Object Selecter
                int PropertyNumber = 0;
                // Splitting an empty line gives one empty field, and parsing that field throws
                // FormatException. A blank line in the middle or at the end of a record therefore
                // aborts the load.
                while ((line = reader.ReadLine()) != null)
                {
                    // Fields are split only on '*' with no escaping, so a name or other text field
                    // containing '*' would shift every later index on its line.
                    items = line.Split('*');

                    if (PropertyNumber == 0)
                    {
                        //Load Basic Stats
                        GameObjects[ObjectNumber].Position.X = float.Parse(items[0]);
                        // float.Parse uses the current thread culture, so the decimal separator in
                        // the file has to match that culture.
                        GameObjects[ObjectNumber].Position.Y = float.Parse(items[1]);
                        GameObjects[ObjectNumber].PreviousPosition.X = float.Parse(items[2]);
                        GameObjects[ObjectNumber].PreviousPosition.Y = float.Parse(items[3]);
                        // Convert.ToBoolean accepts only the text forms of true and false,
                        // ignoring case. A value such as "1" throws FormatException.
                        GameObjects[ObjectNumber].Created = Convert.ToBoolean(items[4]);
                        GameObjects[ObjectNumber].Direction = Convert.ToInt32(items[5]);
                        GameObjects[ObjectNumber].HairStyle = Convert.ToInt32(items[6]);
                        GameObjects[ObjectNumber].CoreStyle = Convert.ToInt32(items[7]);
                        GameObjects[ObjectNumber].ArmorStyle = Convert.ToInt32(items[8]);
                        GameObjects[ObjectNumber].LegsStyle = Convert.ToInt32(items[9]);
                        GameObjects[ObjectNumber].ShoesStyle = Convert.ToInt32(items[10]);
                        GameObjects[ObjectNumber].Speed = float.Parse(items[11]);
                        GameObjects[ObjectNumber].XSpeed = float.Parse(items[12]);
                        GameObjects[ObjectNumber].YSpeed = float.Parse(items[13]);
                        GameObjects[ObjectNumber].XBounds = Convert.ToInt32(items[14]);
                        GameObjects[ObjectNumber].YBounds = Convert.ToInt32(items[15]);
                        GameObjects[ObjectNumber].VerticalSpeed = float.Parse(items[16]);
                        // Colour channels go through Convert.ToByte, so a value above 255 or below
                        // 0 throws OverflowException instead of being clamped.
                        GameObjects[ObjectNumber].HairColor.R = Convert.ToByte(items[17]);
                        GameObjects[ObjectNumber].HairColor.G = Convert.ToByte(items[18]);
                        GameObjects[ObjectNumber].HairColor.B = Convert.ToByte(items[19]);
                        GameObjects[ObjectNumber].ArmorColor.R = Convert.ToByte(items[20]);
                        GameObjects[ObjectNumber].ArmorColor.G = Convert.ToByte(items[21]);
                        GameObjects[ObjectNumber].ArmorColor.B = Convert.ToByte(items[22]);
                        GameObjects[ObjectNumber].ShoeColor.R = Convert.ToByte(items[23]);
                        GameObjects[ObjectNumber].ShoeColor.G = Convert.ToByte(items[24]);
                        GameObjects[ObjectNumber].ShoeColor.B = Convert.ToByte(items[25]);
                        GameObjects[ObjectNumber].LegColor.R = Convert.ToByte(items[26]);
                        GameObjects[ObjectNumber].LegColor.G = Convert.ToByte(items[27]);
                        GameObjects[ObjectNumber].LegColor.B = Convert.ToByte(items[28]);
                        // Text fields are stored as they appear between separators, so an empty
                        // field gives an empty name rather than null.
                        GameObjects[ObjectNumber].Name = Convert.ToString(items[29]);
                        GameObjects[ObjectNumber].Monster = Convert.ToBoolean(items[30]);
                        GameObjects[ObjectNumber].Money = Convert.ToInt32(items[31]);
                        GameObjects[ObjectNumber].Life = Convert.ToInt32(items[32]);
                        GameObjects[ObjectNumber].MaxLife = Convert.ToInt32(items[33]);
                        GameObjects[ObjectNumber].Teknika = Convert.ToInt32(items[34]);
                        GameObjects[ObjectNumber].MaxTeknika = Convert.ToInt32(items[35]);
                        GameObjects[ObjectNumber].Attack = Convert.ToInt32(items[36]);
                        GameObjects[ObjectNumber].WeaponName = Convert.ToString(items[37]);
                        GameObjects[ObjectNumber].Defense = Convert.ToInt32(items[38]);
                        GameObjects[ObjectNumber].DefenseName = Convert.ToString(items[39]);
                        GameObjects[ObjectNumber].Power = Convert.ToInt32(items[40]);
                        GameObjects[ObjectNumber].RechargeRate = Convert.ToInt32(items[41]);
                        GameObjects[ObjectNumber].AttackedTimer = float.Parse(items[42]);
                        GameObjects[ObjectNumber].Type = Convert.ToInt32(items[43]);
                        GameObjects[ObjectNumber].Experience = Convert.ToInt32(items[44]);
                        GameObjects[ObjectNumber].Level = Convert.ToInt32(items[45]);
                    }
                    else if (PropertyNumber == 1)
                    {
                        //Load Player Skills
                        for (int i = 0; i < 8; i++)
                        {
                            GameObjects[ObjectNumber].TeknikaSkills[i] = Convert.ToBoolean(items[i]);
                        }
                    }
                    else if (PropertyNumber == 2)
                    {
                        //Load Player Equipment
                        GameObjects[ObjectNumber].ArmedTeknika = Convert.ToInt32(items[0]);
                        GameObjects[ObjectNumber].Shielded = Convert.ToBoolean(items[1]);
                        GameObjects[ObjectNumber].Coal = Convert.ToInt32(items[2]);
                        GameObjects[ObjectNumber].Steel = Convert.ToInt32(items[3]);
                        GameObjects[ObjectNumber].PureGel = Convert.ToInt32(items[4]);
                        GameObjects[ObjectNumber].Morite = Convert.ToInt32(items[5]);
                        GameObjects[ObjectNumber].Terracite = Convert.ToInt32(items[6]);
                    }

                    // The record advances after the third line. For example, line index 4 gives
                    // ObjectNumber 1 and PropertyNumber 1, so it fills the skills of the second
                    // character. A file holding more records than GameObjects has slots throws
                    // IndexOutOfRangeException.
                    PropertyNumber += 1;
                    if (PropertyNumber == 3)
                    {
                        ObjectNumber += 1;
                        PropertyNumber = 0;
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            //Load Game Map Tiles
            GameMaps.Map1Layer1 = File.ReadAllBytes(SaveLocation + ".mt1");
            // File.ReadAllBytes replaces each array with a new one sized to the file, not to
            // MapWidth * MapHeight. A short or long tile file therefore changes the layer's length
            // for all later readers of GameMaps.
            GameMaps.Map1Layer2 = File.ReadAllBytes(SaveLocation + ".mt2");
            GameMaps.Map1Layer3 = File.ReadAllBytes(SaveLocation + ".mt3");
            // The extension numbers do not follow the field declaration order: .mt4 holds colours,
            // .mt5 holds airship references and .mt6 holds door states. Saving must use the same
            // mapping.
            GameMaps.Map1Layer2Colors = File.ReadAllBytes(SaveLocation + ".mt4");
            GameMaps.Map1Layer2AirshipReferences = File.ReadAllBytes(SaveLocation + ".mt5");
            GameMaps.Map1Layer2DoorStates = File.ReadAllBytes(SaveLocation + ".mt6");

            //Load Game Prefabs
            //Load Game Prefab File
            reader = new StreamReader(SaveLocation + ".mpf", System.Text.Encoding.UTF8);
            // Each building prefab uses five lines: four tile grids of 300 integers each (Layer1,
            // Layer2, Layer2Colors, Layer3), then one line with Cost and Power.
            try
            {
                string line;
                string[] items;

                // Ten lines restore Prefabs[0] and Prefabs[1]. A file that ends partway through a
                // record leaves the last slot partly overwritten and partly as it was.
                int ObjectNumber = 0; //Object Selecter
                int PropertyNumber = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    items = line.Split('*');
                    if (PropertyNumber == 0)
                    {
                        // Exactly the first 300 fields are read, so a grid line needs at least 300
                        // values. Each target layer array must have at least 300 entries.
                        for (int i = 0; i < 300; i++)
                        {
                            Prefabs[ObjectNumber].Layer1[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 1)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Prefabs[ObjectNumber].Layer2[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 2)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Prefabs[ObjectNumber].Layer2Colors[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 3)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Prefabs[ObjectNumber].Layer3[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 4)
                    {
                        // The last line of a prefab record needs only two fields: index 0 is the
                        // cost and index 1 is the power.
                        Prefabs[ObjectNumber].Cost = Convert.ToInt32(items[0]);
                        Prefabs[ObjectNumber].Power = Convert.ToInt32(items[1]);
                    }

                    PropertyNumber += 1;
                    // Five is the prefab record length. If this number and the branch count above
                    // get out of step, every later prefab is read from the wrong line.
                    if (PropertyNumber == 5)
                    {
                        ObjectNumber += 1;
                        PropertyNumber = 0;
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            //Load Airship Prefab File
            reader = new StreamReader(SaveLocation + ".apf", System.Text.Encoding.UTF8);
            // Airship prefab records are nine lines long: seven 300-integer grids, one 300-flag
            // TileActive line, and one line of 15 scalar fields.
            try
            {
                string line;
                string[] items;

                int ObjectNumber = 0; //Object Selecter
                int PropertyNumber = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    items = line.Split('*');
                    if (PropertyNumber == 0)
                    {
                        // Grid lines use the same 300-value layout as building prefabs, so a
                        // building and an airship layer with the same index refer to the same tile
                        // cell.
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[ObjectNumber].Layer1[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 1)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[ObjectNumber].Layer2[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 2)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[ObjectNumber].Layer2Colors[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 3)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[ObjectNumber].Layer3[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 4)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            // The three Life grids follow the three tile layers in the order
                            // Layer1, Layer2, Layer3, one value per cell.
                            AirshipPrefabs[ObjectNumber].Layer1Life[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 5)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[ObjectNumber].Layer2Life[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 6)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[ObjectNumber].Layer3Life[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 7)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            // TileActive is parsed with Convert.ToBoolean, so each of its 300
                            // fields must read true or false rather than a number.
                            AirshipPrefabs[ObjectNumber].TileActive[i] = Convert.ToBoolean(items[i]);
                        }
                    }
                    else if (PropertyNumber == 8)
                    {
                        // The scalar line is read by index. Fields 0 to 7 are integers and flags,
                        // fields 8 to 11 are floats for position and speed, field 12 is the active
                        // flag, and fields 13 and 14 are floats for the object position.
                        AirshipPrefabs[ObjectNumber].AirshipGunTimer = Convert.ToInt32(items[0]);
                        AirshipPrefabs[ObjectNumber].Cost = Convert.ToInt32(items[1]);
                        AirshipPrefabs[ObjectNumber].Power = Convert.ToInt32(items[2]);
                        AirshipPrefabs[ObjectNumber].Sub = Convert.ToBoolean(items[3]);
                        AirshipPrefabs[ObjectNumber].Wheeled = Convert.ToBoolean(items[4]);
                        AirshipPrefabs[ObjectNumber].Weight = Convert.ToInt32(items[5]);
                        AirshipPrefabs[ObjectNumber].Lift = Convert.ToInt32(items[6]);
                        AirshipPrefabs[ObjectNumber].Gas = Convert.ToInt32(items[7]);
                        AirshipPrefabs[ObjectNumber].X = float.Parse(items[8]);
                        AirshipPrefabs[ObjectNumber].Y = float.Parse(items[9]);
                        AirshipPrefabs[ObjectNumber].VerticalSpeed = float.Parse(items[10]);
                        AirshipPrefabs[ObjectNumber].HorizontalSpeed = float.Parse(items[11]);
                        AirshipPrefabs[ObjectNumber].Active = Convert.ToBoolean(items[12]);
                        AirshipPrefabs[ObjectNumber].XObjectPosition = float.Parse(items[13]);
                        AirshipPrefabs[ObjectNumber].YObjectPosition = float.Parse(items[14]);
                    }

                    PropertyNumber += 1;
                    // With nine lines per record, an 18-line file fills AirshipPrefabs[0] and [1].
                    // A 20-line file also changes the first two grids of AirshipPrefabs[2] and
                    // leaves the rest of that slot untouched.
                    if (PropertyNumber == 9)
                    {
                        ObjectNumber += 1;
                        PropertyNumber = 0;
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            //Load Airships
            //Load Game Airship File
            reader = new StreamReader(SaveLocation + ".maf", System.Text.Encoding.UTF8);
            // The live airship file repeats the airship prefab layout line for line, so one record
            // format serves both arrays. A change to either loader has to be mirrored in the other
            // and in the writer.
            try
            {
                string line;
                string[] items;

                int ObjectNumber = 0; //Object Selecter
                int PropertyNumber = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    items = line.Split('*');
                    if (PropertyNumber == 0)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            // Airships are read after the tile layers, so
                            // Map1Layer2AirshipReferences is already loaded when airship state
                            // arrives. Nothing here checks that the two agree.
                            Airships[ObjectNumber].Layer1[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 1)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].Layer2[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 2)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].Layer2Colors[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 3)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].Layer3[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 4)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].Layer1Life[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 5)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].Layer2Life[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 6)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].Layer3Life[i] = Convert.ToInt32(items[i]);
                        }
                    }
                    else if (PropertyNumber == 7)
                    {
                        for (int i = 0; i < 300; i++)
                        {
                            Airships[ObjectNumber].TileActive[i] = Convert.ToBoolean(items[i]);
                        }
                    }
                    else if (PropertyNumber == 8)
                    {
                        Airships[ObjectNumber].AirshipGunTimer = Convert.ToInt32(items[0]);
                        Airships[ObjectNumber].Cost = Convert.ToInt32(items[1]);
                        Airships[ObjectNumber].Power = Convert.ToInt32(items[2]);
                        Airships[ObjectNumber].Sub = Convert.ToBoolean(items[3]);
                        Airships[ObjectNumber].Wheeled = Convert.ToBoolean(items[4]);
                        Airships[ObjectNumber].Weight = Convert.ToInt32(items[5]);
                        Airships[ObjectNumber].Lift = Convert.ToInt32(items[6]);
                        Airships[ObjectNumber].Gas = Convert.ToInt32(items[7]);
                        Airships[ObjectNumber].X = float.Parse(items[8]);
                        Airships[ObjectNumber].Y = float.Parse(items[9]);
                        Airships[ObjectNumber].VerticalSpeed = float.Parse(items[10]);
                        Airships[ObjectNumber].HorizontalSpeed = float.Parse(items[11]);
                        Airships[ObjectNumber].Active = Convert.ToBoolean(items[12]);
                        Airships[ObjectNumber].XObjectPosition = float.Parse(items[13]);
                        Airships[ObjectNumber].YObjectPosition = float.Parse(items[14]);
                    }

                    PropertyNumber += 1;
                    // An airship record is complete after its ninth line, and then the next
                    // Airships slot is selected. Extra records beyond the array length throw
                    // IndexOutOfRangeException.
                    if (PropertyNumber == 9)
                    {
                        ObjectNumber += 1;
                        PropertyNumber = 0;
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }
            //Load Game Information
            reader = new StreamReader(SaveLocation + ".mgf", System.Text.Encoding.UTF8);
            try
            {
                string line;
                string[] items;
                // This loop has no record counter, and every line writes the same globals. The
                // last line in the file therefore wins, and an empty file leaves all world-state
                // values unchanged.
                while ((line = reader.ReadLine()) != null)
                {
                    items = line.Split('*');

                    // The world-state line needs 34 fields at indices 0 to 33. Fewer fields throw
                    // IndexOutOfRangeException after the earlier fields on the line have already
                    // been assigned.
                    PlayerObjectNumber = Convert.ToInt32(items[0]);
                    GameUnlockedHelmets = Convert.ToInt32(items[1]);
                    GameAirshipMode = Convert.ToBoolean(items[2]);
                    GameAirshipBoarded = Convert.ToInt32(items[3]);
                    GameRaining = Convert.ToBoolean(items[4]);
                    GameApocalypse = Convert.ToBoolean(items[5]);
                    GameRespawnTile = Convert.ToInt32(items[6]);
                    GameRespawnTimer = Convert.ToInt32(items[7]);
                    // BGFades receives exactly five values from fields 9 to 13, so the array must
                    // have at least five entries.
                    BGFadeLevel = float.Parse(items[8]);
                    BGFades[0] = float.Parse(items[9]);
                    BGFades[1] = float.Parse(items[10]);
                    BGFades[2] = float.Parse(items[11]);
                    BGFades[3] = float.Parse(items[12]);
                    BGFades[4] = float.Parse(items[13]);
                    // The current colours and the target colours are restored separately, so any
                    // blend between them continues from where the save left it. Only R, G and B
                    // are read, and alpha keeps its previous value.
                    GameBG.R = Convert.ToByte(items[14]);
                    GameBG.G = Convert.ToByte(items[15]);
                    GameBG.B = Convert.ToByte(items[16]);
                    GameBGTarget.R = Convert.ToByte(items[17]);
                    GameBGTarget.G = Convert.ToByte(items[18]);
                    GameBGTarget.B = Convert.ToByte(items[19]);
                    GameSeasonColor.R = Convert.ToByte(items[20]);
                    GameSeasonColor.G = Convert.ToByte(items[21]);
                    GameSeasonColor.B = Convert.ToByte(items[22]);
                    GameSeasonTargetColor.R = Convert.ToByte(items[23]);
                    GameSeasonTargetColor.G = Convert.ToByte(items[24]);
                    GameSeasonTargetColor.B = Convert.ToByte(items[25]);
                    GameSeason = Convert.ToInt32(items[26]);
                    GameInstructionMode = Convert.ToBoolean(items[27]);
                    CurrentGameInstruction = Convert.ToInt32(items[28]);
                    // GameQuestReference is parsed as a byte, so only values from 0 to 255 load.
                    // Anything else throws OverflowException.
                    GameQuestReference = Convert.ToByte(items[29]);
                    GameBuiltTiles = Convert.ToInt32(items[30]);
                    GameBuiltCitizens = Convert.ToInt32(items[31]);
                    // The time of day is a float and the direction is a flag. Both are fields 32
                    // and 33, the last fields read from the line.
                    GameNightAndDayTime = float.Parse(items[32]);
                    GameNightDirection = Convert.ToBoolean(items[33]);
                }

            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Holds one world's tile layers as flat byte arrays. Their initial size comes from
        /// MapWidth and MapHeight, which must be static or const because field initializers cannot
        /// read instance members.
        /// </summary>
        private class GameMap
        {
            /// <summary>
            /// Fifty background item slots are allocated here. LoadMapFile neither reads nor writes
            /// them.
            /// </summary>
            public BGItem[] BGItemTiles = new BGItem[50];
            //Maps
            public byte[] Map1Layer1 = new byte[MapWidth * MapHeight];
            /// <summary>
            /// Each layer starts with one byte per cell, so a cell's value is limited to 0 to 255.
            /// LoadMapFile replaces these arrays with ones sized to the saved files.
            /// </summary>
            public byte[] Map1Layer2 = new byte[MapWidth * MapHeight];
            public byte[] Map1Layer3 = new byte[MapWidth * MapHeight];
            public byte[] Map1Layer2Colors = new byte[MapWidth * MapHeight];
            public byte[] Map1Layer2DoorStates = new byte[MapWidth * MapHeight];
            public byte[] Map1Layer2AirshipReferences = new byte[MapWidth * MapHeight];
            /// <summary>
            /// LoadMapFile never assigns Name, so loading a world leaves the name at "NEW" or
            /// whatever it was set to earlier.
            /// </summary>
            public string Name = "NEW";

        }

        /// <summary>
        /// Integer camera coordinates that start at the origin.
        /// </summary>
        private class GameCameraClass
        {
            public int X = 0;
            public int Y = 0;
        }

        //Loads All Menu Map Data
        private void LoadMenuMapData()
        {
            // A single index file describes every world slot shown in the menu. It is opened
            // directly, so a missing file throws FileNotFoundException to the caller.
            string SavedMapDataLocation = Content.RootDirectory + "/SavedData/maps.inf";

            #region Load Map Menu Data

            //Load overall data first This data always exists
            StreamReader reader = new StreamReader(SavedMapDataLocation, System.Text.Encoding.UTF8);
            try
            {
                string line;
                string[] items;

                // Only the first two lines are used. Any later lines still advance ItemNumber but
                // match no branch and are ignored.
                int ItemNumber = 0;

                while ((line = reader.ReadLine()) != null)
                {
                    items = line.Split('*');

                    if (ItemNumber == 0)
                    {
                        //Load Overall Stats

                        for (int i = 0; i < NumOfMakeableWorlds; i++)
                        {
                            // Names are taken as they appear, so an empty field gives an empty
                            // name, and a name containing '*' would shift every later slot.
                            MapNames[i] = Convert.ToString(items[i]);
                        }
                    }
                    else if (ItemNumber == 1)
                    {
                        for (int i = 0; i < NumOfMakeableWorlds; i++)
                        {
                            MapCreated[i] = Convert.ToBoolean(items[i]);
                        }
                    }

                    // If the file has only one line, MapCreated keeps its previous values, and an
                    // empty file changes neither array.
                    ItemNumber += 1;
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Fills the character roster from a single file, using the same three-line record layout
        /// as the .mof file. The roster shown in the menu therefore has the same fields as a
        /// character in a world.
        /// </summary>
        private void LoadMenuCharacters()
        {
            // Unlike LoadMapFile, this path does not depend on a map number, so one roster file
            // serves every world slot.
            string SavedCharacterDataLocation = Content.RootDirectory + "/SavedData/characters.inf";

            #region Load Character Menu Data
            StreamReader reader = new StreamReader(SavedCharacterDataLocation, System.Text.Encoding.UTF8);
            try
            {
                string line;
                string[] items;

                // AllCharacters slots are filled in file order. Three lines make one character, so
                // six lines fill slots 0 and 1.
                int ObjectNumber = 0; //Object Selecter
                int PropertyNumber = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    items = line.Split('*');
                    if (PropertyNumber == 0)
                    {
                        //Load Basic Stats
                        AllCharacters[ObjectNumber].Position.X = float.Parse(items[0]);
                        AllCharacters[ObjectNumber].Position.Y = float.Parse(items[1]);
                        AllCharacters[ObjectNumber].PreviousPosition.X = float.Parse(items[2]);
                        AllCharacters[ObjectNumber].PreviousPosition.Y = float.Parse(items[3]);
                        AllCharacters[ObjectNumber].Created = Convert.ToBoolean(items[4]);
                        AllCharacters[ObjectNumber].Direction = Convert.ToInt32(items[5]);
                        AllCharacters[ObjectNumber].HairStyle = Convert.ToInt32(items[6]);
                        AllCharacters[ObjectNumber].CoreStyle = Convert.ToInt32(items[7]);
                        AllCharacters[ObjectNumber].ArmorStyle = Convert.ToInt32(items[8]);
                        AllCharacters[ObjectNumber].LegsStyle = Convert.ToInt32(items[9]);
                        AllCharacters[ObjectNumber].ShoesStyle = Convert.ToInt32(items[10]);
                        AllCharacters[ObjectNumber].Speed = float.Parse(items[11]);
                        AllCharacters[ObjectNumber].XSpeed = float.Parse(items[12]);
                        AllCharacters[ObjectNumber].YSpeed = float.Parse(items[13]);
                        AllCharacters[ObjectNumber].XBounds = Convert.ToInt32(items[14]);
                        AllCharacters[ObjectNumber].YBounds = Convert.ToInt32(items[15]);
                        AllCharacters[ObjectNumber].VerticalSpeed = float.Parse(items[16]);
                        AllCharacters[ObjectNumber].HairColor.R = Convert.ToByte(items[17]);
                        AllCharacters[ObjectNumber].HairColor.G = Convert.ToByte(items[18]);
                        AllCharacters[ObjectNumber].HairColor.B = Convert.ToByte(items[19]);
                        AllCharacters[ObjectNumber].ArmorColor.R = Convert.ToByte(items[20]);
                        AllCharacters[ObjectNumber].ArmorColor.G = Convert.ToByte(items[21]);
                        AllCharacters[ObjectNumber].ArmorColor.B = Convert.ToByte(items[22]);
                        AllCharacters[ObjectNumber].ShoeColor.R = Convert.ToByte(items[23]);
                        AllCharacters[ObjectNumber].ShoeColor.G = Convert.ToByte(items[24]);
                        AllCharacters[ObjectNumber].ShoeColor.B = Convert.ToByte(items[25]);
                        AllCharacters[ObjectNumber].LegColor.R = Convert.ToByte(items[26]);
                        AllCharacters[ObjectNumber].LegColor.G = Convert.ToByte(items[27]);
                        AllCharacters[ObjectNumber].LegColor.B = Convert.ToByte(items[28]);
                        AllCharacters[ObjectNumber].Name = Convert.ToString(items[29]);
                        AllCharacters[ObjectNumber].Monster = Convert.ToBoolean(items[30]);
                        AllCharacters[ObjectNumber].Money = Convert.ToInt32(items[31]);
                        AllCharacters[ObjectNumber].Life = Convert.ToInt32(items[32]);
                        AllCharacters[ObjectNumber].MaxLife = Convert.ToInt32(items[33]);
                        AllCharacters[ObjectNumber].Teknika = Convert.ToInt32(items[34]);
                        AllCharacters[ObjectNumber].MaxTeknika = Convert.ToInt32(items[35]);
                        AllCharacters[ObjectNumber].Attack = Convert.ToInt32(items[36]);
                        AllCharacters[ObjectNumber].WeaponName = Convert.ToString(items[37]);
                        AllCharacters[ObjectNumber].Defense = Convert.ToInt32(items[38]);
                        AllCharacters[ObjectNumber].DefenseName = Convert.ToString(items[39]);
                        AllCharacters[ObjectNumber].Power = Convert.ToInt32(items[40]);
                        AllCharacters[ObjectNumber].RechargeRate = Convert.ToInt32(items[41]);
                        AllCharacters[ObjectNumber].AttackedTimer = float.Parse(items[42]);
                        AllCharacters[ObjectNumber].Type = Convert.ToInt32(items[43]);
                        AllCharacters[ObjectNumber].Experience = Convert.ToInt32(items[44]);
                        AllCharacters[ObjectNumber].Level = Convert.ToInt32(items[45]);
                    }
                    else if (PropertyNumber == 1)
                    {
                        //Load Player Skills
                        for (int i = 0; i < 8; i++)
                        {
                            // Exactly eight skill flags are read. Fields beyond eight are ignored,
                            // and fewer throw IndexOutOfRangeException.
                            AllCharacters[ObjectNumber].TeknikaSkills[i] = Convert.ToBoolean(items[i]);
                        }
                    }
                    else if (PropertyNumber == 2)
                    {
                        //Load Player Equipment
                        AllCharacters[ObjectNumber].ArmedTeknika = Convert.ToInt32(items[0]);
                        // The same seven-field equipment line as in the .mof file: the armed
                        // index, the shield flag, then the five material counts.
                        AllCharacters[ObjectNumber].Shielded = Convert.ToBoolean(items[1]);
                        AllCharacters[ObjectNumber].Coal = Convert.ToInt32(items[2]);
                        AllCharacters[ObjectNumber].Steel = Convert.ToInt32(items[3]);
                        AllCharacters[ObjectNumber].PureGel = Convert.ToInt32(items[4]);
                        AllCharacters[ObjectNumber].Morite = Convert.ToInt32(items[5]);
                        AllCharacters[ObjectNumber].Terracite = Convert.ToInt32(items[6]);
                    }

                    // The roster advances every three lines. A file with more characters than
                    // AllCharacters has slots throws IndexOutOfRangeException once it passes the
                    // end.
                    PropertyNumber += 1;
                    if (PropertyNumber == 3)
                    {
                        ObjectNumber += 1;
                        PropertyNumber = 0;
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }
            #endregion
        }
    }

    /// <summary>
    /// Holds only a completion flag, which starts false.
    /// </summary>
    class AchievementMT
    {
        public bool Completed = false;
    }

    /// <summary>
    /// Pairs a text with an integer timer, starting empty and at zero.
    /// </summary>
    class ScreenNotice
    {
        public String Text = "";
        public int Timer = 0;
    }

    /// <summary>
    /// Describes one kind of tile. The defaults give an inactive, non-solid, uncoloured tile with
    /// zero cost, power, life and materials, and a weight of 3.
    /// </summary>
    class GameTile
    {
        public bool Active = false;

        public int ArtNumber = 0;

        public int Type = 0;

        public int Value = 0;

        public int Cost = 0;

        /// <summary>
        /// TileColor starts as white and ColorChanged starts false. These two fields are separate,
        /// so a colour can be set without the flag being raised.
        /// </summary>
        public Color TileColor = Color.White;
        public bool ColorChanged = false;

        public bool Animated = false;

        public int Power = 0;

        public int Life = 0;

        public int XOffset = 0;
        public int YOffset = 0;

        public bool Solid = false;

        /// <summary>
        /// Data starts as placeholder text instead of null, so code reading it always gets a
        /// string.
        /// </summary>
        public String Data = "No Available Data";

        public int PowerNeeded = 0;

        public bool Crop = false;

        public bool NeedsGround = false;

        public bool Door = false;

        public bool Chest = false;

        public int Weight = 3;

        /// <summary>
        /// The five material fields use the same names and order as the material counts in
        /// character equipment records.
        /// </summary>
        public int Coal = 0;
        public int Steel = 0;
        public int PureGel = 0;
        public int Morite = 0;
        public int Terracite = 0;
    }
}
