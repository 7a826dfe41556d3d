/*
 * Clicks fixed window pixels on an 800 by 600 world screen and reads Game1 fields back to check
 * the icons, menus and instruction box. InNewWorld and Player are shared helpers that the other
 * test classes import with using static. InNewWorld goes through StartTests.EnterNewWorld, then
 * flattens the ground around the player. The save test runs two drivers on one folder: the first
 * saves and exits with KeepFolder set, and the second loads the character and world back from it.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;

namespace MicroTale.Tests
{
    /// <summary>The world screen's icons, instruction box and in-game menus (800 by 600).</summary>
    public class InterfaceTests
    {
        /// <summary>
        /// A new world in which the ground around the player is made flat and open: 25 columns
        /// of air six rows high on a row of dirt, so no generated tile stands in a test's way.
        /// </summary>
        internal static GameDriver InNewWorld()
        {
            // A driver with a temporary folder of its own, seeded with the shipped save defaults.
            var game = new GameDriver();
            StartTests.EnterNewWorld(game);
            // Tile indices run 3000 to a row, so adding row × 3000 moves vertically: column -12,
            // row -6 is tile - 18012.
            int tile = WorldMouseTests.PlayerTile(game);
            for (int column = -12; column <= 12; column++)
            {
                // The player's row and the six above it are emptied; the row just below becomes
                // ground with first value 1.
                for (int row = -6; row <= 0; row++)
                    WorldMouseTests.SetTile(game, tile + column + row * 3000, 0, 0, 0);
                WorldMouseTests.SetTile(game, tile + column + 3000, 1, 0, 0);
            }
            // Thirty frames let the game take in the new ground before a test acts.
            game.Frame(30);
            return game;
        }

        /// <summary>
        /// The live entry at PlayerObjectNumber, so setting Money or Position on it changes the
        /// game directly.
        /// </summary>
        internal static GamePlayer Player(GameDriver game) => game.Get<GamePlayer[]>("GameObjects")[game.Get<int>("PlayerObjectNumber")];

        /// <summary>
        /// Slots are 40 pixels apart from x 266 on y 206: slot 3 is at 386.
        /// </summary>
        internal static void ClickTileSlot(GameDriver game, int slot) => game.Click(266 + slot * 40, 206);

        [Fact]
        public void InventoryChoosesBuildingAndATileThenCloses()
        {
            using var game = InNewWorld();
            Assert.Equal(1, game.Get<int>("CurrentCursor"));
            // The icon at 36,36 opens menu 1; 430,90 turns on inventory mode.
            game.Click(36, 36);
            Assert.Equal(1, game.Get<int>("GameMenuNumber"));
            game.Click(430, 90);
            Assert.True(game.Get<bool>("GameInventoryMode"));
            ClickTileSlot(game, 3);
            Assert.Equal(1, game.Get<int>("GameSelectedTileLayer"));
            Assert.Equal(3, game.Get<int>("GameSelectedTileType"));
            // Colour grid cells are 45 pixels apart from 75, plus 16 to reach a cell's middle;
            // this one selects colour 13.
            game.Click(75 + 45 + 16, 75 + 3 * 45 + 16);
            Assert.Equal(13, game.Get<int>("SelectedColorReference"));
            // Held down for one frame, the close button shuts the menu and sets GameMenuFailSafe;
            // the flag clears on the first frame after release.
            game.Mouse(726, 71, left: true);
            game.Frame();
            Assert.Equal(0, game.Get<int>("GameMenuNumber"));
            Assert.True(game.Get<bool>("GameMenuFailSafe"));
            Assert.Equal(2, game.Get<int>("CurrentCursor"));
            game.Mouse(726, 71);
            game.Frame();
            Assert.False(game.Get<bool>("GameMenuFailSafe"));
            game.Click(36, 36);
            // 300,90 in menu 1 turns inventory mode back off.
            game.Click(300, 90);
            Assert.False(game.Get<bool>("GameInventoryMode"));
            game.Click(36, 36);
            Assert.Equal(0, game.Get<int>("GameMenuNumber"));
        }

        [Fact]
        public void InventoryPagesByTenAndCyclesLayers()
        {
            using var game = InNewWorld();
            game.Click(36, 36);
            game.Click(430, 90);
            // Ten next-page clicks reach 90, so a page is ten types; one page back gives 80, and
            // slot 5 gives 85.
            for (int i = 0; i < 10; i++)
                game.Click(570, 250);
            Assert.Equal(90, game.Get<int>("GameSelectedTileType"));
            game.Click(280, 250);
            ClickTileSlot(game, 5);
            Assert.Equal(85, game.Get<int>("GameSelectedTileType"));
            // Building blocks, frontings, backings, building blocks; a type past the new layer's
            // end starts again at 0.
            game.Click(300, 130);
            Assert.Equal(2, game.Get<int>("GameSelectedTileLayer"));
            Assert.Equal(0, game.Get<int>("GameSelectedTileType"));
            // On this layer a next-page click leaves the type at 0.
            game.Click(570, 250);
            Assert.Equal(0, game.Get<int>("GameSelectedTileType"));
            game.Click(300, 130);
            Assert.Equal(0, game.Get<int>("GameSelectedTileLayer"));
            for (int i = 0; i < 4; i++)
                game.Click(570, 250);
            ClickTileSlot(game, 9);
            Assert.Equal(39, game.Get<int>("GameSelectedTileType"));
            // Unlike the switch to layer 2, which reset the type to 0, returning to building
            // blocks keeps 39.
            game.Click(300, 130);
            Assert.Equal(1, game.Get<int>("GameSelectedTileLayer"));
            Assert.Equal(39, game.Get<int>("GameSelectedTileType"));
            for (int i = 0; i < 5; i++)
                game.Click(280, 250);
            Assert.Equal(9, game.Get<int>("GameSelectedTileType"));
        }

        [Fact]
        public void SaveAndExitKeepsTheWorldAndWhatThePlayerGained()
        {
            string folder;
            Vector2 standing;
            using (var game = InNewWorld())
            {
                // Known money, coal and position are set before saving, for comparison after the
                // reload.
                Player(game).Money = 1234;
                Player(game).Coal = 7;
                standing = Player(game).Position;
                game.Click(36, 36);
                // Save and Exit at 640,510 returns to the main menu, mode 1.
                game.Click(640, 510);
                Assert.Equal(1, game.Get<int>("GameMode"));
                folder = game.Folder;
                // KeepFolder stops Dispose from deleting the folder the second driver reads.
                game.KeepFolder = true;
            }
            // characters.inf holds star-separated fields, with the name, a False and the money
            // side by side.
            Assert.Contains("*hero*False*1234*", File.ReadAllText(Path.Combine(folder, "Content/SavedData/characters.inf")));
            using (var game = new GameDriver(folder))
            {
                // As in EnterNewWorld, one click at 80,138 picks the character and a second picks
                // world slot 0.
                StartTests.OpenCharacterSlots(game);
                game.Click(80, 138);
                game.Click(80, 138);
                game.Frame(2);
                Assert.Equal(20, game.Get<int>("GameMode"));
                Assert.Equal(1234, Player(game).Money);
                Assert.Equal(7, Player(game).Coal);
                // Position is compared exactly, to the pixel.
                Assert.Equal(standing, Player(game).Position);
            }
        }

        [Fact]
        public void WeaponsMenuChangesThePlayersLooks()
        {
            using var game = InNewWorld();
            // 88,36 opens menu 3; 610,110 steps the hair style to 2. From 18 it wraps to 0 with no
            // helmets unlocked, and with GameUnlockedHelmets at 1 it goes on to 20.
            game.Click(88, 36);
            Assert.Equal(3, game.Get<int>("GameMenuNumber"));
            game.Click(610, 110);
            Assert.Equal(2, Player(game).HairStyle);
            Player(game).HairStyle = 18;
            game.Click(610, 110);
            Assert.Equal(0, Player(game).HairStyle);
            game.Set("GameUnlockedHelmets", 1);
            Player(game).HairStyle = 18;
            game.Click(610, 110);
            Assert.Equal(20, Player(game).HairStyle);
            game.Click(610, 150);
            Assert.Equal(6, Player(game).CoreStyle);
            // 610,230 selects part 2, so the colour cell paints ArmorColor with ColorArray[13] and
            // leaves HairColor alone.
            game.Click(610, 230);
            Assert.Equal(2, game.Get<int>("MenuSelectedCharacterPart"));
            game.Click(75 + 45 + 16, 75 + 3 * 45 + 16);
            Assert.Equal(game.Get<Color[]>("ColorArray")[13], Player(game).ArmorColor);
            Assert.NotEqual(game.Get<Color[]>("ColorArray")[13], Player(game).HairColor);
            game.Click(726, 71);
            Assert.Equal(0, game.Get<int>("GameMenuNumber"));
        }

        [Fact]
        public void EditorGridSetsPrefabAndAirshipCellsAndTotals()
        {
            using var game = InNewWorld();
            // Type and colour are chosen before 140,36 opens the editor as menu 4; grid cells are
            // 32 pixels apart from 96,76.
            game.Set("GameSelectedTileType", 3);
            game.Set("SelectedColorReference", 5);
            game.Click(140, 36);
            Assert.Equal(4, game.Get<int>("GameMenuNumber"));
            var prefab = game.Get<Prefab[]>("Prefabs")[0];
            game.Click(96, 76);
            Assert.Equal(3, prefab.Layer2[0]);
            Assert.Equal(5, prefab.Layer2Colors[0]);
            game.Click(96 + 32, 76);
            // The cost is a running total: two type-3 cells make 18, and clearing one with a right
            // click takes 9 back off.
            Assert.Equal(18, prefab.Cost);
            game.Click(96, 76, right: true);
            Assert.Equal(0, prefab.Layer2[0]);
            Assert.Equal(9, prefab.Cost);
            // 720,577 selects prefab 1, and two clicks at 100,577 end at 0, so the second one does
            // not go below 0.
            game.Click(720, 577);
            Assert.Equal(1, game.Get<int>("GameSelectedPrefab"));
            game.Click(100, 577);
            game.Click(100, 577);
            Assert.Equal(0, game.Get<int>("GameSelectedPrefab"));

            game.Click(680, 27);
            Assert.True(game.Get<bool>("GamePrefabEditMode"));
            game.Set("GameSelectedTileType", 82);
            // One row down, 32 pixels, is cell 20; a single engine gives lift 12, weight 3, cost
            // 4500 and power 250, while prefab 0's cell 20 stays empty.
            game.Click(96, 108);
            var ship = game.Get<Airship[]>("AirshipPrefabs")[0];
            Assert.Equal(82, ship.Layer2[20]);
            Assert.Equal(12, ship.Lift);
            Assert.Equal(3, ship.Weight);
            Assert.Equal(4500, ship.Cost);
            Assert.Equal(250, ship.Power);
            Assert.Equal(0, prefab.Layer2[20]);
            // Closing and reopening keeps the editor on airships.
            game.Click(140, 36);
            Assert.Equal(0, game.Get<int>("GameMenuNumber"));
            // The press on the M icon that opens the editor is not also a click on its tabs.
            game.Click(140, 36);
            Assert.Equal(4, game.Get<int>("GameMenuNumber"));
            Assert.True(game.Get<bool>("GamePrefabEditMode"));
        }

        [Fact]
        public void InstructionBoxStepsWithinItsPagesAndHides()
        {
            using var game = InNewWorld();
            // Back at 440,585 stays at 0 on the first page, next at 760,585 twice gives 2, and
            // back again gives 1; from 49, next does not move.
            game.Click(440, 585);
            Assert.Equal(0, game.Get<int>("CurrentGameInstruction"));
            game.Click(760, 585);
            game.Click(760, 585);
            Assert.Equal(2, game.Get<int>("CurrentGameInstruction"));
            game.Click(440, 585);
            Assert.Equal(1, game.Get<int>("CurrentGameInstruction"));
            game.Set("CurrentGameInstruction", 49);
            game.Click(760, 585);
            Assert.Equal(49, game.Get<int>("CurrentGameInstruction"));
            // 192,36 hides the box; steps are then ignored until a second click shows it again.
            game.Click(192, 36);
            Assert.False(game.Get<bool>("GameInstructionMode"));
            game.Click(760, 585);
            Assert.Equal(49, game.Get<int>("CurrentGameInstruction"));
            game.Click(192, 36);
            Assert.True(game.Get<bool>("GameInstructionMode"));
        }
    }
}
