/*
 * Draws the player's on-screen overlays each frame. A tinted full-screen flash shows while the
 * player is hit or a teknika flash runs. A small stats box sits at the top right and a larger
 * battle panel at the bottom, and the two slide in opposite directions depending on
 * GameBattleMode. The slide advances inside this draw call, 8 pixels per call, so its speed
 * follows how often the method runs. When an enemy is targeted it centres the target's name and
 * life and traces a dotted line to it, then shows unlocked teknika skills in a 4 by 2 grid. All
 * drawing goes through spriteBatch, so the call has to sit between its Begin and End.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Besides drawing, this moves GameBattleInfoPosition and GameNormalInfoPosition, so
        /// calling it twice in one frame doubles the slide speed.
        /// </summary>
        private void DrawBattleInterface()
        {
            //Draw a screen filling "square" to indicate if the player has been hit
            if (GameObjects[PlayerObjectNumber].AttackedTimer > 0)
            {
                // AttackedTimer is used straight as the colour multiplier, so the flash fades
                // toward transparent as the timer falls toward zero; a shielded hit flashes sky
                // blue instead of red.
                if (GameObjects[PlayerObjectNumber].Shielded)
                {
                    spriteBatch.Draw(PWhite, new Rectangle(0, 0, ScreenWidth, ScreenHeight), Color.SkyBlue * GameObjects[PlayerObjectNumber].AttackedTimer);
                }
                else
                {
                    spriteBatch.Draw(PWhite, new Rectangle(0, 0, ScreenWidth, ScreenHeight), Color.Red * GameObjects[PlayerObjectNumber].AttackedTimer);
                }
            }

            //Draw the teknika screen flash
            if (TekFlashTimer > 0)
            {
                // TekFlashTimer fades TekFlashColor the same way AttackedTimer fades the hit
                // flash.
                spriteBatch.Draw(PWhite, new Rectangle(0, 0, ScreenWidth, ScreenHeight), TekFlashColor * TekFlashTimer);
            }

            #region Handle The Battle Interface Rising From The Bottom of the Screen
            if (GameBattleMode)
            {
                //Battle Interface Has To Come Up
                GameBattleInfoPosition += 8f;
                // GameBattleInfoPosition is kept between 0 and 300; from 0 it takes 38 calls to
                // reach 300, since the 38th step gives 304 and is clamped.
                if (GameBattleInfoPosition >= 300f)
                {
                    GameBattleInfoPosition = 300f;
                }
                // The normal box moves the other way, its Y going from 0 up to -300 so it leaves
                // through the top of the screen.
                GameNormalInfoPosition -= 8f;
                if (GameNormalInfoPosition <= -300f)
                {
                    GameNormalInfoPosition = -300f;
                }
            }
            else
            {
                //Battle Interface Has To Come Down
                GameBattleInfoPosition -= 8f;
                if (GameBattleInfoPosition <= 0)
                {
                    GameBattleInfoPosition = 0;
                }
                GameNormalInfoPosition += 8f;
                if (GameNormalInfoPosition >= 0)
                {
                    GameNormalInfoPosition = 0;
                }
            }
            #endregion

            #region Draw Normal Battle Interface
            //Draw normal box
            spriteBatch.Draw(BattleInterfaceArt[0], new Vector2(ScreenWidth - 300, GameNormalInfoPosition), Color.White * 0.8f);
            // Each box is a background at 80 percent opacity with an opaque frame drawn over it at
            // the same spot.
            spriteBatch.Draw(BattleInterfaceArt[1], new Vector2(ScreenWidth - 300, GameNormalInfoPosition), Color.White);

            //Draw the text
            spriteBatch.DrawString(GameFont4, "HP: " + GameObjects[PlayerObjectNumber].Life + "/" + GameObjects[PlayerObjectNumber].MaxLife, new Vector2(ScreenWidth - 290, GameNormalInfoPosition + 20f), Color.White);
            spriteBatch.DrawString(GameFont4, "TP: " + GameObjects[PlayerObjectNumber].Teknika + "/" + GameObjects[PlayerObjectNumber].MaxTeknika, new Vector2(ScreenWidth - 180, GameNormalInfoPosition + 20f), Color.SkyBlue);
            spriteBatch.DrawString(GameFont4, "$$: " + GameObjects[PlayerObjectNumber].Money, new Vector2(ScreenWidth - 290, GameNormalInfoPosition + 50f), Color.LightGreen);
            spriteBatch.DrawString(GameFont4, "PW: " + GameObjects[PlayerObjectNumber].Power, new Vector2(ScreenWidth - 180, GameNormalInfoPosition + 50f), Color.Yellow);
            #endregion
            #region Draw Battle Interface
            //Draw battle boxes
            spriteBatch.Draw(BattleInterfaceArt[2], new Vector2(0, ScreenHeight - GameBattleInfoPosition + 150), Color.White * 0.8f);
            // The panel's top is at ScreenHeight - GameBattleInfoPosition + 150, so with a screen
            // height of 480 it sits at 330 when fully raised and at 630, below the screen, when
            // lowered.
            spriteBatch.Draw(BattleInterfaceArt[3], new Vector2(0, ScreenHeight - GameBattleInfoPosition + 150), Color.White);

            spriteBatch.Draw(BattleInterfaceArt[4], new Vector2(ScreenWidth - 254, ScreenHeight - GameBattleInfoPosition + 150), Color.White * 0.8f);
            spriteBatch.Draw(BattleInterfaceArt[5], new Vector2(ScreenWidth - 254, ScreenHeight - GameBattleInfoPosition + 150), Color.White);

            spriteBatch.Draw(BattleInterfaceArt[6], new Vector2(ScreenWidth / 2 - 100, ScreenHeight - GameBattleInfoPosition + 180), Color.White);

            //Draw battle text
            spriteBatch.DrawString(GameFont3, "HP: " + GameObjects[PlayerObjectNumber].Life + "/" + GameObjects[PlayerObjectNumber].MaxLife, new Vector2(20, ScreenHeight - GameBattleInfoPosition + 170), Color.White);
            spriteBatch.DrawString(GameFont3, "TP: " + GameObjects[PlayerObjectNumber].Teknika + "/" + GameObjects[PlayerObjectNumber].MaxTeknika, new Vector2(20, ScreenHeight - GameBattleInfoPosition + 200), Color.SkyBlue);
            spriteBatch.DrawString(GameFont4, "DEF: " + GameObjects[PlayerObjectNumber].Defense + " ATT: " + GameObjects[PlayerObjectNumber].Attack, new Vector2(20, ScreenHeight - GameBattleInfoPosition + 250), Color.White);

            spriteBatch.DrawString(GameFont3, "TEKNIKA", new Vector2(ScreenWidth - 170, ScreenHeight - GameBattleInfoPosition + 170), Color.LightBlue);
            #endregion
            #region Draw Battle Name And Enemy Life
            // A GameEnemyTarget of -1 means no target, and the whole target section, dotted line
            // included, is skipped.
            if (GameEnemyTarget != -1)
            {
                // Each label is centred by subtracting half of its measured size from the screen's
                // middle.
                spriteBatch.DrawString(GameFont3, "TARGET:", new Vector2(ScreenWidth / 2 - GameFont3.MeasureString("TARGET:").Length() / 2f, ScreenHeight - GameBattleInfoPosition + 200), Color.Yellow);
                // Name falls back to an empty string, both for the draw call and for the
                // MeasureString that centres it.
                spriteBatch.DrawString(GameFont3, GameObjects[GameEnemyTarget].Name ?? "", new Vector2(ScreenWidth / 2 - GameFont3.MeasureString(GameObjects[GameEnemyTarget].Name ?? "").Length() / 2f, ScreenHeight - GameBattleInfoPosition + 220), Color.Yellow);
                spriteBatch.DrawString(GameFont3, "HP: " + GameObjects[GameEnemyTarget].Life + "/" + GameObjects[GameEnemyTarget].MaxLife, new Vector2(ScreenWidth / 2 - GameFont3.MeasureString("HP: " + GameObjects[GameEnemyTarget].Life + "/" + GameObjects[GameEnemyTarget].MaxLife).Length() / 2f, ScreenHeight - GameBattleInfoPosition + 260), Color.Yellow);

                //Draw a dotted line to the target
                bool Clear = false;
                // LineCount caps the dotted line at 200 steps.
                int LineCount = 0;
                // The line starts at the player position, offset on both axes by 16.
                Vector2 LinePoint = GameObjects[PlayerObjectNumber].Position + new Vector2(16, 16);
                Vector2 AddAmount = new Vector2();
                // Each step is one 25th of the offset from the line start to the target's centre;
                // a start of (100,100) and a centre of (350,200) give a step of (10,4).
                AddAmount.X = ((GameObjects[GameEnemyTarget].Position.X + (GameObjects[GameEnemyTarget].XBounds / 2) - LinePoint.X) / 25f);
                AddAmount.Y = ((GameObjects[GameEnemyTarget].Position.Y + (GameObjects[GameEnemyTarget].YBounds / 2) - LinePoint.Y) / 25f);

                // The range test uses the player's raw Position rather than the offset line start,
                // and it needs the player within 250 of the target's centre on both axes.
                if (GameObjects[PlayerObjectNumber].Position.X > GameObjects[GameEnemyTarget].Position.X + (GameObjects[GameEnemyTarget].XBounds / 2) - 250 &&
                    GameObjects[PlayerObjectNumber].Position.X < GameObjects[GameEnemyTarget].Position.X + (GameObjects[GameEnemyTarget].XBounds / 2) + 250 &&
                    GameObjects[PlayerObjectNumber].Position.Y > GameObjects[GameEnemyTarget].Position.Y + (GameObjects[GameEnemyTarget].YBounds / 2) - 250 &&
                    GameObjects[PlayerObjectNumber].Position.Y < GameObjects[GameEnemyTarget].Position.Y + (GameObjects[GameEnemyTarget].YBounds / 2) + 250)
                {
                    //The target is in range
                    Clear = true;
                }

                // Dots are drawn before each move, so the first dot is at the line start. The
                // point reaches the centre on the 25th step and stops there, giving 25 dots; the
                // 200 cap only bounds the loop otherwise.
                while (true)
                {
                    //Draw the line point, green if the target is in range
                    if (Clear)
                    {
                        // Dots are kept in world coordinates and converted to screen space by
                        // subtracting GameCamera, each drawn as a 3 by 3 square.
                        spriteBatch.Draw(PWhite, new Rectangle((int)LinePoint.X - GameCamera.X, (int)LinePoint.Y - GameCamera.Y, 3, 3), Color.Green);
                    }
                    else
                    {
                        spriteBatch.Draw(PWhite, new Rectangle((int)LinePoint.X - GameCamera.X, (int)LinePoint.Y - GameCamera.Y, 3, 3), Color.Red);
                    }

                    //Move along the line
                    LinePoint.X += AddAmount.X;
                    LinePoint.Y += AddAmount.Y;

                    //If the path crosses within range of target or is too long.. stop this process
                    if ((LinePoint.X > GameObjects[GameEnemyTarget].Position.X + (GameObjects[GameEnemyTarget].XBounds / 2) - 10 &&
                        LinePoint.X < GameObjects[GameEnemyTarget].Position.X + (GameObjects[GameEnemyTarget].XBounds / 2) + 10 &&
                        LinePoint.Y > GameObjects[GameEnemyTarget].Position.Y + (GameObjects[GameEnemyTarget].YBounds / 2) - 10 &&
                        LinePoint.Y < GameObjects[GameEnemyTarget].Position.Y + (GameObjects[GameEnemyTarget].YBounds / 2) + 10) ||
                        LineCount >= 200)
                    {
                        // The exit needs the point within 10 of the target's centre on both axes,
                        // or a count of 200.
                        break;
                    }
                    //Increment the count
                    LineCount++;
                }
            }
            #endregion
            //Draw all your unlocked skills
            for (int k = 0; k < 8; k++)
            {
                // Only unlocked skills among the 8 slots get an icon; icon k comes from
                // GameTileArt at index k + 18.
                if (GameObjects[PlayerObjectNumber].TeknikaSkills[k])
                {
                    if (GameObjects[PlayerObjectNumber].ArmedTeknika == k)
                    {
                        // Column is k % 4 and row is k / 4 at 40 pixel spacing; k = 5 lands at
                        // ScreenWidth - 130 and 240 below the panel offset.
                        spriteBatch.Draw(GameTileArt[k + 18], new Vector2(ScreenWidth - 170 + ((k % 4) * 40), ScreenHeight - GameBattleInfoPosition + 200 + ((k / 4) * 40)), Color.White);
                    }
                    else
                    {
                        // Unlocked skills that are not armed are drawn at half opacity, so the
                        // armed one stands out.
                        spriteBatch.Draw(GameTileArt[k + 18], new Vector2(ScreenWidth - 170 + ((k % 4) * 40), ScreenHeight - GameBattleInfoPosition + 200 + ((k / 4) * 40)), Color.White * 0.5f);
                    }
                }
            }
        }
    }
}
