using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The player's mouse in the world, read while no in-game menu is open. In battle mode it
        /// fights, aboard an airship it refuels, and in prefab mode it places prefabs and
        /// airships. Otherwise on foot the left button mines (held on a tile until its life runs
        /// out) or builds the tile chosen in the inventory, and the right button boards an
        /// airship at its wheel, talks to a citizen, opens a door or a chest, or else switches
        /// between mining and building. Tiles are reached within eight tiles of the player;
        /// citizens wherever they are seen.
        /// </summary>
        private void ProcessPlayerMouseInput()
        {
            bool RightClicked = CurrentMouseState.RightButton == ButtonState.Pressed && PreviousMouseState.RightButton == ButtonState.Released;
            GamePlayer Player = GameObjects[PlayerObjectNumber];
            Random RandomGenerator = new Random();

            // The mouse in world space is the camera plus the mouse; the tile under it is column
            // + row * 3000.
            int MouseWorldX = GameCamera.X + CurrentMouseState.X;
            int MouseWorldY = GameCamera.Y + CurrentMouseState.Y;
            if (TileFailsafe(MouseWorldX, MouseWorldY, 0, TileSize * MapWidth - 1))
                return;
            int MouseTile = MouseWorldX / TileSize + MouseWorldY / TileSize * MapWidth;
            bool InRange = Math.Abs(MouseWorldX - (Player.Position.X + TileSize / 2)) < TileSize * 8 && Math.Abs(MouseWorldY - (Player.Position.Y + TileSize / 2)) < TileSize * 8;

            // Mining progress belongs to the tile under a held button and starts again elsewhere.
            if (CurrentMouseState.LeftButton == ButtonState.Released || GameInventoryMode || !InRange)
                GameSelectedTileReference = -1;

            // Aboard, the left button fires the ship's guns (RunAirshipGuns) and a right click on
            // an oil geyser refuels the ship.
            if (GameAirshipMode)
            {
                if (RightClicked && GameTilesMain[GameMaps.Map1Layer2[MouseTile]].Type == 50)
                {
                    Airships[GameAirshipBoarded].Gas = GetAirshipFuelCapacity(Airships[GameAirshipBoarded]);
                    SoundEffects[7].Play(SFXVolume, 0, 0);
                }
                return;
            }

            // A right click on an airship's wheel boards it, in battle mode too. The ship leaves
            // the map and the player stays at the wheel while it flies.
            if (RightClicked && InRange && GameTilesMain[GameMaps.Map1Layer2[MouseTile]].Type == 3 && Airships[GameMaps.Map1Layer2AirshipReferences[MouseTile]].Active)
            {
                GameAirshipBoarded = GameMaps.Map1Layer2AirshipReferences[MouseTile];
                UnparkAirship(GameAirshipBoarded);
                Airships[GameAirshipBoarded].XObjectPosition = MouseTile % MapWidth * TileSize - Airships[GameAirshipBoarded].X;
                Airships[GameAirshipBoarded].YObjectPosition = MouseTile / MapWidth * TileSize - Airships[GameAirshipBoarded].Y;
                GameAirshipMode = true;
                SoundEffects[7].Play(SFXVolume, 0, 0);
                return;
            }

            // In battle mode the left button targets a monster and the right one uses the armed
            // Teknika; nothing is mined or built.
            if (GameBattleMode)
            {
                ProcessBattleMouseInput();
                ProcessTeknikaAttacks();
                return;
            }

            if (RightClicked)
            {
                for (int i = 0; i < NumOfGameObjects; i++)
                {
                    // Citizens are the created, non-monster objects of Type 50 and up.
                    if (GameObjects[i].Created && !GameObjects[i].Monster && GameObjects[i].Type >= 50 && MouseWorldX > GameObjects[i].Position.X && MouseWorldX < GameObjects[i].Position.X + GameObjects[i].XBounds && MouseWorldY > GameObjects[i].Position.Y && MouseWorldY < GameObjects[i].Position.Y + GameObjects[i].YBounds)
                    {
                        FindCitizenSpeak(i);
                        // Doctors heal and engineers restore Teknika, as their lines say.
                        if (GameObjects[i].Type == 52)
                            Player.Life = Player.MaxLife;
                        if (GameObjects[i].Type == 53)
                            Player.Teknika = Player.MaxTeknika;
                        GameMenuNumber = 5;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                        return;
                    }
                }
                if (InRange && GameTilesMain[GameMaps.Map1Layer2[MouseTile]].Door)
                {
                    // Read by drawing and collision: 0 is closed and solid, 1 is open.
                    GameMaps.Map1Layer2DoorStates[MouseTile] = (byte)(GameMaps.Map1Layer2DoorStates[MouseTile] == 0 ? 1 : 0);
                    SoundEffects[7].Play(SFXVolume, 0, 0);
                }
                else if (InRange && GameTilesMain[GameMaps.Map1Layer2[MouseTile]].Chest)
                {
                    OpenChest(MouseTile, RandomGenerator);
                }
                else
                {
                    GameInventoryMode = !GameInventoryMode;
                    SoundEffects[7].Play(SFXVolume, 0, 0);
                }
                return;
            }

            // In prefab mode a left click puts down the chosen prefab, or a new airship, with its
            // top-left cell on the tile under the mouse.
            if (GamePrefabBuildMode)
            {
                if (CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released)
                {
                    if (!GamePrefabEditMode)
                        PlacePrefab(MouseTile);
                    else
                        BuildAirship(MouseTile, RandomGenerator);
                }
                return;
            }

            if (CurrentMouseState.LeftButton == ButtonState.Pressed && InRange)
            {
                if (!GameInventoryMode)
                    MineTile(MouseTile);
                else
                    BuildTile(MouseTile);
            }
        }

        /// <summary>
        /// Takes life from the topmost tile under the mouse, fronting first, then the building
        /// block, then the backing, one point a frame. When it runs out the player gets the tile's
        /// value and the resources it holds. The quest block cannot be mined.
        /// </summary>
        private void MineTile(int TileNumber)
        {
            GameTile Tile;
            int Layer;
            if (GameTilesFronting[GameMaps.Map1Layer3[TileNumber]].Active)
            {
                Tile = GameTilesFronting[GameMaps.Map1Layer3[TileNumber]];
                Layer = 2;
            }
            else if (GameTilesMain[GameMaps.Map1Layer2[TileNumber]].Active)
            {
                if (GameMaps.Map1Layer2[TileNumber] == 99)
                    return;
                Tile = GameTilesMain[GameMaps.Map1Layer2[TileNumber]];
                Layer = 1;
            }
            else if (GameTiles[GameMaps.Map1Layer1[TileNumber]].Active)
            {
                Tile = GameTiles[GameMaps.Map1Layer1[TileNumber]];
                Layer = 0;
            }
            else
                return;

            if (GameSelectedTileReference != TileNumber)
            {
                GameSelectedTileReference = TileNumber;
                GameSelectedTileLife = Tile.Life;
            }
            GameSelectedTileLife--;
            if (GameSelectedTileLife > 0)
                return;

            GamePlayer Player = GameObjects[PlayerObjectNumber];
            Player.Money += Tile.Value;
            Player.Coal += Tile.Coal;
            Player.Steel += Tile.Steel;
            Player.PureGel += Tile.PureGel;
            Player.Morite += Tile.Morite;
            Player.Terracite += Tile.Terracite;
            DestroyTile(TileNumber, Layer);
            GameSelectedTileReference = -1;
            SoundEffects[1].Play(SFXVolume, 0, 0);
        }

        /// <summary>
        /// Puts the tile chosen in the inventory on an empty cell of its layer when the player has
        /// its cost, power and resources, which are taken. EMPTY instead clears all three layers
        /// of the square.
        /// </summary>
        private void BuildTile(int TileNumber)
        {
            GamePlayer Player = GameObjects[PlayerObjectNumber];
            GameTile Tile;
            byte[] Layer;
            if (GameSelectedTileLayer == 0)
            {
                Tile = GameTiles[GameSelectedTileType];
                Layer = GameMaps.Map1Layer1;
            }
            else if (GameSelectedTileLayer == 1)
            {
                Tile = GameTilesMain[GameSelectedTileType];
                Layer = GameMaps.Map1Layer2;
            }
            else
            {
                Tile = GameTilesFronting[GameSelectedTileType];
                Layer = GameMaps.Map1Layer3;
            }

            if (GameSelectedTileType == 0)
            {
                if ((GameMaps.Map1Layer1[TileNumber] == 0 && GameMaps.Map1Layer2[TileNumber] == 0 && GameMaps.Map1Layer3[TileNumber] == 0) || GameMaps.Map1Layer2[TileNumber] == 99 || Player.Money < Tile.Cost)
                    return;
                Player.Money -= Tile.Cost;
                DestroyTile(TileNumber, 0);
                DestroyTile(TileNumber, 1);
                DestroyTile(TileNumber, 2);
                SoundEffects[1].Play(SFXVolume, 0, 0);
                return;
            }

            // Only active tiles are built, and only on an empty cell, so a held button builds
            // each cell once.
            if (!Tile.Active || Layer[TileNumber] != 0)
                return;
            if (Player.Money < Tile.Cost || Player.Power < Tile.PowerNeeded || Player.Coal < Tile.Coal || Player.Steel < Tile.Steel || Player.PureGel < Tile.PureGel || Player.Morite < Tile.Morite || Player.Terracite < Tile.Terracite)
                return;
            // Crops, bushes and windmills stand on a solid tile.
            if (Tile.NeedsGround && (TileFailsafe(TileNumber + MapWidth, 22) || (!GameTiles[GameMaps.Map1Layer1[TileNumber + MapWidth]].Solid && !GameTilesMain[GameMaps.Map1Layer2[TileNumber + MapWidth]].Solid)))
                return;
            // A solid tile is not built into the player's own 32 by 32 box.
            if (Tile.Solid && (TileNumber % MapWidth + 1) * TileSize > Player.Position.X && (TileNumber % MapWidth) * TileSize < Player.Position.X + Player.XBounds && (TileNumber / MapWidth + 1) * TileSize > Player.Position.Y && (TileNumber / MapWidth) * TileSize < Player.Position.Y + Player.YBounds)
                return;
            // The Respawn Hourglass needs the player at full health.
            if (GameSelectedTileLayer == 1 && Tile.Type == 10 && Player.Life < Player.MaxLife)
                return;

            Player.Money -= Tile.Cost;
            Player.Power -= Tile.PowerNeeded;
            Player.Coal -= Tile.Coal;
            Player.Steel -= Tile.Steel;
            Player.PureGel -= Tile.PureGel;
            Player.Morite -= Tile.Morite;
            Player.Terracite -= Tile.Terracite;
            Layer[TileNumber] = (byte)GameSelectedTileType;
            if (GameSelectedTileLayer == 1)
            {
                // A new block starts closed, in the colour picked when it takes one.
                GameMaps.Map1Layer2DoorStates[TileNumber] = 0;
                if (Tile.ColorChanged)
                    GameMaps.Map1Layer2Colors[TileNumber] = (byte)SelectedColorReference;
                if (Tile.Type == 10)
                    GameRespawnTile = TileNumber;
            }
            GameBuiltTiles++;
            SoundEffects[0].Play(SFXVolume, 0, 0);
        }

        /// <summary>
        /// Stamps the selected prefab for its cost and power, cell by cell as ParkAirship stamps a
        /// ship: only active tiles are written. The quest block is left standing.
        /// </summary>
        private void PlacePrefab(int TileNumber)
        {
            GamePlayer Player = GameObjects[PlayerObjectNumber];
            Prefab Pref = Prefabs[GameSelectedPrefab];
            if (Player.Money < Pref.Cost || Player.Power < Pref.Power)
                return;
            Player.Money -= Pref.Cost;
            Player.Power -= Pref.Power;
            for (int TileCounter = 0; TileCounter < 300; TileCounter++)
            {
                int MapTileNumber = TileNumber + ((TileCounter % 20) + ((TileCounter / 20) * MapWidth));
                if (TileFailsafe(MapTileNumber, 22, 0, MapWidth * MapHeight - 1))
                    continue;
                if (GameTiles[Pref.Layer1[TileCounter]].Active)
                {
                    GameMaps.Map1Layer1[MapTileNumber] = (byte)Pref.Layer1[TileCounter];
                    GameBuiltTiles++;
                }
                if (GameTilesMain[Pref.Layer2[TileCounter]].Active && GameMaps.Map1Layer2[MapTileNumber] != 99)
                {
                    GameMaps.Map1Layer2[MapTileNumber] = (byte)Pref.Layer2[TileCounter];
                    GameMaps.Map1Layer2Colors[MapTileNumber] = (byte)Pref.Layer2Colors[TileCounter];
                    GameMaps.Map1Layer2DoorStates[MapTileNumber] = 0;
                    GameBuiltTiles++;
                }
                if (GameTilesFronting[Pref.Layer3[TileCounter]].Active)
                {
                    GameMaps.Map1Layer3[MapTileNumber] = (byte)Pref.Layer3[TileCounter];
                    GameBuiltTiles++;
                }
            }
            SoundEffects[0].Play(SFXVolume, 0, 0);
        }

        /// <summary>
        /// Builds a new airship from the selected airship prefab into the first free slot, for its
        /// cost and power: a copy of its cells, each marked active with its life from the tile
        /// table, full fuel tanks, parked on the map for the first time.
        /// </summary>
        private void BuildAirship(int TileNumber, Random RandomGenerator)
        {
            GamePlayer Player = GameObjects[PlayerObjectNumber];
            Airship Pref = AirshipPrefabs[GameSelectedAirship];
            if (Player.Money < Pref.Cost || Player.Power < Pref.Power)
                return;
            for (int Ship = 0; Ship < NumOfAirships; Ship++)
            {
                if (!Airships[Ship].Active)
                {
                    Airship NewShip = new Airship();
                    NewShip.Layer1 = (int[])Pref.Layer1.Clone();
                    NewShip.Layer2 = (int[])Pref.Layer2.Clone();
                    NewShip.Layer2Colors = (int[])Pref.Layer2Colors.Clone();
                    NewShip.Layer3 = (int[])Pref.Layer3.Clone();
                    for (int TileCounter = 0; TileCounter < 300; TileCounter++)
                    {
                        NewShip.TileActive[TileCounter] = NewShip.Layer1[TileCounter] != 0 || NewShip.Layer2[TileCounter] != 0 || NewShip.Layer3[TileCounter] != 0;
                        NewShip.Layer1Life[TileCounter] = GameTiles[NewShip.Layer1[TileCounter]].Life;
                        NewShip.Layer2Life[TileCounter] = GameTilesMain[NewShip.Layer2[TileCounter]].Life;
                        NewShip.Layer3Life[TileCounter] = GameTilesFronting[NewShip.Layer3[TileCounter]].Life;
                    }
                    NewShip.Cost = Pref.Cost;
                    NewShip.Power = Pref.Power;
                    NewShip.Weight = Pref.Weight;
                    NewShip.Lift = Pref.Lift;
                    NewShip.Gas = GetAirshipFuelCapacity(NewShip);
                    NewShip.Active = true;
                    Airships[Ship] = NewShip;
                    Player.Money -= Pref.Cost;
                    Player.Power -= Pref.Power;
                    ParkAirship(Ship, TileNumber, RandomGenerator, true);
                    SoundEffects[0].Play(SFXVolume, 0, 0);
                    return;
                }
            }
        }

        /// <summary>
        /// Each fuel tank (main tile Type 2) holds the 5000 gas that losing it costs the ship in
        /// DestroyAirshipTile.
        /// </summary>
        private int GetAirshipFuelCapacity(Airship Ship)
        {
            int Gas = 0;
            for (int TileCounter = 0; TileCounter < 300; TileCounter++)
            {
                if (GameTilesMain[Ship.Layer2[TileCounter]].Type == 2)
                    Gas += 5000;
            }
            return Gas;
        }

        /// <summary>
        /// A chest holds nothing, money, a new hair style, or a weapon or armour that grows with
        /// the player's level and is equipped at once. It is used up either way.
        /// </summary>
        private void OpenChest(int TileNumber, Random RandomGenerator)
        {
            GamePlayer Player = GameObjects[PlayerObjectNumber];
            string Found;
            int Goods = RandomGenerator.Next(0, 5);
            // HairArt holds the eleven first styles and ten more for helmets.
            if (Goods == 2 && GameUnlockedHelmets >= 10)
                Goods = 1;
            if (Goods == 1)
            {
                int Money = RandomGenerator.Next(1, 11) * 100 * Player.Level;
                Player.Money += Money;
                Found = "You found $" + Money + " in the chest!";
            }
            else if (Goods == 2)
            {
                GameUnlockedHelmets++;
                Found = "You found a new helmet style! Try it on in the weapons menu.";
            }
            else if (Goods == 3)
            {
                Player.WeaponName = WeaponNames1[RandomGenerator.Next(0, NameDataBaseSize)] + WeaponNames2[RandomGenerator.Next(0, NameDataBaseSize)];
                Player.Attack = Player.Level + RandomGenerator.Next(0, Player.Level + 1);
                Found = "You found the " + Player.WeaponName + " (" + Player.Attack + ")! It is now equipped.";
            }
            else if (Goods == 4)
            {
                Player.DefenseName = ArmorNames1[RandomGenerator.Next(0, NameDataBaseSize)] + ArmorNames2[RandomGenerator.Next(0, NameDataBaseSize)];
                Player.Defense = Player.Level + RandomGenerator.Next(0, Player.Level + 1);
                Found = "You found " + Player.DefenseName + " (" + Player.Defense + ")! It is now equipped.";
            }
            else
                Found = "The chest is empty.";

            for (int i = 0; i < 5; i++)
            {
                if (ScreenNotices[i].Timer == 0)
                {
                    ScreenNotices[i].Timer = 400;
                    ScreenNotices[i].Text = Found;
                    break;
                }
            }
            DestroyTile(TileNumber, 1);
            SoundEffects[7].Play(SFXVolume, 0, 0);
        }
    }
}
