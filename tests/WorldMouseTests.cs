/*
 * Drives a newly created world with simulated mouse input and checks how clicks and held buttons
 * change the map layers, the player and other game state. The helpers turn the player's pixel
 * position into a tile index on a map 3000 tiles wide. They also turn a tile index back into a
 * screen point through the camera, and read or write the game's map byte arrays by field name, so
 * each test can lay out tiles beside the player before pressing. The tests cover mining, building
 * with money and coal, talking to citizens, doors and chests.
 */
using System;
using System.Linq;
using Xunit;
using static MicroTale.Tests.InterfaceTests;

namespace MicroTale.Tests
{
    /// <summary>The player's mouse in a new world: mining, building, doors, chests and talking.</summary>
    public class WorldMouseTests
    {
        /// <summary>
        /// Tiles are 32 pixels square and each row is 3000 tiles, so a player at (640, 320) stands
        /// on tile 20 + 10 * 3000 = 30020.
        /// </summary>
        internal static int PlayerTile(GameDriver game) => (int)Player(game).Position.X / 32 + (int)Player(game).Position.Y / 32 * 3000;

        /// <summary>
        /// Looks up a map layer field by name on the game's map object through reflection.
        /// </summary>
        internal static byte[] Layer(GameDriver game, string name)
        {
            object maps = game.Get<object>("GameMaps");
            // Arrays are reference types, so writing into the returned array changes the game's
            // own map; SetTile and every layer assert depend on that.
            return (byte[])maps.GetType().GetField(name).GetValue(maps);
        }

        /// <summary>Where the centre of a 32 by 32 box at a world position is on the screen now.</summary>
        internal static (int X, int Y) OnScreen(GameDriver game, float worldX, float worldY)
        {
            object camera = game.Get<object>("GameCamera");
            int cameraX = (int)camera.GetType().GetField("X").GetValue(camera), cameraY = (int)camera.GetType().GetField("Y").GetValue(camera);
            // Subtracting the camera offset gives screen pixels, and adding 16 aims at the tile's
            // centre: world x 640 with camera x 320 clicks at screen x 336.
            return ((int)worldX - cameraX + 16, (int)worldY - cameraY + 16);
        }

        /// <summary>
        /// Turns a tile index back into its top-left world pixel: tile 30020 gives column 20 and
        /// row 10, so (640, 320).
        /// </summary>
        internal static (int X, int Y) OnScreen(GameDriver game, int tile) => OnScreen(game, tile % 3000 * 32, tile / 3000 * 32);

        /// <summary>
        /// All three layers are written, so no block or fronting left from the generated world can
        /// affect the test.
        /// </summary>
        internal static void SetTile(GameDriver game, int tile, byte backing, byte block, byte fronting)
        {
            Layer(game, "Map1Layer1")[tile] = backing;
            Layer(game, "Map1Layer2")[tile] = block;
            Layer(game, "Map1Layer3")[tile] = fronting;
        }

        /// <summary>
        /// Presses the left button, or the right one when asked, over the tile's centre and keeps
        /// it down for the given number of frames.
        /// </summary>
        internal static void Hold(GameDriver game, int tile, int frames, bool right = false)
        {
            var (x, y) = OnScreen(game, tile);
            game.Mouse(x, y, !right, right);
            game.Frame(frames);
            // The second Mouse call passes no button flags, and one more frame runs after it
            // before the helper returns.
            game.Mouse(x, y);
            game.Frame();
        }

        internal static void ClickTile(GameDriver game, int tile, bool right = false)
        {
            var (x, y) = OnScreen(game, tile);
            game.Click(x, y, right);
        }

        [Fact]
        public void MiningTakesTheTilesLifeThenPaysItsValueAndResources()
        {
            using var game = InNewWorld();
            // Two tiles right of the player, in the same row.
            int tile = PlayerTile(game) + 2;
            int money = Player(game).Money;
            SetTile(game, tile, 1, 0, 0);
            // A plain backing of type 1 survives 29 held frames, while the next 30 frames remove
            // it and pay 10.
            Hold(game, tile, 29);
            Assert.Equal(1, Layer(game, "Map1Layer1")[tile]);
            Hold(game, tile, 30);
            Assert.Equal(0, Layer(game, "Map1Layer1")[tile]);
            Assert.Equal(money + 10, Player(game).Money);

            // With block 12 over backing 1, mining takes the block and leaves the backing.
            SetTile(game, tile, 1, 12, 0);
            Hold(game, tile, 150);
            Assert.Equal(0, Layer(game, "Map1Layer2")[tile]);
            Assert.Equal(1, Layer(game, "Map1Layer1")[tile]);
            Assert.Equal(10, Player(game).Coal);
            // 10 from the first tile plus 300 from this block, along with 10 coal.
            Assert.Equal(money + 310, Player(game).Money);

            SetTile(game, tile, 0, 99, 0);
            Hold(game, tile, 60);
            Assert.Equal(99, Layer(game, "Map1Layer2")[tile]);
            // Nine tiles further right; the test expects nothing mined there and no change in
            // money.
            SetTile(game, tile + 9, 1, 0, 0);
            Hold(game, tile + 9, 60);
            Assert.Equal(1, Layer(game, "Map1Layer1")[tile + 9]);
            Assert.Equal(money + 310, Player(game).Money);
        }

        [Fact]
        public void BuildingTakesTheCostAndNeedsMoneyResourcesAndGround()
        {
            using var game = InNewWorld();
            int tile = PlayerTile(game) + 2, built = game.Get<int>("GameBuiltTiles");
            SetTile(game, tile, 0, 0, 0);
            ClickTile(game, tile, right: true);
            Assert.True(game.Get<bool>("GameInventoryMode"));
            game.Set("GameSelectedTileType", 3);
            game.Set("SelectedColorReference", 4);
            // Money has not been set yet, so this click builds nothing.
            ClickTile(game, tile);
            Assert.Equal(0, Layer(game, "Map1Layer2")[tile]);
            Player(game).Money = 25;
            // With 25 money the build goes through and costs 10, leaving 15.
            Hold(game, tile, 5);
            Assert.Equal(3, Layer(game, "Map1Layer2")[tile]);
            Assert.Equal(4, Layer(game, "Map1Layer2Colors")[tile]);
            Assert.Equal(15, Player(game).Money);
            Assert.Equal(built + 1, game.Get<int>("GameBuiltTiles"));
            // Clicking the player's own tile must not charge anything.
            ClickTile(game, PlayerTile(game));
            Assert.Equal(15, Player(game).Money);

            // A windmill is a backing that needs coal and a solid tile below.
            game.Set("GameSelectedTileLayer", 0);
            game.Set("GameSelectedTileType", 6);
            Player(game).Money = 5000;
            int mill = tile + 1;
            SetTile(game, mill, 0, 0, 0);
            // Adding 3000 gives the tile directly below the mill square.
            SetTile(game, mill + 3000, 0, 0, 0);
            Player(game).Coal = 20;
            ClickTile(game, mill);
            Assert.Equal(0, Layer(game, "Map1Layer1")[mill]);
            SetTile(game, mill + 3000, 1, 0, 0);
            Player(game).Coal = 19;
            ClickTile(game, mill);
            Assert.Equal(0, Layer(game, "Map1Layer1")[mill]);
            Player(game).Coal = 20;
            ClickTile(game, mill);
            Assert.Equal(6, Layer(game, "Map1Layer1")[mill]);
            Assert.Equal(0, Player(game).Coal);
            // The windmill costs 2000 money and all 20 coal: 5000 becomes 3000 and 20 coal becomes
            // 0.
            Assert.Equal(3000, Player(game).Money);

            // EMPTY clears the square for its cost.
            game.Set("GameSelectedTileType", 0);
            ClickTile(game, mill);
            Assert.Equal(0, Layer(game, "Map1Layer1")[mill]);
            // Clearing costs 10, so 3000 becomes 2990.
            Assert.Equal(2990, Player(game).Money);
        }

        [Fact]
        public void TalkingToTheWiseManStartsTheQuestAndADoctorHeals()
        {
            using var game = InNewWorld();
            var wiseMan = game.Get<GamePlayer[]>("GameObjects")[0];
            Assert.Equal(0, game.Get<byte>("GameQuestReference"));
            // Same tile formula as PlayerTile, applied to the wise man's position.
            ClickTile(game, (int)wiseMan.Position.X / 32 + (int)wiseMan.Position.Y / 32 * 3000, right: true);
            Assert.Equal(5, game.Get<int>("GameMenuNumber"));
            Assert.Equal("The Wise Man", game.Get<string>("GameCitizenName"));
            Assert.StartsWith("Welcome, friend. I am the Wise Man.", game.Get<string>("GameCitizenSpeak"));
            Assert.Equal(1, game.Get<byte>("GameQuestReference"));
            Assert.False(game.Get<bool>("GameInventoryMode"));
            // The expected result is that a left click at this screen point closes the talk menu.
            game.Click(726, 71);
            Assert.Equal(0, game.Get<int>("GameMenuNumber"));

            var doctor = game.Get<GamePlayer[]>("GameObjects")[500];
            doctor.Created = true;
            doctor.Type = 52;
            doctor.Teknika = 2;
            // 64 pixels is two tiles to the right, so the right click two lines below lands on the
            // doctor.
            doctor.Position = Player(game).Position + new Microsoft.Xna.Framework.Vector2(64, 0);
            Player(game).Life = 3;
            ClickTile(game, PlayerTile(game) + 2, right: true);
            Assert.Equal(Player(game).MaxLife, Player(game).Life);
            Assert.Contains("DOC", game.Get<string>("GameCitizenSpeak"));
        }

        [Fact]
        public void DoorsToggleAndChestsPayOutAndGo()
        {
            using var game = InNewWorld();
            int tile = PlayerTile(game) + 2;
            SetTile(game, tile, 0, 4, 0);
            ClickTile(game, tile, right: true);
            // Each right click on a block of type 4 flips its door state between 1 and 0.
            Assert.Equal(1, Layer(game, "Map1Layer2DoorStates")[tile]);
            ClickTile(game, tile, right: true);
            Assert.Equal(0, Layer(game, "Map1Layer2DoorStates")[tile]);
            Assert.False(game.Get<bool>("GameInventoryMode"));

            var notices = game.Get<ScreenNotice[]>("ScreenNotices");
            for (int i = 0; i < 40; i++)
            {
                SetTile(game, tile, 0, 5, 0);
                foreach (var notice in notices)
                    notice.Timer = 0;
                ClickTile(game, tile, right: true);
                Assert.Equal(0, Layer(game, "Map1Layer2")[tile]);
                Assert.Contains(notices, notice => notice.Timer > 0 && notice.Text.Length > 0);
            }
            // These checks look only at the combined rewards of all forty chest openings.
            Assert.True(Player(game).Money > 0);
            Assert.True(game.Get<int>("GameUnlockedHelmets") > 0);
            Assert.NotEqual("Bare Hands", Player(game).WeaponName);
            Assert.NotEqual("Plain Armor", Player(game).DefenseName);
            Assert.InRange(Player(game).Attack, Player(game).Level, 2 * Player(game).Level);
        }
    }
}
