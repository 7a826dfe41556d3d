/*
 * Walks the game's start-up path by clicks and key presses: splash, main menu, character slots,
 * creation and naming, world creation and entry, plus the options screen. OpenCharacterSlots,
 * MakeCharacter and EnterNewWorld each call the one before. InterfaceTests reuses them, so their
 * window coordinates and frame counts fix the starting state of most tests. Two tests start a
 * second GameDriver on the first one's kept folder to check that what was saved is read back at
 * the next start.
 */
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MicroTale.Tests
{
    public class StartTests
    {
        /// <summary>
        /// From the splash to the main menu, then Begin Game and a fresh player slot. The press on
        /// Begin Game also lies on slot 4's box, which must stay closed.
        /// </summary>
        internal static void OpenCharacterSlots(GameDriver game)
        {
            // Past the splash, which ends between frames 498 and 500, then Begin Game at 700,165
            // leads to the slot list, mode 4.
            game.Frame(520);
            Assert.Equal(1, game.Get<int>("GameMode"));
            game.Click(700, 165);
            Assert.Equal(4, game.Get<int>("GameMode"));
            game.Frame(40);
        }

        /// <summary>Makes a character in slot 0 through the character screen and names it.</summary>
        internal static void MakeCharacter(GameDriver game, string name)
        {
            OpenCharacterSlots(game);
            // Slot 0 at 80,138 opens the creation screen, mode 5; 100,575 starts naming.
            game.Click(80, 138);
            Assert.Equal(5, game.Get<int>("GameMode"));
            game.Click(100, 575);
            Assert.True(game.Get<bool>("GlobalNaming"));
            // Keys values for letters equal their upper-case char codes, so 'h' becomes 'H', 72,
            // which is Keys.H.
            foreach (char letter in name)
                game.Press((Keys)char.ToUpper(letter));
            // Enter ends naming, and the game goes back to the slot list, mode 4.
            game.Press(Keys.Enter);
        }

        /// <summary>Picks the character in slot 0, then makes and enters a new world in slot 0.</summary>
        internal static void EnterNewWorld(GameDriver game)
        {
            MakeCharacter(game, "hero");
            game.Frame(40);
            // The same point first picks the character and shows the world slots, mode 6, then
            // picks world slot 0; W names it and Enter creates and enters it.
            game.Click(80, 138);
            Assert.Equal(6, game.Get<int>("GameMode"));
            game.Click(80, 138);
            game.Press(Keys.W);
            game.Press(Keys.Enter);
        }

        [Fact]
        public void SplashLeadsToMainMenu()
        {
            using var game = new GameDriver();
            Assert.Equal(0, game.Get<int>("GameMode"));
            // After 498 frames the mode is still 0, and two frames later it is 1.
            game.Frame(498);
            Assert.Equal(0, game.Get<int>("GameMode"));
            game.Frame(2);
            Assert.Equal(1, game.Get<int>("GameMode"));
        }

        [Fact]
        public void NamedCharacterIsSavedAndReadBack()
        {
            string folder;
            using (var game = new GameDriver())
            {
                MakeCharacter(game, "hero");
                Assert.Equal(4, game.Get<int>("GameMode"));
                folder = game.Folder;
                game.KeepFolder = true;
            }
            // Slot 0's record starts with four zero fields followed by True.
            Assert.StartsWith("0*0*0*0*True*", File.ReadAllText(Path.Combine(folder, "Content/SavedData/characters.inf")));
            // The new driver's first frame in its constructor is enough to have read the
            // characters back.
            using (var game = new GameDriver(folder))
            {
                var slot = game.Get<GamePlayer[]>("AllCharacters")[0];
                Assert.True(slot.Created);
                Assert.Equal("hero", slot.Name);
                Assert.Equal(1, slot.Type);
                Assert.False(game.Get<GamePlayer[]>("AllCharacters")[1].Created);
            }
        }

        [Fact]
        public void SlotUnderACreationButtonOpensAnUntouchedCharacter()
        {
            using var game = new GameDriver();
            OpenCharacterSlots(game);
            // Slot 4's box lies under the creation screen's Change Hair button.
            game.Click(700, 115);
            Assert.Equal(5, game.Get<int>("GameMode"));
            Assert.Equal(4, game.Get<int>("MenuCharacterToEdit"));
            // HairStyle 0 shows that the opening press did not also hit Change Hair.
            Assert.Equal(0, game.Get<GamePlayer[]>("AllCharacters")[4].HairStyle);
        }

        [Fact]
        public void NewWorldIsGeneratedSavedAndEntered()
        {
            using var game = new GameDriver();
            EnterNewWorld(game);
            Assert.Equal(20, game.Get<int>("GameMode"));
            Assert.True(game.Get<bool[]>("MapCreated")[0]);
            Assert.Equal("w", game.Get<string[]>("MapNames")[0]);
            string saved = Path.Combine(game.Folder, "Content/SavedData");
            // maps.inf starts with the name w and NEW, and a later line starts True*False*.
            Assert.StartsWith("w*NEW*", File.ReadAllText(Path.Combine(saved, "maps.inf")));
            Assert.Contains("\nTrue*False*", File.ReadAllText(Path.Combine(saved, "maps.inf")));
            // The extension is passed as the assert message, so a failure names the missing file.
            foreach (string part in new[] { ".mof", ".mt1", ".mt2", ".mt3", ".mt4", ".mt5", ".mt6", ".mpf", ".apf", ".maf", ".mgf" })
                Assert.True(File.Exists(Path.Combine(saved, "map0" + part)), part);
            var player = game.Get<GamePlayer[]>("GameObjects")[game.Get<int>("PlayerObjectNumber")];
            Assert.Equal("hero", player.Name);
            // The player spawns on generated ground below the open sky and stands on it.
            Assert.True(player.Position.Y >= 499 * 32);
            Assert.NotEqual(0, WorldMouseTests.Layer(game, "Map1Layer2")[WorldMouseTests.PlayerTile(game) + 3000]);
            // Main trees (blocks 12 to 16) grow where the tree marker stamp met the ground.
            Assert.Contains(WorldMouseTests.Layer(game, "Map1Layer2"), block => block >= 12 && block <= 16);
            float standing = player.Position.Y;
            // Ten idle frames leave Y unchanged, so the player neither falls nor sinks.
            game.Frame(10);
            Assert.Equal(standing, player.Position.Y);
            Assert.Equal(20, game.Get<int>("GameMode"));
        }

        [Fact]
        public void OptionsAreSavedAndReadAtTheNextStart()
        {
            string folder;
            using (var game = new GameDriver())
            {
                game.Frame(520);
                // 700,265 opens the options screen, mode 3; the next clicks lead to the values
                // read back below, and 100,575 returns to mode 1.
                game.Click(700, 265);
                Assert.Equal(3, game.Get<int>("GameMode"));
                game.Click(200, 315);
                game.Click(341, 156);
                game.Click(161, 246);
                game.Click(100, 575);
                Assert.Equal(1, game.Get<int>("GameMode"));
                folder = game.Folder;
                game.KeepFolder = true;
            }
            using (var game = new GameDriver(folder))
            {
                Assert.Equal(1024, game.Get<int>("ScreenWidth"));
                Assert.Equal(768, game.Get<int>("ScreenHeight"));
                // Volumes are compared to two decimal places.
                Assert.Equal(0.5f, game.Get<float>("BGMVolume"), 2);
                Assert.Equal(0.2f, game.Get<float>("SFXVolume"), 2);
                Assert.False(game.Get<bool>("FullScreen"));
            }
        }
    }
}
