/*
 * Handles the player's per-frame battle clicks, camera, gravity and tile collisions, and sets up
 * the interface boxes, all on shared Game1 state such as GameObjects, GameCamera, the Projectiles
 * pool and the GameMaps tile layers. Mouse picking turns world positions into screen positions by
 * subtracting GameCamera, so its hits depend on where CheckCameraPosition last put the camera.
 * Movement is checked against a snapshot: EstablishObjectPreviousPositions records positions, then
 * GravityAndCollisionCheck applies RunGravity and passes the result through CheckObjectCollision.
 * That method compares the new position with the snapshot to decide which way to push out of solid
 * tiles.
 */
namespace MicroTale
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System;

    public partial class Game1 : Game
    {
        /// <summary>
        /// Arms a teknika slot when one is clicked; otherwise a fresh click selects a monster as
        /// GameEnemyTarget. Whether or not a slot was clicked, a live target in range of a
        /// recharged player gets a projectile from the first free entry of the 500-entry pool.
        /// </summary>
        void ProcessBattleMouseInput()
        {
            bool ProcessedInput = false;

            // The eight slots form a 4-by-2 grid of TileSize squares spaced 40 pixels apart,
            // starting 170 pixels left of the right edge and 200 pixels below ScreenHeight -
            // GameBattleInfoPosition; slot 5 is column 1, row 1, so its left edge is ScreenWidth -
            // 130.
            for (int TeknikaCount = 0; TeknikaCount < 8; TeknikaCount++)
            {
                if (GameObjects[PlayerObjectNumber].TeknikaSkills[TeknikaCount])
                {
                    if ((CurrentMouseState.X > ScreenWidth - 170 + TeknikaCount % 4 * 40) && (CurrentMouseState.X < ScreenWidth - 170 + (TeknikaCount % 4) * 40 + TileSize) && (CurrentMouseState.Y > ScreenHeight - GameBattleInfoPosition + 200 + (TeknikaCount / 4) * 40) && (CurrentMouseState.Y < ScreenHeight - GameBattleInfoPosition + 200 + (TeknikaCount / 4) * 40 + TileSize))
                        if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                        {
                            // Only the held button state is tested, so each frame the button is
                            // down over an owned slot arms it again and plays sound 7.
                            GameObjects[PlayerObjectNumber].ArmedTeknika = TeknikaCount;

                            // Setting this skips the target pick below for this frame, so a click
                            // on a slot never also selects a monster behind it.
                            ProcessedInput = true;

                            SoundEffects[7].Play(SFXVolume, 0f, 0f);
                        }
                }
            }

            if (GameEnemyTarget != -1)
            {
                // A target whose object is no longer Created is dropped, so the firing code below
                // never aims at it.
                if (GameObjects[GameEnemyTarget].Created == false) GameEnemyTarget = -1;
            }

            if (ProcessedInput == false)
            {
                // Picking a target needs a fresh press this frame, so holding the button does not
                // re-pick. The first monster under the mouse in array order wins.
                if ((CurrentMouseState.LeftButton == ButtonState.Pressed) && (PreviousMouseState.LeftButton == ButtonState.Released))
                {
                    for (int LookCount = 0; LookCount < NumOfGameObjects; LookCount++)
                    {
                        if ((GameObjects[LookCount].Created) && (GameObjects[LookCount].Monster == true))
                        {
                            // Monster bounds are compared in screen space: world Position minus
                            // GameCamera, spanning XBounds by YBounds from there.
                            if ((CurrentMouseState.X > GameObjects[LookCount].Position.X - GameCamera.X) && (CurrentMouseState.X < GameObjects[LookCount].Position.X - GameCamera.X + GameObjects[LookCount].XBounds) && (CurrentMouseState.Y > GameObjects[LookCount].Position.Y - GameCamera.Y) && (CurrentMouseState.Y < GameObjects[LookCount].Position.Y - GameCamera.Y + GameObjects[LookCount].YBounds))
                            {
                                GameEnemyTarget = LookCount;
                                break;
                            }
                        }
                    }
                }
            }

            if (GameEnemyTarget != -1)
            {
                // Firing waits for RechargeTimer to be 0; this method only sets it, to
                // RechargeRate, after a shot.
                if (GameObjects[PlayerObjectNumber].RechargeTimer == 0)
                {
                    // The player's Position must lie strictly within 250 pixels of the target's
                    // centre on both axes, a square rather than a circle; a player 240 pixels
                    // right and 240 down still qualifies.
                    if ((GameObjects[PlayerObjectNumber].Position.X > GameObjects[GameEnemyTarget].Position.X + GameObjects[GameEnemyTarget].XBounds / 2 - 250) && (GameObjects[PlayerObjectNumber].Position.X < GameObjects[GameEnemyTarget].Position.X + GameObjects[GameEnemyTarget].XBounds / 2 + 250) && (GameObjects[PlayerObjectNumber].Position.Y > GameObjects[GameEnemyTarget].Position.Y + GameObjects[GameEnemyTarget].YBounds / 2 - 250) && (GameObjects[PlayerObjectNumber].Position.Y < GameObjects[GameEnemyTarget].Position.Y + GameObjects[GameEnemyTarget].YBounds / 2 + 250))
                    {
                        // If all 500 entries are active, no shot is made and RechargeTimer stays
                        // 0, so the attempt repeats next frame.
                        for (int LookCount = 0; LookCount < 500; LookCount++)
                        {
                            if (Projectiles[LookCount].Active == false)
                            {
                                Projectiles[LookCount].Active = true;
                                Projectiles[LookCount].ArtNumber = 3;
                                Projectiles[LookCount].Life = 100;
                                Projectiles[LookCount].Strength = GameObjects[PlayerObjectNumber].Attack;
                                Projectiles[LookCount].PColor = Color.White;

                                // The shot starts 16 pixels right and down of the player's
                                // Position.
                                Projectiles[LookCount].X = GameObjects[PlayerObjectNumber].Position.X + 16;
                                Projectiles[LookCount].Y = GameObjects[PlayerObjectNumber].Position.Y + 16;

                                // Direction is the offset from the shot's start to the target's
                                // centre divided by 25; an offset of 200 pixels across gives
                                // DirectionX 8.
                                Projectiles[LookCount].DirectionX = (GameObjects[GameEnemyTarget].Position.X + GameObjects[GameEnemyTarget].XBounds / 2 - Projectiles[LookCount].X) / 25;
                                Projectiles[LookCount].DirectionY = (GameObjects[GameEnemyTarget].Position.Y + GameObjects[GameEnemyTarget].YBounds / 2 - Projectiles[LookCount].Y) / 25;
                                Projectiles[LookCount].Type = 2;

                                GameObjects[PlayerObjectNumber].RechargeTimer = GameObjects[PlayerObjectNumber].RechargeRate;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies Position into PreviousPosition for every Created object. CheckObjectCollision
        /// compares Position with this snapshot, so it has to be taken before the frame moves
        /// anything; taken afterwards the two are equal and no push-out direction is detected.
        /// </summary>
        void EstablishObjectPreviousPositions()
        {
            for (int Counter = 0; Counter < NumOfGameObjects; Counter++)
            {
                if (GameObjects[Counter].Created)
                {
                    GameObjects[Counter].PreviousPosition = GameObjects[Counter].Position;
                }
            }
        }

        /// <summary>
        /// Moves GameCamera to keep the player in view, shakes it while AttackedTimer is positive,
        /// then clamps each axis to 0 through 96000 minus the screen size.
        /// </summary>
        void CheckCameraPosition(Random randNum)
        {
            if (GameAirshipMode == false)
            {
                // Outside airship mode the camera moves only when the player leaves the middle
                // third of the screen; with ScreenWidth 1200, a player 350 pixels from the
                // camera's left edge pulls GameCamera.X so the gap becomes 400.
                if (GameObjects[PlayerObjectNumber].Position.X < GameCamera.X + ScreenWidth / 3)
                {
                    GameCamera.X = (int)GameObjects[PlayerObjectNumber].Position.X - ScreenWidth / 3;
                }
                else if (GameObjects[PlayerObjectNumber].Position.X > GameCamera.X + ScreenWidth - ScreenWidth / 3)
                {
                    GameCamera.X = (int)GameObjects[PlayerObjectNumber].Position.X + ScreenWidth / 3 - ScreenWidth;
                }

                if (GameObjects[PlayerObjectNumber].Position.Y < GameCamera.Y + ScreenHeight / 3)
                {
                    GameCamera.Y = (int)GameObjects[PlayerObjectNumber].Position.Y - ScreenHeight / 3;
                }
                else if (GameObjects[PlayerObjectNumber].Position.Y > GameCamera.Y + ScreenHeight - ScreenHeight / 3)
                {
                    GameCamera.Y = (int)GameObjects[PlayerObjectNumber].Position.Y + ScreenHeight / 3 - ScreenHeight;
                }
            }
            else
            {
                // In airship mode the point 16 pixels right and down of the player's Position is
                // held at the screen centre every frame.
                GameCamera.X = (int)GameObjects[PlayerObjectNumber].Position.X + 16 - ScreenWidth / 2;
                GameCamera.Y = (int)GameObjects[PlayerObjectNumber].Position.Y + 16 - ScreenHeight / 2;
            }

            if (GameObjects[PlayerObjectNumber].AttackedTimer > 0f)
            {
                // Random.Next excludes its upper bound, so each axis shifts by -5 to 4 pixels.
                GameCamera.X += randNum.Next(-5, 5);
                GameCamera.Y += randNum.Next(-5, 5);
            }

            // Clamping comes after the shake, so shaking never pushes the view past the limits.
            if (GameCamera.X < 0) GameCamera.X = 0;
            else if (GameCamera.X > 96000 - ScreenWidth) GameCamera.X = 96000 - ScreenWidth;
            if (GameCamera.Y < 0) GameCamera.Y = 0;
            else if (GameCamera.Y > 96000 - ScreenHeight) GameCamera.Y = 96000 - ScreenHeight;
        }

        /// <summary>
        /// Applies gravity to the player and then resolves tile collisions; only the returned
        /// position, and VerticalSpeed on a vertical hit, are stored back into GameObjects here.
        /// </summary>
        void GravityAndCollisionCheck()
        {
            Vector3 ColPosition = new Vector3(0, 0, 100);

            GameObjects[PlayerObjectNumber].Position = RunGravity(GameObjects[PlayerObjectNumber]);

            ColPosition = CheckObjectCollision(GameObjects[PlayerObjectNumber]);
            GameObjects[PlayerObjectNumber].Position.X = ColPosition.X;
            GameObjects[PlayerObjectNumber].Position.Y = ColPosition.Y;

            // CheckObjectCollision leaves Z at 100 unless it snapped Y to a floor or ceiling,
            // where it sets 0, so VerticalSpeed is zeroed only on a vertical hit.
            if (ColPosition.Z < 50) GameObjects[PlayerObjectNumber].VerticalSpeed = ColPosition.Z;
        }

        /// <summary>
        /// Drifts the 50 background item slots by their Speed and sometimes spawns a new one beside
        /// the view.
        /// </summary>
        void RunClouds()
        {
            for (int Counter = 0; Counter < 50; Counter++)
            {
                if (GameMaps.BGItemTiles[Counter].Active == true)
                {
                    GameMaps.BGItemTiles[Counter].Position.X += GameMaps.BGItemTiles[Counter].Speed;
                }
            }
            // This is the same depth test RunGravity uses, taken from the other side: items spawn
            // only where falling is not halved.
            if (GameObjects[PlayerObjectNumber].Position.Y / TileSize < 2500)
            {
                Random randNum = new Random();

                // Next(0, 1000) yields 0 to 999, so only 996 to 999 pass: about 4 calls in 1000
                // spawn an item, and only if a slot is free.
                if (randNum.Next(0, 1000) > 995)
                {
                    for (int Counter = 0; Counter < 50; Counter++)
                    {
                        if (GameMaps.BGItemTiles[Counter].Active == false)
                        {
                            GameMaps.BGItemTiles[Counter].Active = true;
                            // Speed is 1 to 8; an item spawned on the left keeps it positive and
                            // drifts right, one spawned on the right has it negated and drifts
                            // left.
                            GameMaps.BGItemTiles[Counter].Speed = randNum.Next(1, 9);

                            // Item positions use a space four times the camera's coordinates; the
                            // new item starts 4000 units beyond the left or right edge of the view
                            // in that space.
                            if (randNum.Next(0, 100) < 50)
                                GameMaps.BGItemTiles[Counter].Position.X = GameCamera.X * 4 - 4000;
                            else
                            {
                                GameMaps.BGItemTiles[Counter].Position.X = GameCamera.X * 4 + ScreenWidth * 4 + 4000;
                                GameMaps.BGItemTiles[Counter].Speed = -GameMaps.BGItemTiles[Counter].Speed;
                            }

                            // Y falls anywhere from 2000 units above to just under 2000 below the
                            // scaled view.
                            GameMaps.BGItemTiles[Counter].Position.Y = GameCamera.Y * 4 + randNum.Next(-2000, ScreenHeight * 4 + 2000);
                            if (randNum.Next(0, 100) < 50)
                                GameMaps.BGItemTiles[Counter].ArtNumber = 2;
                            else
                                GameMaps.BGItemTiles[Counter].ArtNumber = 3;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds GravityStrength to VerticalSpeed, caps it at TerminalVelocity, and returns the
        /// position moved down by the whole-number part of that speed; X is returned unchanged.
        /// </summary>
        Vector2 RunGravity(GamePlayer Object)
        {
            Object.VerticalSpeed += GravityStrength;
            if (Object.VerticalSpeed > TerminalVelocity) Object.VerticalSpeed = TerminalVelocity;

            // At Y / TileSize of 2500 or more, the fall is halved. A speed of 9 moves 4
            // pixels there, because the integer division truncates.
            if (Object.Position.Y / TileSize - 2500 >= 0)
            {
                return new Vector2(Object.Position.X, Object.Position.Y + (int)Object.VerticalSpeed / 2);
            }

            return new Vector2(Object.Position.X, Object.Position.Y + (int)Object.VerticalSpeed);
        }

        /// <summary>
        /// Resolves a 32-by-32 box at Position against solid tiles by probing its corners in the
        /// order bottom-left, bottom-right, top-left, top-right. A tile counts as solid when its
        /// layer 1 tile is Solid, or its layer 2 tile is Solid with a door state of 0. Horizontal
        /// pushes use PreviousPosition to tell which way the box moved; a vertical snap happens
        /// only if the corner is still in a solid tile after that push, and it sets Z to 0.
        /// </summary>
        Vector3 CheckObjectCollision(GamePlayer Object)
        {
            // Z starts at 100, meaning no vertical hit.
            Vector3 ReturnVector = new Vector3(0, 0, 100);

            ReturnVector.X = Object.Position.X;
            ReturnVector.Y = Object.Position.Y;

            // Clamping comes first so that every probe index below stays inside the map.
            if (ReturnVector.X + 32 > TileSize * MapWidth - 33)
            {
                // If TileSize were 32 and MapWidth 3000, the map would be 96000 pixels wide, and
                // any X above 95935 would be set to 95936.
                ReturnVector.X = TileSize * MapWidth - 64;
            }
            else if (ReturnVector.X < 0) ReturnVector.X = 0;
            if (ReturnVector.Y + 32 > TileSize * MapHeight - 33)
            {
                ReturnVector.Y = TileSize * MapHeight - 64;
            }
            else if (ReturnVector.Y < 0) ReturnVector.Y = 0;

            // The clamped values are written back into Object so the probes below read them.
            Object.Position.X = ReturnVector.X;
            Object.Position.Y = ReturnVector.Y;

            int OldX;
            int OldY;
            int NewX;
            int NewY;
            int CheckSpot;
            int OldSpot;

            // OldX and OldY hold the current corner and NewX the previous one; OldSpot pairs the
            // previous column with the current row, so comparing it with CheckSpot detects only
            // horizontal movement across a column boundary.
            OldX = (int)Object.Position.X;
            OldY = (int)Object.Position.Y + 31;
            NewX = (int)Object.PreviousPosition.X;
            NewY = (int)Object.PreviousPosition.Y + 31;
            // The map is a flat array 3000 tiles wide, indexed as column + row * 3000. If
            // TileSize were 32, the point (100, 95) would give 3 + 2 * 3000 = 6003.
            CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;
            OldSpot = NewX / TileSize + (OldY / TileSize) * MapWidth;

            if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
            {
                if (OldSpot - CheckSpot == 1)
                {
                    // OldSpot one greater than CheckSpot means the left edge moved left into a new
                    // column, so X is pushed back to the left edge of the previous column.
                    ReturnVector.X = (OldSpot % MapWidth) * TileSize;
                }
                OldX = (int)ReturnVector.X;
                CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;

                // Only when moving down, with the corner still solid after the horizontal push, is
                // the box treated as landing.
                if (Object.Position.Y > Object.PreviousPosition.Y)
                {
                    if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
                    {
                        // Snaps Y to the row above the hit: with TileSize 32 and MapWidth 3000, a
                        // hit at index 30005 (row 10) gives (27005 / 3000) * 32 = 288, so the
                        // bottom corner Y + 31 is 319, just above row 10's top at 320.
                        ReturnVector.Y = ((CheckSpot - MapWidth) / MapWidth) * TileSize;
                        ReturnVector.Z = 0;
                    }
                }
            }

            // Bottom-right corner, 31 pixels right of X.
            OldX = (int)Object.Position.X + 31;
            OldY = (int)Object.Position.Y + 31;
            NewX = (int)Object.PreviousPosition.X + 31;
            NewY = (int)Object.PreviousPosition.Y + 31;
            CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;
            OldSpot = NewX / TileSize + (OldY / TileSize) * MapWidth;

            if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
            {
                if (CheckSpot - OldSpot == 1)
                {
                    // Here the right edge moved right into a new column; X goes back to the
                    // previous column's left edge, which keeps X + 31 inside that column.
                    ReturnVector.X = (OldSpot % MapWidth) * TileSize;
                }
                OldX = (int)ReturnVector.X + 31;
                CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;

                if (Object.Position.Y > Object.PreviousPosition.Y)
                {
                    if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
                    {
                        ReturnVector.Y = ((CheckSpot - MapWidth) / MapWidth) * TileSize;
                        ReturnVector.Z = 0;
                    }
                }
            }

            // The top corners repeat the same checks, but a vertical snap happens only while
            // moving up.
            OldX = (int)Object.Position.X;
            OldY = (int)Object.Position.Y;
            NewX = (int)Object.PreviousPosition.X;
            NewY = (int)Object.PreviousPosition.Y;
            CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;
            OldSpot = NewX / TileSize + (OldY / TileSize) * MapWidth;

            if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
            {
                if (OldSpot - CheckSpot == 1)
                {
                    ReturnVector.X = (OldSpot % MapWidth) * TileSize;
                }
                OldX = (int)ReturnVector.X;
                CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;

                if (Object.Position.Y < Object.PreviousPosition.Y)
                {
                    if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
                    {
                        // Snaps Y to the top of the row below the hit: a hit in row 10 with
                        // TileSize 32 gives 11 * 32 = 352.
                        ReturnVector.Y = ((CheckSpot + MapWidth) / MapWidth) * TileSize;
                        ReturnVector.Z = 0;
                    }
                }
            }

            OldX = (int)Object.Position.X + 31;
            OldY = (int)Object.Position.Y;
            NewX = (int)Object.PreviousPosition.X + 31;
            NewY = (int)Object.PreviousPosition.Y;
            CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;
            OldSpot = NewX / TileSize + (OldY / TileSize) * MapWidth;

            if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
            {
                if (CheckSpot - OldSpot == 1)
                {
                    ReturnVector.X = (OldSpot % MapWidth) * TileSize;
                }
                OldX = (int)ReturnVector.X + 31;
                CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;

                if (Object.Position.Y < Object.PreviousPosition.Y)
                {
                    if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || (GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid && GameMaps.Map1Layer2DoorStates[CheckSpot] == 0))
                    {
                        ReturnVector.Y = ((CheckSpot + MapWidth) / MapWidth) * TileSize;
                        ReturnVector.Z = 0;
                    }
                }
            }
            // X and Y carry the clamped and pushed position; Z is 0 if any corner snapped Y, else
            // 100.
            return ReturnVector;
        }

        /// <summary>
        /// Reports ground under the player by probing tiles at Y + 33 below the left edge X and
        /// right edge X + 31. The result is true if either probe is solid, unless a solid probe has
        /// a solid tile directly above it, which makes it false. Unlike CheckObjectCollision, layer
        /// 2 tiles count as solid whatever their door state.
        /// </summary>
        bool CheckJumpStatus(GamePlayer Object)
        {
            bool ReturnValue = false;
            bool FalseValue = false;

            int OldX;
            int OldY;
            int CheckSpot;

            OldX = (int)Object.Position.X;
            OldY = (int)Object.Position.Y + 33;
            CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;

            // The whole test, right probe included, runs only when TileFailsafe returns false for
            // the left probe's index with these arguments; otherwise the result is false.
            if (!TileFailsafe(CheckSpot, 22, 0, MapWidth * MapHeight))
            {
                if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid)
                {
                    ReturnValue = true;
                    // CheckSpot - MapWidth is the same column one row up; a solid tile there sets
                    // FalseValue, which overrides ground found by either probe.
                    if (!TileFailsafe(CheckSpot - MapWidth, 22, 0, MapWidth * MapHeight))
                    {
                        if (GameTiles[GameMaps.Map1Layer1[CheckSpot - MapWidth]].Solid || GameTilesMain[GameMaps.Map1Layer2[CheckSpot - MapWidth]].Solid)
                        {
                            FalseValue = true;
                        }
                    }
                }

                OldX = (int)Object.Position.X + 31;
                OldY = (int)Object.Position.Y + 33;
                CheckSpot = OldX / TileSize + (OldY / TileSize) * MapWidth;
                // The right probe's own index is not passed to TileFailsafe; only the tile above
                // it is.
                if (GameTiles[GameMaps.Map1Layer1[CheckSpot]].Solid || GameTilesMain[GameMaps.Map1Layer2[CheckSpot]].Solid)
                {
                    ReturnValue = true;
                    if (!TileFailsafe(CheckSpot - MapWidth, 22, 0, MapWidth * MapHeight))
                    {
                        if (GameTiles[GameMaps.Map1Layer1[CheckSpot - MapWidth]].Solid || GameTilesMain[GameMaps.Map1Layer2[CheckSpot - MapWidth]].Solid)
                        {
                            FalseValue = true;
                        }
                    }
                }
            }

            if (FalseValue)
            {
                ReturnValue = false;
            }

            return ReturnValue;
        }

        /// <summary>
        /// Sets up four active 32-by-32 icon boxes along the top left and four hidden panels; box
        /// 11 is not touched here.
        /// </summary>
        void InitializeGameInterface()
        {
            // Icons sit 52 pixels apart, a 32-pixel box plus a 20-pixel gap, at x 20, 72, 124 and
            // 176; their MenuReference values run 1, 3, 4, 2, not in box order.
            MenuBoxes[0].Active = true;
            MenuBoxes[0].Position = new Vector2(20, 20);
            MenuBoxes[0].Dimensions = new Vector2(32, 32);
            MenuBoxes[0].BoxColor = ColorArray[0];
            MenuBoxes[0].ArtNumber = 0;
            MenuBoxes[0].MenuReference = 1;

            MenuBoxes[1].Active = true;
            MenuBoxes[1].Position = new Vector2(72, 20);
            MenuBoxes[1].Dimensions = new Vector2(32, 32);
            MenuBoxes[1].BoxColor = Color.LightGreen;
            MenuBoxes[1].ArtNumber = 1;
            MenuBoxes[1].MenuReference = 3;

            MenuBoxes[2].Active = true;
            MenuBoxes[2].Position = new Vector2(124, 20);
            MenuBoxes[2].Dimensions = new Vector2(32, 32);
            MenuBoxes[2].BoxColor = Color.Orange;
            MenuBoxes[2].ArtNumber = 2;
            MenuBoxes[2].MenuReference = 4;

            MenuBoxes[3].Active = true;
            MenuBoxes[3].Position = new Vector2(176, 20);
            MenuBoxes[3].Dimensions = new Vector2(32, 32);
            MenuBoxes[3].BoxColor = Color.Pink;
            MenuBoxes[3].ArtNumber = 3;
            MenuBoxes[3].MenuReference = 2;

            // The panels start hidden, and in each one Position is exactly half of Dimensions.
            MenuBoxes[10].Active = false;
            MenuBoxes[10].Dimensions = new Vector2(700, 500);
            MenuBoxes[10].Position = new Vector2(350, 250);
            MenuBoxes[10].BoxColor = Color.LightBlue;

            MenuBoxes[12].Active = false;
            MenuBoxes[12].Dimensions = new Vector2(700, 500);
            MenuBoxes[12].Position = new Vector2(350, 250);
            MenuBoxes[12].BoxColor = Color.Green;

            MenuBoxes[13].Active = false;
            MenuBoxes[13].Dimensions = new Vector2(700, 580);
            MenuBoxes[13].Position = new Vector2(350, 290);
            MenuBoxes[13].BoxColor = Color.Tan;

            MenuBoxes[14].Active = false;
            MenuBoxes[14].Dimensions = new Vector2(700, 500);
            MenuBoxes[14].Position = new Vector2(350, 250);
            MenuBoxes[14].BoxColor = Color.Black;
        }
    }
}
