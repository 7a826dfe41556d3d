/*
 * Reads the keyboard once per frame and moves either the player on foot or the boarded airship,
 * depending on GameAirshipMode. On foot, it sets walk or run speed, moves left or right, handles
 * jumping and toggles battle and build modes. In the airship, it builds a top speed from lift
 * minus weight and changes the airship's velocity. It then moves the airship, runs collision
 * detection and lets the player park. Edge-triggered keys compare CurrentKeyboardState with
 * PreviousKeyboardState so that a held key toggles only once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MicroTale
{
    public partial class Game1 : Game
    {
		private void ProcessPlayerKeyboardInput()
        {
			int CheckPlayerCollision;

			System.Random RandomVariable;
			float AirshipMaxSpeed;

			if (GameAirshipMode == false)
			{
				// Holding W runs at 4 pixels per frame, otherwise the player walks at 2.
				if (CurrentKeyboardState.IsKeyDown(Keys.W))
					GameObjects[PlayerObjectNumber].Speed = 4;
				else
					GameObjects[PlayerObjectNumber].Speed = 2; //Walk

				// Left wins over right when both are held, because the right branch is only an
				// else-if.
				if (CurrentKeyboardState.IsKeyDown(Keys.A) || CurrentKeyboardState.IsKeyDown(Keys.Left))
				{
					GameObjects[PlayerObjectNumber].Position.X -= GameObjects[PlayerObjectNumber].Speed;

					// The timer counts 0 to 39 and wraps while the player moves, and is zeroed
					// when the player stands still.
					GameObjects[PlayerObjectNumber].AnimationTimer += 1;
					GameObjects[PlayerObjectNumber].Direction = 0;
					if (GameObjects[PlayerObjectNumber].AnimationTimer > 39)
						GameObjects[PlayerObjectNumber].AnimationTimer = 0;
				}
				else if (CurrentKeyboardState.IsKeyDown(Keys.D) || CurrentKeyboardState.IsKeyDown(Keys.Right))
				{
					GameObjects[PlayerObjectNumber].Position.X += GameObjects[PlayerObjectNumber].Speed;

					GameObjects[PlayerObjectNumber].AnimationTimer += 1;
					GameObjects[PlayerObjectNumber].Direction = 1;
					if (GameObjects[PlayerObjectNumber].AnimationTimer > 39)
						GameObjects[PlayerObjectNumber].AnimationTimer = 0;
				}
				else
				{
					GameObjects[PlayerObjectNumber].AnimationTimer = 0;
				}

				if (CurrentKeyboardState.IsKeyDown(Keys.Space))
				{
					// The tile under the player's centre: column plus row times the map width.
					CheckPlayerCollision = ((int)(GameObjects[PlayerObjectNumber].Position.X + 16) / TileSize) + (((int)(GameObjects[PlayerObjectNumber].Position.Y + 16) / TileSize) * MapWidth);

					// On an empty layer-3 tile, a jump needs CheckJumpStatus and plays sound 8. On
					// any other tile, holding Space sets the upward speed every frame, with no
					// check and no sound.
					if (GameMaps.Map1Layer3[CheckPlayerCollision] == 0)
					{
						if (CheckJumpStatus(GameObjects[PlayerObjectNumber]))
						{
							// The jump is stronger, -8 instead of -4.5, once Y divided by TileSize
							// reaches 2500.
							if (GameObjects[PlayerObjectNumber].Position.Y / TileSize - 2500 >= 0)
							{
								GameObjects[PlayerObjectNumber].VerticalSpeed = -8f;
								SoundEffects[8].Play(SFXVolume, 0.0f, 0.0f);
							}
							else
							{
								GameObjects[PlayerObjectNumber].VerticalSpeed = -4.5f; //Normal Jump
								SoundEffects[8].Play(SFXVolume, 0.0f, 0.0f);
							}
						}
					}
					else
					{
						if (GameObjects[PlayerObjectNumber].Position.Y / TileSize - 2500 >= 0)
							GameObjects[PlayerObjectNumber].VerticalSpeed = -8f;
						else
							GameObjects[PlayerObjectNumber].VerticalSpeed = -4.5f; //Normal Jump
					}
				}

				// The toggles fire only on the frame the key goes down. Leaving battle mode also
				// clears the enemy target to -1.
				if (CurrentKeyboardState.IsKeyDown(Keys.Tab) && PreviousKeyboardState.IsKeyUp(Keys.Tab))
				{
					if (GameBattleMode == false)
						GameBattleMode = true;
					else
					{
						GameBattleMode = false;
						GameEnemyTarget = -1;
					}
				}

				if (CurrentKeyboardState.IsKeyDown(Keys.LeftShift) && PreviousKeyboardState.IsKeyUp(Keys.LeftShift))
				{
					if (GamePrefabBuildMode == false)
						GamePrefabBuildMode = true;
					else
						GamePrefabBuildMode = false;
				}
			}
			else
			{
				// A new Random is made each frame and shared by collision detection and parking.
				RandomVariable = new System.Random();

				GetAirshipLiftAndWeight();

				// Top speed is half the spare lift, clamped to 0..16. For example, lift 40 and
				// weight 10 give 15, while lift 50 and weight 10 give 20, clamped to 16.
				AirshipMaxSpeed = Airships[GameAirshipBoarded].Lift - Airships[GameAirshipBoarded].Weight;

				AirshipMaxSpeed = AirshipMaxSpeed / 2;

				if (AirshipMaxSpeed > 16)
					AirshipMaxSpeed = 16;

				if (AirshipMaxSpeed < 0)
					AirshipMaxSpeed = 0;

				if (Airships[GameAirshipBoarded].Gas > 0 && AirshipMaxSpeed > 0)
				{
					// Each held key adds 0.09 per frame. A released axis loses 0.5 per frame
					// toward zero and snaps to 0 once it is within 1. So -0.09 released becomes
					// 0.41 and then 0.
					if (CurrentKeyboardState.IsKeyDown(Keys.A))
					{
						Airships[GameAirshipBoarded].HorizontalSpeed -= 0.09f;
					}
					else
					{
						if (Airships[GameAirshipBoarded].HorizontalSpeed < 0)
						{
							Airships[GameAirshipBoarded].HorizontalSpeed += 0.5f;

							if (Airships[GameAirshipBoarded].HorizontalSpeed > -1)
								Airships[GameAirshipBoarded].HorizontalSpeed = 0;
						}
					}

					if (CurrentKeyboardState.IsKeyDown(Keys.D))
					{
						Airships[GameAirshipBoarded].HorizontalSpeed += 0.09f;
					}
					else
					{
						if (Airships[GameAirshipBoarded].HorizontalSpeed > 0)
						{
							Airships[GameAirshipBoarded].HorizontalSpeed -= 0.5f;

							if (Airships[GameAirshipBoarded].HorizontalSpeed < 1)
								Airships[GameAirshipBoarded].HorizontalSpeed = 0;
						}
					}
					if (CurrentKeyboardState.IsKeyDown(Keys.W))
					{
						Airships[GameAirshipBoarded].VerticalSpeed -= 0.09f;
					}
					else
					{
						if (Airships[GameAirshipBoarded].VerticalSpeed < 0)
						{
							Airships[GameAirshipBoarded].VerticalSpeed += 0.5f;

							if (Airships[GameAirshipBoarded].VerticalSpeed > -1)
								Airships[GameAirshipBoarded].VerticalSpeed = 0;
						}
					}

					if (CurrentKeyboardState.IsKeyDown(Keys.S))
					{
						Airships[GameAirshipBoarded].VerticalSpeed += 0.09f;
					}
					else
					{
						if (Airships[GameAirshipBoarded].VerticalSpeed > 0)
						{
							Airships[GameAirshipBoarded].VerticalSpeed -= 0.5f;

							if (Airships[GameAirshipBoarded].VerticalSpeed < 1)
								Airships[GameAirshipBoarded].VerticalSpeed = 0;
						}
					}
				}

				// Velocity is clamped to plus or minus top speed only while there is gas and lift.
				// Otherwise VerticalSpeed grows by 0.09 each frame with no limit.
				if (Airships[GameAirshipBoarded].Gas > 0 && AirshipMaxSpeed > 0)
				{
					if (Airships[GameAirshipBoarded].HorizontalSpeed > AirshipMaxSpeed)
						Airships[GameAirshipBoarded].HorizontalSpeed = AirshipMaxSpeed;
					else if (Airships[GameAirshipBoarded].HorizontalSpeed < -AirshipMaxSpeed)
						Airships[GameAirshipBoarded].HorizontalSpeed = -AirshipMaxSpeed;

					if (Airships[GameAirshipBoarded].VerticalSpeed > AirshipMaxSpeed)
						Airships[GameAirshipBoarded].VerticalSpeed = AirshipMaxSpeed;
					else if (Airships[GameAirshipBoarded].VerticalSpeed < -AirshipMaxSpeed)
						Airships[GameAirshipBoarded].VerticalSpeed = -AirshipMaxSpeed;
				}
				else
				{
					Airships[GameAirshipBoarded].VerticalSpeed += 0.09f;
				}

				Airships[GameAirshipBoarded].X += Airships[GameAirshipBoarded].HorizontalSpeed;
				Airships[GameAirshipBoarded].Y += Airships[GameAirshipBoarded].VerticalSpeed;

				// Collision runs after the move, so it sees the new position. It may clear Active,
				// which the next step checks.
				AirshipCollisionDetection(GameAirshipBoarded, RandomVariable);

				if (Airships[GameAirshipBoarded].Active)
				{
					// Unlike the build toggle, this uses the held state of LeftShift. Parking only
					// works when both speeds are exactly 0. The tile index uses the airship's X
					// and Y without the +16 centre offset used for the player.
					if (CurrentKeyboardState.IsKeyDown(Keys.LeftShift))
					{
						if (Airships[GameAirshipBoarded].HorizontalSpeed == 0 && Airships[GameAirshipBoarded].VerticalSpeed == 0)
						{
							GameAirshipMode = false;

							ParkAirship(GameAirshipBoarded, (int)Airships[GameAirshipBoarded].X / TileSize + (int)Airships[GameAirshipBoarded].Y / TileSize * MapWidth, RandomVariable, false);
						}
					}
				}
			}

			// This check runs in both modes.
			if (CurrentKeyboardState.IsKeyDown(Keys.LeftAlt) && PreviousKeyboardState.IsKeyUp(Keys.LeftAlt))
				MediaPlayer.Stop();
		}
	}
}
