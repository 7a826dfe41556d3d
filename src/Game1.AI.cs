/*
 * Spawns, moves and removes the game's monsters and moves nearby citizens, all through the shared
 * GameObjects array. FindSpawnSettings turns the player's tile row into a spawn band stored in
 * GameAISpawnSetting, and MasterAI reads whatever band was last stored. MasterAI rolls for a
 * spawn, fills the first free object slot near the player with that band's stats, and then clears
 * monsters that are far from the player. LocalAI advances one object per call. Type 30 walks with
 * gravity, jumps and deals contact damage, while Type 31 flies and fires into the Projectiles
 * pool. CitizenAI applies gravity, collision, animation and random facing flips to one object near
 * the player.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs one spawn roll and then one despawn sweep per call. A monster is placed only if the
        /// roll succeeds, the candidate tile is in range and open on both map layers, and a free
        /// slot exists. If any of these fails, the call skips spawning, but the sweep at the end
        /// still runs every time.
        /// </summary>
        void MasterAI()
        {
            // A new Random is built on each call and also passed to PlaceParticle below. The spawn
            // roll, tile choice, stat variation and particle scatter all draw from this one
            // generator.
            Random randNum = new Random();
            bool SpawnMonster = false;
            // The odds per call are out of 1000: band 1 is 5 (0.5%), band 2 is 9, band 3 is 15,
            // band 4 is 23 and band 5 is 45 (4.5%). Band 0, or any value other than 1 to 5, never
            // spawns.
            if (GameAISpawnSetting == 1)
            {
                // Band 1 only spawns while GameQuestReference is 7 or less; past that, the band
                // produces nothing.
                if (GameQuestReference <= 7)
                {
                    if (randNum.Next(0, 1000) < 5)
                    {
                        SpawnMonster = true;
                    }
                }
            }
            else if (GameAISpawnSetting == 2)
            {
                // Band 2 only rolls while slot 101 is created and has MaxLife 8000. Slot 101 is
                // also treated specially by the despawn sweep below.
                if (GameObjects[101].Created == true && GameObjects[101].MaxLife == 8000)
                {
                    if (randNum.Next(0, 1000) < 9)
                    {
                        SpawnMonster = true;
                    }
                }
            }
            else if (GameAISpawnSetting == 3)
            {
                if (randNum.Next(0, 1000) < 15)
                {
                    SpawnMonster = true;
                }
            }
            else if (GameAISpawnSetting == 4)
            {
                if (randNum.Next(0, 1000) < 23)
                {
                    SpawnMonster = true;
                }
            }
            else if (GameAISpawnSetting == 5)
            {
                if (randNum.Next(0, 1000) < 45)
                {
                    SpawnMonster = true;
                }
            }
            if (SpawnMonster == true)
            {
                int FinalPosition = 0;
                // The player's tile column and row are each shifted by a random amount from -5 up
                // to the screen size in tiles plus 4, since Next excludes its upper bound. The
                // result is flattened as column + row * MapWidth. For example, with the player at
                // column 100 and a screen 20 tiles wide, the column lands between 95 and 124.
                FinalPosition = (int)(GameObjects[PlayerObjectNumber].Position.X / TileSize) + randNum.Next(-5, (ScreenWidth / TileSize) + 5) + (((int)(GameObjects[PlayerObjectNumber].Position.Y / TileSize) + randNum.Next(-5, (ScreenHeight / TileSize) + 5)) * MapWidth);
                // The map arrays are only read for an index that TileFailsafe accepts within 0 to
                // MapWidth*MapHeight-1. An out-of-range candidate just skips this spawn.
                if (TileFailsafe(FinalPosition, 22, 0, MapWidth * MapHeight - 1) == false)
                {
                    // The tile must be non-solid on both layers. A blocked tile means no spawn
                    // this call, with no retry on another tile.
                    if (GameTiles[GameMaps.Map1Layer1[FinalPosition]].Solid == false && GameTilesMain[GameMaps.Map1Layer2[FinalPosition]].Solid == false)
                    {
                        // The first slot with Created false is filled. Fields not assigned below,
                        // such as Direction, VerticalSpeed, XSpeed or AnimationTimer, keep
                        // whatever that slot held before.
                        for (int X = 0; X < NumOfGameObjects; X++)
                        {
                            if (GameObjects[X].Created == false)
                            {
                                // MonsterType is 0 to 99. Only bands 1 and 2 use it: band 1 splits
                                // 50/50, and band 2 splits 35/35/30 between Purple Beast,
                                // Terrified Slime and Flying Abomination.
                                int MonsterType = randNum.Next(0, 100);
                                if (GameAISpawnSetting == 1)
                                {
                                    // Monsters with Type 30 take the walking
                                    // branch in LocalAI.
                                    if (MonsterType < 50)
                                    {
                                        // Each branch writes a full stat block with Life equal to
                                        // MaxLife. RechargeTimer 0 lets the monster hit or shoot
                                        // on its very first chance.
                                        GameObjects[X].Monster = true;
                                        GameObjects[X].Money = 1000;
                                        GameObjects[X].Power = 20;
                                        GameObjects[X].Name = "Plain Beast";
                                        GameObjects[X].MaxLife = 5;
                                        GameObjects[X].Life = 5;
                                        GameObjects[X].ArmorColor = Color.LightCyan;
                                        GameObjects[X].Attack = 1;
                                        GameObjects[X].Defense = 1;
                                        // Speed is 1.00 plus 0 to 0.09 in steps of 0.01, so
                                        // walkers of the same kind differ slightly in pace.
                                        GameObjects[X].Speed = 1f + randNum.Next(0, 10) / 100f;
                                        GameObjects[X].RechargeRate = 200;
                                        GameObjects[X].RechargeTimer = 0;
                                        // The tile index is unpacked back to pixels. For example,
                                        // index 1,800,010 gives column 10 and row 600, each
                                        // multiplied by TileSize.
                                        GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                        GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                        GameObjects[X].Created = true;
                                        GameObjects[X].HairStyle = 50;
                                        GameObjects[X].CoreStyle = 0;
                                        GameObjects[X].Type = 30;
                                        GameObjects[X].XBounds = TileSize;
                                        GameObjects[X].YBounds = TileSize;
                                    }
                                    else
                                    {
                                        GameObjects[X].Monster = true;
                                        GameObjects[X].Money = 1000;
                                        GameObjects[X].Power = 20;
                                        GameObjects[X].Name = "Miserable Slime";
                                        GameObjects[X].MaxLife = 10;
                                        GameObjects[X].Life = 10;
                                        GameObjects[X].ArmorColor = Color.LightGreen;
                                        GameObjects[X].Attack = 4;
                                        GameObjects[X].Defense = 1;
                                        // Slimes start at about half a beast's speed, 0.50 to
                                        // 0.59.
                                        GameObjects[X].Speed = 0.5f + randNum.Next(0, 10) / 100f;
                                        GameObjects[X].RechargeRate = 200;
                                        GameObjects[X].RechargeTimer = 0;
                                        GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                        GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                        GameObjects[X].Created = true;
                                        GameObjects[X].HairStyle = 50;
                                        GameObjects[X].CoreStyle = 1;
                                        GameObjects[X].Type = 30;
                                        GameObjects[X].XBounds = TileSize;
                                        GameObjects[X].YBounds = TileSize;
                                    }
                                }
                                else if (GameAISpawnSetting == 2)
                                {
                                    if (MonsterType < 35)
                                    {
                                        GameObjects[X].Monster = true;
                                        GameObjects[X].Money = 1000;
                                        GameObjects[X].Power = 30;
                                        GameObjects[X].Name = "Purple Beast";
                                        GameObjects[X].MaxLife = 40;
                                        GameObjects[X].Life = 40;
                                        GameObjects[X].ArmorColor = Color.Purple;
                                        GameObjects[X].Attack = 20;
                                        GameObjects[X].Defense = 1;
                                        GameObjects[X].Speed = 1f + randNum.Next(0, 10) / 100f;
                                        GameObjects[X].RechargeRate = 200;
                                        GameObjects[X].RechargeTimer = 0;
                                        GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                        GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                        GameObjects[X].Created = true;
                                        GameObjects[X].HairStyle = 50;
                                        GameObjects[X].CoreStyle = 0;
                                        GameObjects[X].Type = 30;
                                        GameObjects[X].XBounds = TileSize;
                                        GameObjects[X].YBounds = TileSize;
                                    }
                                    else if (MonsterType < 70)
                                    {
                                        GameObjects[X].Monster = true;
                                        GameObjects[X].Money = 1000;
                                        GameObjects[X].Power = 30;
                                        GameObjects[X].Name = "Terrified Slime";
                                        GameObjects[X].MaxLife = 60;
                                        GameObjects[X].Life = 60;
                                        GameObjects[X].ArmorColor = Color.SkyBlue;
                                        GameObjects[X].Attack = 14;
                                        GameObjects[X].Defense = 1;
                                        GameObjects[X].Speed = 1f + randNum.Next(0, 10) / 100f;
                                        GameObjects[X].RechargeRate = 200;
                                        GameObjects[X].RechargeTimer = 0;
                                        GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                        GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                        GameObjects[X].Created = true;
                                        GameObjects[X].HairStyle = 50;
                                        GameObjects[X].CoreStyle = 1;
                                        GameObjects[X].Type = 30;
                                        GameObjects[X].XBounds = TileSize;
                                        GameObjects[X].YBounds = TileSize;
                                    }
                                    else if (MonsterType < 100)
                                    {
                                        GameObjects[X].Monster = true;
                                        GameObjects[X].Money = 1000;
                                        GameObjects[X].Power = 30;
                                        GameObjects[X].Name = "Flying Abomination";
                                        GameObjects[X].MaxLife = 15;
                                        GameObjects[X].Life = 15;
                                        GameObjects[X].ArmorColor = Color.White;
                                        GameObjects[X].Attack = 14;
                                        GameObjects[X].Defense = 1;
                                        // The flier's fixed Speed of 2 is the cap LocalAI puts on
                                        // its XSpeed and YSpeed. Its RechargeRate of 150 makes it
                                        // fire more often than walkers, which use 200.
                                        GameObjects[X].Speed = 2f;
                                        GameObjects[X].RechargeRate = 150;
                                        GameObjects[X].RechargeTimer = 0;
                                        GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                        GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                        GameObjects[X].Created = true;
                                        GameObjects[X].HairStyle = 50;
                                        GameObjects[X].LegsStyle = 3;
                                        GameObjects[X].CoreStyle = 2;
                                        // Type 31 with ShoesStyle 0 sends this object into
                                        // LocalAI's flying branch. ShoesStyle is set here because
                                        // a reused slot may still hold another value, such as the
                                        // 1 the sweep gives slot 101.
                                        GameObjects[X].Type = 31;
                                        // The one-tile box is halved by LocalAI to find the
                                        // shooter's centre when it fires.
                                        GameObjects[X].XBounds = TileSize;
                                        GameObjects[X].YBounds = TileSize;
                                        GameObjects[X].ShoesStyle = 0;
                                    }
                                }
                                else if (GameAISpawnSetting == 3)
                                {
                                    // Bands 3 to 5 each spawn a single kind. Money, Power and
                                    // Attack rise band by band, while MaxLife is 100 in band 3 and
                                    // 180 in bands 4 and 5.
                                    GameObjects[X].Monster = true;
                                    GameObjects[X].Money = 1500;
                                    GameObjects[X].Power = 50;
                                    GameObjects[X].Name = "Swamp Beast";
                                    GameObjects[X].MaxLife = 100;
                                    GameObjects[X].Life = 100;
                                    GameObjects[X].ArmorColor = Color.DeepPink;
                                    GameObjects[X].Attack = 50;
                                    GameObjects[X].Defense = 1;
                                    GameObjects[X].Speed = 1f + randNum.Next(0, 10) / 100f;
                                    GameObjects[X].RechargeRate = 200;
                                    GameObjects[X].RechargeTimer = 0;
                                    GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                    GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                    GameObjects[X].Created = true;
                                    GameObjects[X].HairStyle = 50;
                                    GameObjects[X].CoreStyle = 0;
                                    GameObjects[X].Type = 30;
                                    GameObjects[X].XBounds = TileSize;
                                    GameObjects[X].YBounds = TileSize;
                                }
                                else if (GameAISpawnSetting == 4)
                                {
                                    GameObjects[X].Monster = true;
                                    GameObjects[X].Money = 2500;
                                    GameObjects[X].Power = 100;
                                    GameObjects[X].Name = "Sand Beast";
                                    GameObjects[X].MaxLife = 180;
                                    GameObjects[X].Life = 180;
                                    GameObjects[X].ArmorColor = Color.SandyBrown;
                                    GameObjects[X].Attack = 85;
                                    GameObjects[X].Defense = 1;
                                    GameObjects[X].Speed = 1f + randNum.Next(0, 10) / 100f;
                                    GameObjects[X].RechargeRate = 200;
                                    GameObjects[X].RechargeTimer = 0;
                                    GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                    GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                    GameObjects[X].Created = true;
                                    GameObjects[X].HairStyle = 50;
                                    GameObjects[X].CoreStyle = 0;
                                    GameObjects[X].Type = 30;
                                    GameObjects[X].XBounds = TileSize;
                                    GameObjects[X].YBounds = TileSize;
                                }
                                else if (GameAISpawnSetting == 5)
                                {
                                    GameObjects[X].Monster = true;
                                    GameObjects[X].Money = 3500;
                                    GameObjects[X].Power = 160;
                                    GameObjects[X].Name = "Sea Beast";
                                    GameObjects[X].MaxLife = 180;
                                    GameObjects[X].Life = 180;
                                    GameObjects[X].ArmorColor = Color.Red;
                                    GameObjects[X].Attack = 125;
                                    GameObjects[X].Defense = 1;
                                    GameObjects[X].Speed = 1f + randNum.Next(0, 10) / 100f;
                                    GameObjects[X].RechargeRate = 200;
                                    GameObjects[X].RechargeTimer = 0;
                                    GameObjects[X].Position.X = FinalPosition % MapWidth * TileSize;
                                    GameObjects[X].Position.Y = FinalPosition / MapWidth * TileSize;
                                    GameObjects[X].Created = true;
                                    GameObjects[X].HairStyle = 50;
                                    GameObjects[X].CoreStyle = 0;
                                    GameObjects[X].Type = 30;
                                    GameObjects[X].XBounds = TileSize;
                                    GameObjects[X].YBounds = TileSize;
                                }
                                // The 75 particles land at random pixel points inside the spawn
                                // tile, whatever the band.
                                for (int P = 0; P < 75; P++)
                                {
                                    PlaceParticle(new Vector2(0, 0), new Vector2(((FinalPosition % MapWidth) * TileSize) + randNum.Next(0, TileSize), ((FinalPosition / MapWidth) * TileSize) + randNum.Next(0, TileSize)), 50, 2, 0.4f, randNum, Color.LightGray);
                                }
                                // Without this break, every free slot would be filled with the
                                // same monster on the same tile.
                                break;
                            }
                        }
                    }
                }
            }
            // Each created monster must stay inside a box 1300 pixels left and right and 1000
            // pixels up and down from the player's position. Unload starts true and is set false
            // when any edge test fails, and for ordinary slots it is copied into Created. A
            // monster outside the box is therefore removed.
            for (int G = 0; G < NumOfGameObjects; G++)
            {
                bool Unload = true;
                if (GameObjects[G].Created == true && GameObjects[G].Monster == true)
                {
                    // The tests use strict comparisons, so an object exactly 1300 or 1000 pixels
                    // away still counts as inside.
                    if (GameObjects[G].Position.X < (GameObjects[PlayerObjectNumber].Position.X - 1300f))
                    {
                        Unload = false;
                    }
                    else if (GameObjects[G].Position.X > (GameObjects[PlayerObjectNumber].Position.X + 1300f))
                    {
                        Unload = false;
                    }
                    else if (GameObjects[G].Position.Y < (GameObjects[PlayerObjectNumber].Position.Y - 1000f))
                    {
                        Unload = false;
                    }
                    else if (GameObjects[G].Position.Y > (GameObjects[PlayerObjectNumber].Position.Y + 1000f))
                    {
                        Unload = false;
                    }
                    // Slot 101 is never removed here. Instead its ShoesStyle becomes 1 while it is
                    // outside the box and 0 inside. LocalAI's flying branch requires ShoesStyle 0,
                    // so a Type 31 object in slot 101 stops moving and firing while far away.
                    if (G != 101)
                    {
                        GameObjects[G].Created = Unload;
                    }
                    else
                    {
                        if (Unload == false)
                        {
                            GameObjects[G].ShoesStyle = 1;
                        }
                        else
                        {
                            GameObjects[G].ShoesStyle = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the player's row in tiles, Y divided by TileSize, and the first threshold the row
        /// falls under sets the band. For example, a player 1200 tiles down gets band 2. A row at
        /// or past MapHeight matches no test and leaves the previous band in place.
        /// </summary>
        void FindSpawnSettings()
        {
            if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 530f)
            {
                GameAISpawnSetting = 0;
            }
            else if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 1000f)
            {
                GameAISpawnSetting = 1;
            }
            else if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 1500f)
            {
                GameAISpawnSetting = 2;
            }
            else if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 2000f)
            {
                GameAISpawnSetting = 3;
            }
            else if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 2500f)
            {
                GameAISpawnSetting = 4;
            }
            else if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < MapHeight)
            {
                GameAISpawnSetting = 5;
            }
        }
        /// <summary>
        /// Advances one object by one step. Type 30 walks toward the player, jumps at walls or when
        /// the player is well above it, and deals contact damage. Type 31 with ShoesStyle 0 flies
        /// toward the player and shoots. Any other combination changes nothing and leaves Walked
        /// false, so its animation also holds still.
        /// </summary>
        void LocalAI(int AIReference)
        {
            bool Walked = false;
            // This is the flat tile index, column + row * MapWidth, of the object's top-left
            // position. The wall checks below look at the tiles beside it.
            int AIReferencePosition = (int)(GameObjects[AIReference].Position.X / TileSize) + (((int)GameObjects[AIReference].Position.Y / TileSize) * MapWidth);
            if (GameObjects[AIReference].Type == 30)
            {
                // Negative VerticalSpeed is the jump, so a larger Y is lower. This test fires when
                // the monster is more than 64 pixels below the player and tries to jump whether or
                // not there is a wall.
                if (GameObjects[AIReference].Position.Y > GameObjects[PlayerObjectNumber].Position.Y + 64f)
                {
                    // CheckJumpStatus gates both jump sites. Both set the same -4.5 launch speed,
                    // so triggering both in one call still gives one jump.
                    if (CheckJumpStatus(GameObjects[AIReference]))
                    {
                        GameObjects[AIReference].VerticalSpeed = -4.5f;
                    }
                }
                bool Jump = false;
                int TilePosition = 0;
                // Direction 0 faces left and any other value faces right, matching how the
                // movement below sets it. The wall check uses the facing from the previous call,
                // because Direction is only updated afterwards.
                if (GameObjects[AIReference].Direction == 0)
                {
                    TilePosition = AIReferencePosition - 1;
                    if (TileFailsafe(TilePosition, 22, 0, MapWidth * MapHeight - 1) == false)
                    {
                        // A tile beside the monster that is solid on either layer counts as a
                        // wall. A jump is wanted if the tile 6000 indices back or the tile one row
                        // up, minus MapWidth, is open on both layers.
                        if (GameTiles[GameMaps.Map1Layer1[TilePosition]].Solid == true || GameTilesMain[GameMaps.Map1Layer2[TilePosition]].Solid == true)
                        {
                            TilePosition = AIReferencePosition - 1 - 6000;
                            if (TileFailsafe(TilePosition, 22, 0, MapWidth * MapHeight - 1) == false)
                            {
                                if (GameTiles[GameMaps.Map1Layer1[TilePosition]].Solid == false && GameTilesMain[GameMaps.Map1Layer2[TilePosition]].Solid == false)
                                {
                                    Jump = true;
                                }
                            }
                            TilePosition = AIReferencePosition - 1 - MapWidth;
                            if (TileFailsafe(TilePosition, 22, 0, MapWidth * MapHeight - 1) == false)
                            {
                                if (GameTiles[GameMaps.Map1Layer1[TilePosition]].Solid == false && GameTilesMain[GameMaps.Map1Layer2[TilePosition]].Solid == false)
                                {
                                    Jump = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The same checks are mirrored to the tile on the right.
                    TilePosition = AIReferencePosition + 1;
                    if (TileFailsafe(TilePosition, 22, 0, MapWidth * MapHeight - 1) == false)
                    {
                        if (GameTiles[GameMaps.Map1Layer1[TilePosition]].Solid == true || GameTilesMain[GameMaps.Map1Layer2[TilePosition]].Solid == true)
                        {
                            TilePosition = AIReferencePosition + 1 - 6000;
                            if (TileFailsafe(TilePosition, 22, 0, MapWidth * MapHeight - 1) == false)
                            {
                                if (GameTiles[GameMaps.Map1Layer1[TilePosition]].Solid == false && GameTilesMain[GameMaps.Map1Layer2[TilePosition]].Solid == false)
                                {
                                    Jump = true;
                                }
                            }
                            TilePosition = AIReferencePosition + 1 - MapWidth;
                            if (TileFailsafe(TilePosition, 22, 0, MapWidth * MapHeight - 1) == false)
                            {
                                if (GameTiles[GameMaps.Map1Layer1[TilePosition]].Solid == false && GameTilesMain[GameMaps.Map1Layer2[TilePosition]].Solid == false)
                                {
                                    Jump = true;
                                }
                            }
                        }
                    }
                }
                // Jump only records that the wall can be cleared; the jump itself still waits on
                // CheckJumpStatus.
                if (Jump == true)
                {
                    if (CheckJumpStatus(GameObjects[AIReference]))
                    {
                        GameObjects[AIReference].VerticalSpeed = -4.5f;
                    }
                }
                // Movement has a dead zone of 50 pixels either side of the
                // player. Inside it the monster stands still, keeps its facing and does not
                // animate.
                if (GameObjects[AIReference].Position.X < GameObjects[PlayerObjectNumber].Position.X - 50)
                {
                    // Horizontal motion is applied before RunGravity and CheckObjectCollision, so
                    // both of them see the moved position.
                    GameObjects[AIReference].Direction = 1;
                    GameObjects[AIReference].Position.X += GameObjects[AIReference].Speed;
                    Walked = true;
                }
                else if (GameObjects[AIReference].Position.X > GameObjects[PlayerObjectNumber].Position.X + 50)
                {
                    GameObjects[AIReference].Direction = 0;
                    GameObjects[AIReference].Position.X -= GameObjects[AIReference].Speed;
                    Walked = true;
                }
                // RunGravity's result is stored first, so CheckObjectCollision works on the fallen
                // position. Its X and Y become the final position, and its Z replaces
                // VerticalSpeed only when below 50. A Z of 50 or more leaves VerticalSpeed
                // untouched, and the starting value 100 is overwritten without being read.
                Vector3 Fixing = new Vector3(0f, 0f, 100f);
                GameObjects[AIReference].Position = RunGravity(GameObjects[AIReference]);
                Fixing = CheckObjectCollision(GameObjects[AIReference]);
                GameObjects[AIReference].Position.X = Fixing.X;
                GameObjects[AIReference].Position.Y = Fixing.Y;
                if (Fixing.Z < 50f)
                {
                    GameObjects[AIReference].VerticalSpeed = Fixing.Z;
                }
                // Contact is an open 64-pixel box around the player's position on both axes.
                // RechargeTimer only counts down while in contact, so a monster that leaves keeps
                // its remaining wait. A fresh spawn, whose timer is 0, hits on first touch.
                if (GameObjects[AIReference].Position.X > GameObjects[PlayerObjectNumber].Position.X - 64f && GameObjects[AIReference].Position.X < GameObjects[PlayerObjectNumber].Position.X + 64f && GameObjects[AIReference].Position.Y > GameObjects[PlayerObjectNumber].Position.Y - 64f && GameObjects[AIReference].Position.Y < GameObjects[PlayerObjectNumber].Position.Y + 64f)
                {
                    if (GameObjects[AIReference].RechargeTimer == 0)
                    {
                        if (GameObjects[PlayerObjectNumber].Shielded == false)
                        {
                            GameObjects[PlayerObjectNumber].AttackedTimer = 0.85f;
                            // Damage is Attack minus the player's Defense, raised to 1 if that is
                            // zero or less. For example, a Sand Beast with Attack 85 against
                            // Defense 30 deals 55, while a Plain Beast with Attack 1 deals 1
                            // against any Defense of 0 or more.
                            int FinalD = GameObjects[AIReference].Attack - GameObjects[PlayerObjectNumber].Defense;
                            if (FinalD <= 0)
                            {
                                FinalD = 1;
                            }
                            // Life is reduced with no floor in this method, so it can go negative.
                            GameObjects[PlayerObjectNumber].Life -= FinalD;
                            // SoundEffects index 4 plays for a direct hit and index 6 for a
                            // shielded one, both at SFXVolume with no pitch or pan shift.
                            SoundEffects[4].Play(SFXVolume, 0f, 0f);
                        }
                        else
                        {
                            // The player gets the same 0.85 AttackedTimer whether or not the
                            // shield absorbs the hit.
                            GameObjects[PlayerObjectNumber].AttackedTimer = 0.85f;
                            // A shielded hit drains Teknika by the full Attack instead of life.
                            // When Teknika would go below 0, it is clamped to 0 and the shield
                            // drops.
                            GameObjects[PlayerObjectNumber].Teknika -= GameObjects[AIReference].Attack;
                            if (GameObjects[PlayerObjectNumber].Teknika < 0)
                            {
                                GameObjects[PlayerObjectNumber].Teknika = 0;
                                GameObjects[PlayerObjectNumber].Shielded = false;
                            }
                            SoundEffects[6].Play(SFXVolume, 0f, 0f);
                        }
                        // Every walker spawned in MasterAI has RechargeRate 200. In constant
                        // contact it hits once every 201 calls: the hit call plus 200 countdown
                        // calls.
                        GameObjects[AIReference].RechargeTimer = GameObjects[AIReference].RechargeRate;
                    }
                    else
                    {
                        GameObjects[AIReference].RechargeTimer -= 1;
                    }
                }
            }
            else
            {
                // This branch calls neither RunGravity nor CheckObjectCollision, so tiles do not
                // stop the flier here. It always counts as walking for animation.
                if (GameObjects[AIReference].Type == 31 && GameObjects[AIReference].ShoesStyle == 0)
                {
                    Walked = true;
                    if (GameObjects[AIReference].Position.X < GameObjects[PlayerObjectNumber].Position.X)
                    {
                        // Each axis eases toward the player by 0.03 per call and is capped at plus
                        // or minus Speed. With Speed 2, going from rest to full speed takes about
                        // 67 calls and a full reversal about 133. As a result, the flier
                        // overshoots the player and swings back.
                        GameObjects[AIReference].XSpeed += 0.03f;
                        if (GameObjects[AIReference].XSpeed > GameObjects[AIReference].Speed)
                        {
                            GameObjects[AIReference].XSpeed = GameObjects[AIReference].Speed;
                        }
                    }
                    if (GameObjects[AIReference].Position.X > GameObjects[PlayerObjectNumber].Position.X)
                    {
                        GameObjects[AIReference].XSpeed -= 0.03f;
                        if (GameObjects[AIReference].XSpeed < 0f - GameObjects[AIReference].Speed)
                        {
                            GameObjects[AIReference].XSpeed = 0f - GameObjects[AIReference].Speed;
                        }
                    }
                    GameObjects[AIReference].Position.X += GameObjects[AIReference].XSpeed;
                    if (GameObjects[AIReference].Position.Y < GameObjects[PlayerObjectNumber].Position.Y)
                    {
                        GameObjects[AIReference].YSpeed += 0.03f;
                        if (GameObjects[AIReference].YSpeed > GameObjects[AIReference].Speed)
                        {
                            GameObjects[AIReference].YSpeed = GameObjects[AIReference].Speed;
                        }
                    }
                    if (GameObjects[AIReference].Position.Y > GameObjects[PlayerObjectNumber].Position.Y)
                    {
                        GameObjects[AIReference].YSpeed -= 0.03f;
                        if (GameObjects[AIReference].YSpeed < 0f - GameObjects[AIReference].Speed)
                        {
                            GameObjects[AIReference].YSpeed = 0f - GameObjects[AIReference].Speed;
                        }
                    }
                    GameObjects[AIReference].Position.Y += GameObjects[AIReference].YSpeed;
                    // The flier's timer counts down on every call whatever the distance, unlike a
                    // walker's. It fires once every RechargeRate + 1 calls, which is 151 for a
                    // spawned Flying Abomination.
                    if (GameObjects[AIReference].RechargeTimer == 0)
                    {
                        // Objects named Evil Orb fire a pair of shots; every other flier fires
                        // one.
                        if (GameObjects[AIReference].Name != "Evil Orb")
                        {
                            // Shots come from the first inactive slot among the first 500
                            // projectiles. If none is free, the shot is lost but the timer still
                            // resets.
                            for (int P = 0; P < 500; P++)
                            {
                                if (Projectiles[P].Active == false)
                                {
                                    Projectiles[P].Active = true;
                                    Projectiles[P].ArtNumber = ProjectileClasses[0].ArtNumber;
                                    Projectiles[P].Life = ProjectileClasses[0].Life;
                                    Projectiles[P].Strength = GameObjects[AIReference].Attack;
                                    Projectiles[P].PColor = Color.DarkGray;
                                    // Halving XBounds and YBounds starts the shot at the shooter's
                                    // centre, half a TileSize in for a one-tile box.
                                    Projectiles[P].X = GameObjects[AIReference].Position.X + (GameObjects[AIReference].XBounds / 2);
                                    Projectiles[P].Y = GameObjects[AIReference].Position.Y + (GameObjects[AIReference].YBounds / 2);
                                    // The step is the gap to the player's position divided by 50.
                                    // For example, a player 300 pixels to the right and 100 above
                                    // gives DirectionX 6 and DirectionY -2.
                                    Projectiles[P].DirectionX = ((int)(GameObjects[PlayerObjectNumber].Position.X) - Projectiles[P].X) / 50f;
                                    Projectiles[P].DirectionY = ((int)(GameObjects[PlayerObjectNumber].Position.Y) - Projectiles[P].Y) / 50f;
                                    Projectiles[P].Type = 3;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // AddY shifts the aim by 50 pixels. The loop breaks
                            // once AddY reaches 1, so two shots are fired, aimed at -1 and 0
                            // offsets, when two free slots exist.
                            int AddY = -1;
                            for (int P = 0; P < 500; P++)
                            {
                                if (Projectiles[P].Active == false)
                                {
                                    Projectiles[P].Active = true;
                                    Projectiles[P].ArtNumber = ProjectileClasses[0].ArtNumber;
                                    Projectiles[P].Life = ProjectileClasses[0].Life;
                                    Projectiles[P].Strength = GameObjects[AIReference].Attack;
                                    Projectiles[P].PColor = Color.DarkGray;
                                    Projectiles[P].X = GameObjects[AIReference].Position.X + (GameObjects[AIReference].XBounds / 2);
                                    Projectiles[P].Y = GameObjects[AIReference].Position.Y + (GameObjects[AIReference].YBounds / 2);
                                    Projectiles[P].DirectionX = ((int)(GameObjects[PlayerObjectNumber].Position.X) - Projectiles[P].X) / 50f;
                                    // With only one free slot, only the shot aimed 50 pixels above
                                    // the player's position is fired.
                                    Projectiles[P].DirectionY = ((int)(GameObjects[PlayerObjectNumber].Position.Y + (AddY * 50)) - Projectiles[P].Y) / 50f;
                                    Projectiles[P].Type = 3;
                                    AddY++;
                                    if (AddY == 1)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        GameObjects[AIReference].RechargeTimer = GameObjects[AIReference].RechargeRate;
                    }
                    else
                    {
                        GameObjects[AIReference].RechargeTimer -= 1;
                    }
                }
            }
            // AnimationTimer cycles through 0 to 39, 40 steps, and only advances on calls where
            // the object moved or flew.
            if (Walked)
            {
                GameObjects[AIReference].AnimationTimer++;
                if (GameObjects[AIReference].AnimationTimer > 39)
                {
                    GameObjects[AIReference].AnimationTimer = 0;
                }
            }
        }
        /// <summary>
        /// Applies gravity and collision the same way as LocalAI's walkers, but never moves the
        /// object sideways itself; it only flips the facing at random.
        /// </summary>
        void CitizenAI(int AIReference, Random randNum)
        {
            // The object only updates inside an open 1500-pixel box around the player on both
            // axes. Outside it, the object gets no gravity, animation or facing change.
            if (GameObjects[AIReference].Position.X > GameObjects[PlayerObjectNumber].Position.X - 1500f && GameObjects[AIReference].Position.X < GameObjects[PlayerObjectNumber].Position.X + 1500f && GameObjects[AIReference].Position.Y > GameObjects[PlayerObjectNumber].Position.Y - 1500f && GameObjects[AIReference].Position.Y < GameObjects[PlayerObjectNumber].Position.Y + 1500f)
            {
                Vector3 Fixing = new Vector3(0f, 0f, 100f);
                GameObjects[AIReference].Position = RunGravity(GameObjects[AIReference]);
                Fixing = CheckObjectCollision(GameObjects[AIReference]);
                GameObjects[AIReference].Position.X = Fixing.X;
                GameObjects[AIReference].Position.Y = Fixing.Y;
                // The animation advances on every update, whether or not the object moved.
                GameObjects[AIReference].AnimationTimer++;
                if (GameObjects[AIReference].AnimationTimer > 39)
                {
                    GameObjects[AIReference].AnimationTimer = 0;
                }
                // As in LocalAI, a collision Z below 50 replaces VerticalSpeed; otherwise
                // VerticalSpeed is left alone.
                if (Fixing.Z < 50f)
                {
                    GameObjects[AIReference].VerticalSpeed = Fixing.Z;
                }
                // Values 996 to 999 pass this test, so the facing flips with a 0.4% chance per
                // update.
                if (randNum.Next(0, 1000) > 995)
                {
                    if (GameObjects[AIReference].Direction == 0)
                    {
                        GameObjects[AIReference].Direction = 1;
                    }
                    else
                    {
                        GameObjects[AIReference].Direction = 0;
                    }
                }
            }
        }
    }
}
