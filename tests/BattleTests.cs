/*
 * Checks battle mode on foot in the running game. Tab enters battle mode, a left click targets and
 * shoots a monster, and right click uses the armed Teknika. While it is on, neither mining nor
 * building works. SpawnBeast fills a GameObjects slot directly with monster stats, so a test has a
 * known target at a known distance. Kills are waited out frame by frame under a cap, and the
 * reward checked is the beast's Money and Power added to the player plus one experience.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static MicroTale.Tests.InterfaceTests;
using static MicroTale.Tests.WorldMouseTests;

namespace MicroTale.Tests
{
    /// <summary>Battle mode on foot: targeting, shots, kills and Teknika.</summary>
    public class BattleTests
    {
        /// <summary>A Plain Beast as MasterAI spawns one, beside the player.</summary>
        static GamePlayer SpawnBeast(GameDriver game, int slot, float offsetX, int life)
        {
            // The slot index is chosen by the caller; the tests use 600, which the targeting test
            // reads back as GameEnemyTarget.
            var beast = game.Get<GamePlayer[]>("GameObjects")[slot];
            beast.Monster = true;
            beast.Money = 1000;
            beast.Power = 20;
            beast.Name = "Plain Beast";
            beast.MaxLife = life;
            beast.Life = life;
            beast.Speed = 1f;
            beast.RechargeRate = 200;
            beast.Type = 30;
            // offsetX pixels to the player's right on the same height; PreviousPosition matches it
            // so the beast starts with no step between the two.
            beast.Position = Player(game).Position + new Vector2(offsetX, 0);
            beast.PreviousPosition = beast.Position;
            // Created marks the slot live; the kill test waits for it to go false.
            beast.Created = true;
            return beast;
        }

        [Fact]
        public void ClickedMonsterIsTargetedShotAndPaysWhenKilled()
        {
            using var game = InNewWorld();
            var player = Player(game);
            int money = player.Money, power = player.Power;
            // 160 pixels, five 32-pixel tiles, to the right, with 2 life.
            var beast = SpawnBeast(game, 600, 160, 2);
            game.Press(Keys.Tab);
            Assert.True(game.Get<bool>("GameBattleMode"));
            Assert.Equal(3, game.Get<int>("CurrentCursor"));
            // OnScreen turns the beast's world pixels into window pixels for the click.
            var (x, y) = OnScreen(game, beast.Position.X, beast.Position.Y);
            game.Click(x, y);
            Assert.Equal(600, game.Get<int>("GameEnemyTarget"));
            // The click both sets the target and fires at least one active type-2 projectile.
            Assert.Contains(game.Get<Projectile[]>("Projectiles"), shot => shot.Active && shot.Type == 2);
            // The cap of 400 frames makes a miss end in a failed assert instead of an endless
            // loop.
            for (int frame = 0; frame < 400 && beast.Created; frame++)
                game.Frame();
            Assert.False(beast.Created);
            // After the kill the target goes back to -1.
            Assert.Equal(-1, game.Get<int>("GameEnemyTarget"));
            Assert.Equal(money + 1000, player.Money);
            Assert.Equal(power + 20, player.Power);
            Assert.Equal(1, player.Experience);
        }

        [Fact]
        public void BattleModeNeitherMinesNorBuildsAndRightClickUsesTeknika()
        {
            using var game = InNewWorld();
            var player = Player(game);
            // Level with the player and two columns right, a tile with the same first value as
            // InNewWorld's ground row, so there is something to mine.
            int tile = PlayerTile(game) + 2;
            SetTile(game, tile, 1, 0, 0);
            game.Press(Keys.Tab);
            // Forty frames of holding the mouse on it must leave it in place.
            Hold(game, tile, 40);
            Assert.Equal(1, Layer(game, "Map1Layer1")[tile]);
            game.Set("GameInventoryMode", true);
            game.Set("GameSelectedTileType", 3);
            player.Money = 100;
            // One row up, with type 3 selected in inventory mode and 100 money, nothing is built
            // and nothing is charged.
            ClickTile(game, tile - 3000);
            Assert.Equal(0, Layer(game, "Map1Layer2")[tile - 3000]);
            Assert.Equal(100, player.Money);

            // Fire Blast takes 7 TP and 10 life from every monster.
            var beast = SpawnBeast(game, 600, 640, 30);
            // Skill 1 is learned and armed so the right click casts it; Teknika falls from 15 to
            // 8, and the beast, 640 pixels away, still drops from 30 to 20.
            player.TeknikaSkills[1] = true;
            player.ArmedTeknika = 1;
            ClickTile(game, tile, right: true);
            Assert.Equal(15 - 7, player.Teknika);
            Assert.Equal(20, beast.Life);
            // The cast leaves inventory mode as it was.
            Assert.True(game.Get<bool>("GameInventoryMode"));
        }

        [Fact]
        public void ClarifysEmbersFallIntoTheMapFromItsTopEdge()
        {
            using var game = InNewWorld();
            var player = Player(game);
            // A ledge in row 4 of the sky, so the camera rests on the map's top edge.
            int tile = 3 * 3000 + PlayerTile(game) % 3000;
            SetTile(game, tile + 3000, 1, 0, 0);
            // Position is in pixels, column × 32 across and 3 × 32 down, one row above the ledge.
            player.Position = new Vector2(tile % 3000 * 32, 3 * 32);
            player.PreviousPosition = player.Position;
            // Five frames let the position take effect before casting.
            game.Frame(5);
            // Rain is on and skill 7 is learned and armed with 500 Teknika to spend.
            game.Set("GameRaining", true);
            player.TeknikaSkills[7] = true;
            player.ArmedTeknika = 7;
            player.MaxTeknika = player.Teknika = 500;
            game.Press(Keys.Tab);
            ClickTile(game, tile + 2, right: true);
            Assert.True(game.Get<bool>("GameApocalypse"));
            // Embers start above the map; one that has fallen into it is seen within 100 frames.
            bool fallenIn = false;
            for (int frame = 0; frame < 100; frame++)
            {
                game.Frame();
                // The |= keeps a true seen in any earlier frame.
                fallenIn |= System.Array.Exists(game.Get<Projectile[]>("Projectiles"), shot => shot.Active && shot.Type == 0 && shot.Y > 0);
            }
            Assert.True(fallenIn);
        }
    }
}
