/*
 * Drives the running game to check prefab placement and the whole airship cycle, starting each
 * test from InNewWorld's flattened ground. Each test changes state directly through Get, Set and
 * the live player, or through simulated clicks and key presses. It then reads the map layers, the
 * player and the airship arrays back. Shift toggles prefab build mode. The airship test depends on
 * the order editor, build, board, fly, refuel, park, because each step uses the ship and player
 * position the one before left.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using static MicroTale.Tests.InterfaceTests;
using static MicroTale.Tests.WorldMouseTests;

namespace MicroTale.Tests
{
    /// <summary>Prefab mode: placing prefabs, building, boarding, flying, refuelling and parking airships.</summary>
    public class AirshipTests
    {
        [Fact]
        public void PrefabIsPlacedAndCharged()
        {
            using var game = InNewWorld();
            // Prefab 0 is edited in place in the game's own array; cell 0 lands on tile and cell
            // 21 on tile + 3001, one row down and one column across.
            var prefab = game.Get<Prefab[]>("Prefabs")[0];
            prefab.Layer2[0] = 3;
            prefab.Layer2[21] = 3;
            prefab.Layer2Colors[21] = 6;
            // With cost 18, the first click at 17 money must place nothing, and the second at 100
            // leaves 100 - 18 = 82.
            prefab.Cost = 18;
            // Two rows above the player and two columns right, inside the cleared air; built holds
            // the count before, which rises by one per placed cell.
            int tile = PlayerTile(game) - 6000 + 2, built = game.Get<int>("GameBuiltTiles");
            SetTile(game, tile, 0, 0, 0);
            SetTile(game, tile + 3001, 0, 0, 0);
            game.Press(Keys.LeftShift);
            Assert.True(game.Get<bool>("GamePrefabBuildMode"));
            Player(game).Money = 17;
            ClickTile(game, tile);
            // One short of the cost, so the cell stays empty.
            Assert.Equal(0, Layer(game, "Map1Layer2")[tile]);
            Player(game).Money = 100;
            ClickTile(game, tile);
            Assert.Equal(3, Layer(game, "Map1Layer2")[tile]);
            Assert.Equal(3, Layer(game, "Map1Layer2")[tile + 3001]);
            Assert.Equal(6, Layer(game, "Map1Layer2Colors")[tile + 3001]);
            Assert.Equal(82, Player(game).Money);
            Assert.Equal(built + 2, game.Get<int>("GameBuiltTiles"));
        }

        [Fact]
        public void AirshipIsBuiltBoardedFlownRefuelledAndParked()
        {
            using var game = InNewWorld();
            // Two engines, a fuel tank and a wheel, drawn in the airship editor.
            game.Click(140, 36);
            game.Click(680, 27);
            foreach (var (type, cell) in new[] { (82, 0), (82, 1), (83, 2), (84, 3) })
            {
                game.Set("GameSelectedTileType", type);
                game.Click(96 + cell * 32, 76);
            }
            game.Click(140, 36);
            Player(game).Money = 30000;
            Player(game).Power = 1000;
            // Four rows above the player, within the six rows InNewWorld cleared; columns -2 to 11
            // are emptied again for the ship.
            int tile = PlayerTile(game) - 4 * 3000;
            for (int i = -2; i < 12; i++)
                SetTile(game, tile + i, 0, 0, 0);
            // Shift enters build mode, the click places the airship, and the second Shift leaves
            // build mode.
            game.Press(Keys.LeftShift);
            ClickTile(game, tile);
            game.Press(Keys.LeftShift);
            var ship = game.Get<Airship[]>("Airships")[0];
            Assert.True(ship.Active);
            Assert.Equal(new byte[] { 82, 82, 83, 84 }, Layer(game, "Map1Layer2")[tile..(tile + 4)]);
            // The wheel cell's reference is 0, matching the ship's slot in Airships.
            Assert.Equal(0, Layer(game, "Map1Layer2AirshipReferences")[tile + 3]);
            Assert.Equal(5000, ship.Gas);
            Assert.Equal(30000 - 19800, Player(game).Money);
            Assert.Equal(1000 - 980, Player(game).Power);
            // The placed ship must hold its own Layer2 array, not the editor prefab's.
            Assert.NotSame(game.Get<Airship[]>("AirshipPrefabs")[0].Layer2, ship.Layer2);

            // Right-clicking the wheel boards: it leaves the map, and the player is put at cell 3,
            // 3 × 32 = 96 pixels right of the ship's origin.
            ClickTile(game, tile + 3, right: true);
            Assert.True(game.Get<bool>("GameAirshipMode"));
            Assert.Equal(0, Layer(game, "Map1Layer2")[tile + 3]);
            Assert.Equal(ship.X + 96, Player(game).Position.X);
            Assert.Equal(ship.Y, Player(game).Position.Y);

            float startX = ship.X;
            game.Keys(Keys.D);
            // Twenty frames holding D move the ship; ten frames with no key bring HorizontalSpeed
            // back to 0.
            game.Frame(20);
            game.Keys();
            game.Frame(10);
            Assert.True(ship.X > startX);
            Assert.Equal(0, ship.HorizontalSpeed);
            Assert.Equal(ship.X + 96, Player(game).Position.X);

            ship.Gas = 10;
            // Three rows below the player, a tile whose second value is 7; the range up to 5000
            // leaves room for gas spent during the click's frames.
            int geyser = PlayerTile(game) + 3 * 3000;
            SetTile(game, geyser, 0, 7, 0);
            ClickTile(game, geyser, right: true);
            Assert.InRange(ship.Gas, 4990, 5000);

            // Shift in airship mode parks the ship back onto the map and puts the player on the
            // wheel.
            game.Press(Keys.LeftShift);
            Assert.False(game.Get<bool>("GameAirshipMode"));
            // Pixels over 32 give column and row: X 640, Y 320 gives 20 + 10 × 3000 = 30020.
            int parked = (int)ship.X / 32 + (int)ship.Y / 32 * 3000;
            Assert.Equal(84, Layer(game, "Map1Layer2")[parked + 3]);
            Assert.Equal(parked + 3, PlayerTile(game));
        }
    }
}
