/*
 * Writes a world and the menu lists to star-delimited text files and raw byte files under the
 * content root's SavedData folder, and puts a world's in-memory state back to its starting values.
 * SaveMap spreads one world over eleven files sharing a base name: game object records, six byte
 * layers, prefab and airship records, and one line of world-wide settings. SaveMenuMapData and
 * SaveMenuCharacters write the shared world list and character roster, with characters in the same
 * record layout as game objects. ResetMap replaces the entries of every collection SaveMap reads,
 * up to their NumOf counts, and resets each world-wide field it writes, so a save right after a
 * reset stores those defaults.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Saves the current world under a base name built from MapNumber. Files are written one
        /// after another and each is overwritten, so an exception partway through leaves the
        /// earlier files already replaced and the later ones as they were.
        /// </summary>
        private void SaveMap(int MapNumber)
        {
            // For MapNumber 3 the base is RootDirectory + "/SavedData/map3", giving map3.mof,
            // map3.mt1 and so on; the SavedData folder must already exist or StreamWriter throws
            // DirectoryNotFoundException.
            string Path = Content.RootDirectory + "/SavedData/map" + MapNumber;

            // Game object file: three lines per object, in GameObjects order, so the object's
            // index is its position in the file.
            using (StreamWriter OutputFile = new StreamWriter(Path + ".mof", false, Encoding.UTF8))
            {
                foreach (GamePlayer Object in GameObjects)
                {
                    // First line holds 46 fields, each followed by '*': positions, style and
                    // movement values, the hair, armor, shoe and leg colours as R, G, B bytes in
                    // that order, then name, stats and level; colour alpha is not stored.
                    OutputFile.WriteLine(Object.Position.X + "*" + Object.Position.Y + "*" +
                        Object.PreviousPosition.X + "*" + Object.PreviousPosition.Y + "*" +
                        Object.Created + "*" + Object.Direction + "*" + Object.HairStyle + "*" + Object.CoreStyle + "*" + Object.ArmorStyle +
                        "*" + Object.LegsStyle + "*" + Object.ShoesStyle + "*" + Object.Speed + "*" + Object.XSpeed + "*" + Object.YSpeed +
                        "*" + Object.XBounds + "*" + Object.YBounds + "*" + Object.VerticalSpeed + "*" + Object.HairColor.R + "*" +
                        Object.HairColor.G + "*" + Object.HairColor.B + "*" + Object.ArmorColor.R + "*" + Object.ArmorColor.G +
                        "*" + Object.ArmorColor.B + "*" + Object.ShoeColor.R + "*" + Object.ShoeColor.G + "*" + Object.ShoeColor.B +
                        "*" + Object.LegColor.R + "*" + Object.LegColor.G + "*" + Object.LegColor.B +
                        "*" + Object.Name + "*" + Object.Monster + "*" + Object.Money + "*" + Object.Life + "*" + Object.MaxLife + "*" +
                        Object.Teknika + "*" + Object.MaxTeknika + "*" + Object.Attack + "*" + Object.WeaponName + "*" +
                        Object.Defense + "*" + Object.DefenseName + "*" + Object.Power + "*" + Object.RechargeRate + "*" +
                        Object.AttackedTimer + "*" + Object.Type + "*" + Object.Experience + "*" + Object.Level +
                        "*");

                    // Second line: the eight TeknikaSkills entries, so TeknikaSkills must hold at
                    // least eight or this throws IndexOutOfRangeException.
                    for (int TeknikaCounter = 0; TeknikaCounter < 8; TeknikaCounter++)
                    {
                        OutputFile.Write(Object.TeknikaSkills[TeknikaCounter] + "*");
                    }

                    // Ends the skills line, since Write adds no line break of its own.
                    OutputFile.WriteLine("");

                    // Third line: seven fields, the armed skill, the shield state and five
                    // material counts.
                    OutputFile.WriteLine(Object.ArmedTeknika + "*" + Object.Shielded + "*" + Object.Coal + "*" +
                        Object.Steel + "*" + Object.PureGel + "*" + Object.Morite + "*" + Object.Terracite + "*");
                }
            }

            // Raw layer bytes go out unchanged; the same GameMaps arrays are written whatever
            // MapNumber is, only the file names change.
            File.WriteAllBytes(Path + ".mt1", GameMaps.Map1Layer1);
            File.WriteAllBytes(Path + ".mt2", GameMaps.Map1Layer2);
            File.WriteAllBytes(Path + ".mt3", GameMaps.Map1Layer3);
            // In the binary files Layer2Colors is fourth, after Layer3, whereas the text prefab
            // and airship records put Layer2Colors before Layer3.
            File.WriteAllBytes(Path + ".mt4", GameMaps.Map1Layer2Colors);
            File.WriteAllBytes(Path + ".mt5", GameMaps.Map1Layer2AirshipReferences);
            File.WriteAllBytes(Path + ".mt6", GameMaps.Map1Layer2DoorStates);

            // Prefab file: five lines per prefab, four array lines then one line of two scalars.
            using (StreamWriter OutputFile = new StreamWriter(Path + ".mpf", false, Encoding.UTF8))
            {
                foreach (Prefab Pref in Prefabs)
                {
                    // Each array line writes exactly 300 entries, so every prefab layer array must
                    // be at least that long; extra entries are not saved.
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Pref.Layer1[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Pref.Layer2[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Pref.Layer2Colors[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Pref.Layer3[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    // Closing line of a prefab record: Cost then Power.
                    OutputFile.WriteLine(Pref.Cost + "*" + Pref.Power + "*");
                }
            }

            // Airship prefab file: nine lines per ship, eight 300-entry array lines (four tile
            // layers, three life layers, TileActive) then one scalar line.
            using (StreamWriter OutputFile = new StreamWriter(Path + ".apf", false, Encoding.UTF8))
            {
                foreach (Airship Ship in AirshipPrefabs)
                {
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer1[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer2[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer2Colors[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer3[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    // Per-tile life values for the three layers follow the tile layers in the same
                    // order, Layer1 to Layer3.
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer1Life[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer2Life[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer3Life[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.TileActive[Counter] + "*");
                    }

                    OutputFile.WriteLine("");

                    // Fifteen scalar fields close the record, from AirshipGunTimer through the
                    // ship's position, speeds, Active flag and object position.
                    OutputFile.WriteLine(Ship.AirshipGunTimer + "*" + Ship.Cost + "*" + Ship.Power + "*" + Ship.Sub + "*" + Ship.Wheeled + "*" +
                        Ship.Weight + "*" + Ship.Lift + "*" + Ship.Gas + "*" + Ship.X + "*" + Ship.Y + "*" + Ship.VerticalSpeed + "*" +
                        Ship.HorizontalSpeed + "*" + Ship.Active + "*" + Ship.XObjectPosition + "*" + Ship.YObjectPosition + "*");
                }
            }

            // Live airships use the identical nine-line record as the prefabs above, so any reader
            // of one file format reads the other; a change to either writer must be made to both.
            using (StreamWriter OutputFile = new StreamWriter(Path + ".maf", false, Encoding.UTF8))
            {
                foreach (Airship Ship in Airships)
                {
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer1[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer2[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer2Colors[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer3[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer1Life[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer2Life[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.Layer3Life[Counter] + "*");
                    }

                    OutputFile.WriteLine("");
                    for (int Counter = 0; Counter < 300; Counter++)
                    {
                        OutputFile.Write(Ship.TileActive[Counter] + "*");
                    }

                    OutputFile.WriteLine("");

                    OutputFile.WriteLine(Ship.AirshipGunTimer + "*" + Ship.Cost + "*" + Ship.Power + "*" + Ship.Sub + "*" + Ship.Wheeled + "*" +
                        Ship.Weight + "*" + Ship.Lift + "*" + Ship.Gas + "*" + Ship.X + "*" + Ship.Y + "*" + Ship.VerticalSpeed + "*" +
                        Ship.HorizontalSpeed + "*" + Ship.Active + "*" + Ship.XObjectPosition + "*" + Ship.YObjectPosition + "*");
                }
            }

            // World settings file: a single line of 34 fields, starting with the player's object
            // index and ending with the day-night time and direction.
            using (StreamWriter OutputFile = new StreamWriter(Path + ".mgf", false, Encoding.UTF8))
            {
                // BGFades is written as exactly five entries and the four colours as R, G, B only,
                // in the order GameBG, GameBGTarget, GameSeasonColor, GameSeasonTargetColor.
                OutputFile.WriteLine(PlayerObjectNumber + "*" + GameUnlockedHelmets + "*" + GameAirshipMode + "*" + GameAirshipBoarded + "*" +
                    GameRaining + "*" + GameApocalypse + "*" + GameRespawnTile + "*" + GameRespawnTimer + "*" + BGFadeLevel + "*" +
                    BGFades[0] + "*" + BGFades[1] + "*" + BGFades[2] + "*" + BGFades[3] + "*" + BGFades[4] + "*" + GameBG.R + "*" +
                    GameBG.G + "*" + GameBG.B + "*" + GameBGTarget.R + "*" + GameBGTarget.G + "*" + GameBGTarget.B + "*" +
                    GameSeasonColor.R + "*" + GameSeasonColor.G + "*" + GameSeasonColor.B + "*" + GameSeasonTargetColor.R +
                    "*" + GameSeasonTargetColor.G + "*" + GameSeasonTargetColor.B + "*" + GameSeason + "*" +
                    GameInstructionMode + "*" + CurrentGameInstruction + "*" + GameQuestReference + "*" +
                    GameBuiltTiles + "*" + GameBuiltCitizens + "*" + GameNightAndDayTime + "*" + GameNightDirection + "*");
            }
        }

        /// <summary>
        /// Writes the world list shown in the menu to maps.inf, shared by all worlds rather than
        /// tied to a map number.
        /// </summary>
        private void SaveMenuMapData()
        {
            string Path = Content.RootDirectory + "/SavedData/maps";

            using (StreamWriter OutputFile = new StreamWriter(Path + ".inf", false, Encoding.UTF8))
            {
                // Line one holds NumOfMakeableWorlds names and line two the matching created
                // flags, so entry N on each line describes the same world; both arrays must have
                // at least that many entries.
                for (int Counter = 0; Counter < NumOfMakeableWorlds; Counter++)
                {
                    OutputFile.Write(MapNames[Counter] + "*");
                }

                OutputFile.WriteLine("");
                for (int Counter = 0; Counter < NumOfMakeableWorlds; Counter++)
                {
                    OutputFile.Write(MapCreated[Counter] + "*");
                }

                OutputFile.WriteLine("");
            }
        }

        /// <summary>
        /// Writes the whole character roster to characters.inf, replacing the previous file.
        /// </summary>
        private void SaveMenuCharacters()
        {
            string Path = Content.RootDirectory + "/SavedData/characters";

            using (StreamWriter OutputFile = new StreamWriter(Path + ".inf", false, Encoding.UTF8))
            {
                // Each character takes the same three lines as a game object in the .mof file: 46
                // fields, eight skills, then seven fields, in AllCharacters order.
                foreach (GamePlayer Character in AllCharacters)
                {
                    OutputFile.WriteLine(Character.Position.X + "*" + Character.Position.Y + "*" +
                        Character.PreviousPosition.X + "*" + Character.PreviousPosition.Y + "*" +
                        Character.Created + "*" + Character.Direction + "*" + Character.HairStyle + "*" + Character.CoreStyle + "*" +
                        Character.ArmorStyle + "*" + Character.LegsStyle + "*" + Character.ShoesStyle + "*" + Character.Speed + "*" +
                        Character.XSpeed + "*" + Character.YSpeed + "*" + Character.XBounds + "*" + Character.YBounds + "*" +
                        Character.VerticalSpeed + "*" + Character.HairColor.R + "*" + Character.HairColor.G + "*" + Character.HairColor.B +
                        "*" + Character.ArmorColor.R + "*" + Character.ArmorColor.G + "*" + Character.ArmorColor.B + "*" +
                        Character.ShoeColor.R + "*" + Character.ShoeColor.G + "*" + Character.ShoeColor.B + "*" + Character.LegColor.R +
                        "*" + Character.LegColor.G + "*" + Character.LegColor.B + "*" + Character.Name + "*" + Character.Monster + "*" +
                        Character.Money + "*" + Character.Life + "*" + Character.MaxLife + "*" + Character.Teknika + "*" +
                        Character.MaxTeknika + "*" + Character.Attack + "*" + Character.WeaponName + "*" + Character.Defense + "*" +
                        Character.DefenseName + "*" + Character.Power + "*" + Character.RechargeRate + "*" + Character.AttackedTimer +
                        "*" + Character.Type + "*" + Character.Experience + "*" + Character.Level + "*");

                    for (int TeknikaCounter = 0; TeknikaCounter < 8; TeknikaCounter++)
                    {
                        OutputFile.Write(Character.TeknikaSkills[TeknikaCounter] + "*");
                    }

                    OutputFile.WriteLine("");

                    OutputFile.WriteLine(Character.ArmedTeknika + "*" + Character.Shielded + "*" + Character.Coal + "*" +
                        Character.Steel + "*" + Character.PureGel + "*" + Character.Morite + "*" + Character.Terracite + "*");
                }
            }
        }

        /// <summary>
        /// Puts a world back to its starting state before a new map is built or loaded. These
        /// arrays also define how many records a later SaveMap writes, because SaveMap iterates
        /// the whole collections, blank entries included.
        /// </summary>
        private void ResetMap()
        {
            // Fresh GamePlayer instances replace the old ones rather than clearing them, so any
            // reference still held to an old object no longer affects the world.
            for (int Counter = 0; Counter < NumOfGameObjects; Counter++)
            {
                GameObjects[Counter] = new GamePlayer();
            }

            // A new GameMap replaces every layer array at once, which is what SaveMap's six byte
            // files are taken from.
            GameMaps = new GameMap();

            for (int Counter = 0; Counter < NumOfPrefabs; Counter++)
            {
                Prefabs[Counter] = new Prefab();
            }

            // Airship prefabs share the NumOfPrefabs bound with the block prefabs, while live
            // airships use NumOfAirships.
            for (int Counter = 0; Counter < NumOfPrefabs; Counter++)
            {
                AirshipPrefabs[Counter] = new Airship();
            }

            for (int Counter = 0; Counter < NumOfAirships; Counter++)
            {
                Airships[Counter] = new Airship();
            }

            // From here down every world-wide field written to the settings file is reset, so none
            // of them carries over from the previously loaded world.
            PlayerObjectNumber = 0;

            GameUnlockedHelmets = 0;

            GameAirshipMode = false;
            GameAirshipBoarded = 0;

            GameRaining = false;
            GameApocalypse = false;

            // A fresh world starts at daybreak, with the light growing.
            GameNightAndDayTime = 0;
            GameNightDirection = true;

            GameRespawnTile = 0;
            // The respawn values are reset together with the tile, so the timer does not run on
            // against a tile from the old world.
            GameRespawnTimer = -1;

            BGFadeLevel = 0;

            // Exactly five fades are cleared, matching the five saved by SaveMap.
            for (int Counter = 0; Counter < 5; Counter++)
            {
                BGFades[Counter] = 0;
            }

            // Background and its target start equal, as do the season colour and its target, so a
            // new world begins with those colours already settled.
            GameBG = Color.SkyBlue;
            GameBGTarget = Color.SkyBlue;

            GameSeasonColor = new Color(0, 200, 40);
            GameSeasonTargetColor = new Color(0, 200, 40);
            GameSeason = 0;

            GameInstructionMode = true;
            CurrentGameInstruction = 0;

            GameQuestReference = 0;

            GameBuiltTiles = 0;
            GameBuiltCitizens = 0;
        }
    }
}
