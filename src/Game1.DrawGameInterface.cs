/*
 * Draws the in-game interface over the world each frame through the shared spriteBatch, reading
 * game state and assigning only its own locals. The drawing order is fixed: direction arrows
 * toward GameObjects[1] at one quest stage, then the first ten MenuBoxes, then the panel and
 * contents of whichever map menu GameMenuNumber selects, then the instruction panel, and last the
 * citizen dialogue panel. MenuMouseSelection decides which entry of the open menu is highlighted.
 * The same number means a different entry in each menu. ParseText wraps long text to a pixel
 * width, and DrawColorMenu draws the colour picker for menus 1 and 3. Every call is a spriteBatch
 * draw, so this must run between the batch's Begin and End.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace MicroTale
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Builds the whole interface from fields alone, without parameters or a return value.
        /// Later calls in the method are painted over earlier ones when the batch draws in call
        /// order, which puts the instruction panel and the dialogue over any open menu.
        /// </summary>
        private void DrawGameInterface()
        {
            // i is the loop counter for every loop below and is reset by each loop's initializer,
            // so no loop depends on the value an earlier one left behind.
            int i;
            string sLongText;
            // sLongText2 is used only by the citizen dialogue panel at the end.
            string sLongText2;
            // The arrows are drawn only while GameQuestReference is exactly 5; at any other value
            // this block draws nothing.
            if (GameQuestReference == 5)
            {

                //If the player is far left of the person he's talking to him, draw an arrow to indicate direction.
                if (GameObjects[PlayerObjectNumber].Position.X < GameObjects[1].Position.X - 700f)
                {
                    // Worked example: with the player at X = 100 and GameObjects[1] at X = 900,
                    // 100 is less than 900 - 700 = 200, so the right arrow appears. Inside the
                    // 700-unit band on each side no horizontal arrow is drawn.
                    spriteBatch.Draw(RightArrow, new Vector2(ScreenWidth - 128, ScreenHeight / 2 - 128), Color.LightBlue * 0.8f);
                }
                // Each axis is tested separately, so being far off both axes shows two arrows at
                // once, such as left and up.
                if (GameObjects[PlayerObjectNumber].Position.X > GameObjects[1].Position.X + 700f)
                {
                    spriteBatch.Draw(LeftArrow, new Vector2(0, ScreenHeight / 2 - 128), Color.LightBlue * 0.8f);
                }
                // Screen Y grows downward, so a player whose Y is more than 700 greater than the
                // target's is below it and gets the up arrow.
                if (GameObjects[PlayerObjectNumber].Position.Y > GameObjects[1].Position.Y + 700f)
                {
                    spriteBatch.Draw(UpArrow, new Vector2(ScreenWidth / 2 - 128, 0), Color.LightBlue * 0.8f);
                }
                if (GameObjects[PlayerObjectNumber].Position.Y < GameObjects[1].Position.Y - 700f)
                {
                    // Vertical arrows are offset 128 from the horizontal centre, and the down
                    // arrow sits 128 above the bottom edge, mirroring the right arrow's offset
                    // from the right edge.
                    spriteBatch.Draw(DownArrow, new Vector2(ScreenWidth / 2 - 128, ScreenHeight - 128), Color.LightBlue * 0.8f);
                }

            }
            // Only MenuBoxes 0 to 9 are drawn as art here. Boxes from index 10 up serve as the
            // map-menu panels below.
            for (i = 0; i < 10; i++)
            {
                if (MenuBoxes[i].Active)
                {
                    if (MenuBoxes[i].Hovered)
                    {
                        // A hovered box is drawn at its full BoxColor. Any other active box is
                        // drawn at 85% of that colour so the hovered one stands out.
                        spriteBatch.Draw(GameMenuArt[MenuBoxes[i].ArtNumber], MenuBoxes[i].Position, MenuBoxes[i].BoxColor);
                    }
                    else
                    {
                        spriteBatch.Draw(GameMenuArt[MenuBoxes[i].ArtNumber], MenuBoxes[i].Position, MenuBoxes[i].BoxColor * 0.85f);
                    }
                }
            }
            //Everything beyond this point applies to the menus that appear on the map
            if (GameMenuNumber > 0)
            {
                // The panel for menu n is MenuBoxes[n + 9], so menu 1 uses box 10 and menu 5 uses
                // box 14. Its Position is subtracted from the screen centre, so it works as an
                // offset from the centre and not as a screen position.
                if (GameMenuNumber == 4 && GamePrefabEditMode)
                {
                    // In airship editing, menu 4 swaps its box colour for slate grey. This is the
                    // only visual cue of the mode besides the header labels.
                    spriteBatch.Draw(PWhite, new Rectangle(ScreenWidth / 2 - (int)MenuBoxes[GameMenuNumber + 9].Position.X, ScreenHeight / 2 - (int)MenuBoxes[GameMenuNumber + 9].Position.Y, (int)MenuBoxes[GameMenuNumber + 9].Dimensions.X, (int)MenuBoxes[GameMenuNumber + 9].Dimensions.Y), Color.SlateGray * 0.85f);
                }
                else
                {
                    // Every menu number above zero gets this panel, including 2 and 5, which have
                    // no branch below. Menu 5 draws its contents after the instruction panel
                    // instead.
                    spriteBatch.Draw(PWhite, new Rectangle(ScreenWidth / 2 - (int)MenuBoxes[GameMenuNumber + 9].Position.X, ScreenHeight / 2 - (int)MenuBoxes[GameMenuNumber + 9].Position.Y, (int)MenuBoxes[GameMenuNumber + 9].Dimensions.X, (int)MenuBoxes[GameMenuNumber + 9].Dimensions.Y), MenuBoxes[GameMenuNumber + 9].BoxColor * 0.85f);
                }
                if (GameMenuNumber == 1)
                {
                    // A hovered entry is redrawn in GameFont2 at full black and moved left and up
                    // (here from +180,+200 to +150,+193). The un-hovered entry uses GameFont1 at
                    // half alpha.
                    if (MenuMouseSelection != 1)
                    {
                        spriteBatch.DrawString(GameFont1, "SAVE & EXIT", new Vector2(ScreenWidth / 2 + 180, ScreenHeight / 2 + 200), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "SAVE & EXIT", new Vector2(ScreenWidth / 2 + 150, ScreenHeight / 2 + 193), Color.Black);
                    }
                    // GameInventoryMode selects the tab. False shows MINING in full black and
                    // BUILDING faded to 0.4, and true reverses this. The 4 by 35 bar between the
                    // labels is drawn the same in both cases.
                    if (!GameInventoryMode)
                    {
                        spriteBatch.DrawString(GameFont1, "MINING", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 225), Color.Black);
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 37, ScreenHeight / 2 - 225, 4, 35), Color.Black);
                        spriteBatch.DrawString(GameFont1, "BUILDING", new Vector2(ScreenWidth / 2 - 30, ScreenHeight / 2 - 225), Color.Black * 0.4f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont1, "MINING", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 225), Color.Black * 0.4f);
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 37, ScreenHeight / 2 - 225, 4, 35), Color.Black);
                        spriteBatch.DrawString(GameFont1, "BUILDING", new Vector2(ScreenWidth / 2 - 30, ScreenHeight / 2 - 225), Color.Black);
                    }
                    // A 375 by 4 rule under the tabs and the close button at +310,-245 are drawn
                    // whatever the tab. Menu 3 and the dialogue panel use the same close-button
                    // position.
                    spriteBatch.Draw(PWhite, new Rectangle(ScreenWidth / 2 - 175, ScreenHeight / 2 - 190, 375, 4), Color.Black);
                    spriteBatch.Draw(XButton, new Vector2(ScreenWidth / 2 + 310, ScreenHeight / 2 - 245), Color.White);
                    // The tile picker, description, cost and requirement lines appear only on the
                    // BUILDING tab.
                    if (GameInventoryMode)
                    {
                        // Layer 0 is labelled Backings, layer 1 Building Blocks, and every other
                        // value falls to Frontings. The label turns red while MenuMouseSelection
                        // is 2.
                        if (GameSelectedTileLayer == 0)
                        {
                            if (MenuMouseSelection != 2)
                            {
                                spriteBatch.DrawString(GameFont1, "You're Viewing: Backings", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 180), Color.Black);
                            }
                            else
                            {
                                spriteBatch.DrawString(GameFont1, "You're Viewing: Backings", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 180), Color.Red);
                            }
                        }
                        else if (GameSelectedTileLayer == 1)
                        {
                            if (MenuMouseSelection != 2)
                            {
                                spriteBatch.DrawString(GameFont1, "You're Viewing: Building Blocks", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 180), Color.Black);
                            }
                            else
                            {
                                spriteBatch.DrawString(GameFont1, "You're Viewing: Building Blocks", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 180), Color.Red);
                            }
                        }
                        else
                        {
                            if (MenuMouseSelection != 2)
                            {
                                spriteBatch.DrawString(GameFont1, "You're Viewing: Frontings", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 180), Color.Black);
                            }
                            else
                            {
                                spriteBatch.DrawString(GameFont1, "You're Viewing: Frontings", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 180), Color.Red);
                            }
                        }
                        // Each layer passes a different final argument to TileFailsafe: 39 for
                        // backings, 99 for main tiles and 9 for frontings.
                        if (GameSelectedTileLayer == 0)
                        {
                            // Pages hold ten tiles and start at the selected type rounded down to
                            // a multiple of ten. For example, type 23 shows ids 20 to 29, and slot
                            // x = (i - 20) * 40, so id 23 lands in the fourth slot.
                            // Ids for which TileFailsafe returns true are skipped, which leaves
                            // that slot empty.
                            for (i = GameSelectedTileType / 10 * 10; i < GameSelectedTileType / 10 * 10 + 10; i++)
                            {
                                if (!TileFailsafe(i, 1, 0, 39))
                                {
                                    // The selected tile is drawn at its full TileColor, and the
                                    // other nine at half alpha.
                                    if (i == GameSelectedTileType)
                                    {
                                        spriteBatch.Draw(GameBackingArt[GameTiles[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), GameTiles[i].TileColor);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(GameBackingArt[GameTiles[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), GameTiles[i].TileColor * 0.5f);
                                    }
                                }
                            }
                        }
                        else if (GameSelectedTileLayer == 1)
                        {
                            for (i = GameSelectedTileType / 10 * 10; i < GameSelectedTileType / 10 * 10 + 10; i++)
                            {
                                if (!TileFailsafe(i, 1, 0, 99))
                                {
                                    if (i == GameSelectedTileType)
                                    {
                                        // A main-layer tile with ColorChanged set is previewed in
                                        // the current SelectedColor instead of its own TileColor,
                                        // both when selected and at half alpha when not.
                                        if (!GameTilesMain[i].ColorChanged)
                                        {
                                            spriteBatch.Draw(GameTileArt[GameTilesMain[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), GameTilesMain[i].TileColor);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(GameTileArt[GameTilesMain[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), SelectedColor);
                                        }
                                    }
                                    else
                                    {
                                        if (!GameTilesMain[i].ColorChanged)
                                        {
                                            spriteBatch.Draw(GameTileArt[GameTilesMain[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), GameTilesMain[i].TileColor * 0.5f);
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(GameTileArt[GameTilesMain[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), SelectedColor * 0.5f);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Frontings have no ColorChanged case and are always tinted with their
                            // own TileColor.
                            for (i = GameSelectedTileType / 10 * 10; i < GameSelectedTileType / 10 * 10 + 10; i++)
                            {
                                if (!TileFailsafe(i, 1, 0, 9))
                                {
                                    if (i == GameSelectedTileType)
                                    {
                                        spriteBatch.Draw(GameFrontingArt[GameTilesFronting[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), GameTilesFronting[i].TileColor);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(GameFrontingArt[GameTilesFronting[i].ArtNumber], new Vector2(ScreenWidth / 2 - 150 + (i - GameSelectedTileType / 10 * 10) * 40, ScreenHeight / 2 - 110), GameTilesFronting[i].TileColor * 0.5f);
                                    }
                                }
                            }
                        }
                        // MenuMouseSelection 3 and 4 are the picker's Previous and Next entries,
                        // shifted left and up when hovered, like SAVE & EXIT.
                        if (MenuMouseSelection != 3)
                        {
                            spriteBatch.DrawString(GameFont1, "Previous", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 - 60), Color.Black * 0.5f);
                        }
                        else
                        {
                            spriteBatch.DrawString(GameFont2, "Previous", new Vector2(ScreenWidth / 2 - 170, ScreenHeight / 2 - 67), Color.Black);
                        }
                        if (MenuMouseSelection != 4)
                        {
                            spriteBatch.DrawString(GameFont1, "Next", new Vector2(ScreenWidth / 2 + 150, ScreenHeight / 2 - 60), Color.Black * 0.5f);
                        }
                        else
                        {
                            spriteBatch.DrawString(GameFont2, "Next", new Vector2(ScreenWidth / 2 + 138, ScreenHeight / 2 - 67), Color.Black);
                        }
                        // sLongText is cleared first. Each layer branch then replaces it with the
                        // wrapped Data description of the selected tile.
                        sLongText = "";
                        // The description, cost and power lines use the same layout for all three
                        // layers, with only the source array changing. Any layer other than 0 or 1
                        // reads GameTilesFronting.
                        if (GameSelectedTileLayer == 0)
                        {
                            // ParseText is given a 450 width limit for the description text in
                            // GameFont4.
                            sLongText = ParseText(GameTiles[GameSelectedTileType].Data, 450, GameFont4);
                            // The wrapped text starts at the screen centre. Cost is drawn 90
                            // pixels lower and Power Needed 120 pixels lower, so a description
                            // taller than that overlaps them.
                            spriteBatch.DrawString(GameFont4, sLongText, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2), Color.Black);
                            spriteBatch.DrawString(GameFont4, "Cost: " + GameTiles[GameSelectedTileType].Cost, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 90), Color.Black);
                            spriteBatch.DrawString(GameFont4, "Power Needed: " + GameTiles[GameSelectedTileType].PowerNeeded, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 120), Color.Black);
                        }
                        else if (GameSelectedTileLayer == 1)
                        {
                            sLongText = ParseText(GameTilesMain[GameSelectedTileType].Data, 450, GameFont4);
                            spriteBatch.DrawString(GameFont4, sLongText, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2), Color.Black);
                            spriteBatch.DrawString(GameFont4, "Cost: " + GameTilesMain[GameSelectedTileType].Cost, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 90), Color.Black);
                            spriteBatch.DrawString(GameFont4, "Power Needed: " + GameTilesMain[GameSelectedTileType].PowerNeeded, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 120), Color.Black);
                        }
                        else
                        {
                            sLongText = ParseText(GameTilesFronting[GameSelectedTileType].Data, 450, GameFont4);
                            spriteBatch.DrawString(GameFont4, sLongText, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2), Color.Black);
                            spriteBatch.DrawString(GameFont4, "Cost: " + GameTilesFronting[GameSelectedTileType].Cost, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 90), Color.Black);
                            spriteBatch.DrawString(GameFont4, "Power Needed: " + GameTilesFronting[GameSelectedTileType].PowerNeeded, new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 120), Color.Black);
                        }
                        // Only the first nonzero requirement is shown, checked in the order Coal,
                        // Steel, PureGel, Morite, Terracite. Example: Coal 0, Steel 3 and Morite 5
                        // draw only "NEEDS (3) GOLD", with the Morite need not shown.
                        if (GameSelectedTileLayer == 0)
                        {
                            if (GameTiles[GameSelectedTileType].Coal > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTiles[GameSelectedTileType].Coal + ") COAL", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTiles[GameSelectedTileType].Steel > 0)
                            {
                                // The Steel count is displayed under the label GOLD, here and in
                                // the two layer branches below.
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTiles[GameSelectedTileType].Steel + ") GOLD", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTiles[GameSelectedTileType].PureGel > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTiles[GameSelectedTileType].PureGel + ") PUREGEL", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTiles[GameSelectedTileType].Morite > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTiles[GameSelectedTileType].Morite + ") MORITE", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTiles[GameSelectedTileType].Terracite > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTiles[GameSelectedTileType].Terracite + ") TERRACITE", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                        }
                        else if (GameSelectedTileLayer == 1)
                        {
                            if (GameTilesMain[GameSelectedTileType].Coal > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesMain[GameSelectedTileType].Coal + ") COAL", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesMain[GameSelectedTileType].Steel > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesMain[GameSelectedTileType].Steel + ") GOLD", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesMain[GameSelectedTileType].PureGel > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesMain[GameSelectedTileType].PureGel + ") PUREGEL", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesMain[GameSelectedTileType].Morite > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesMain[GameSelectedTileType].Morite + ") MORITE", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesMain[GameSelectedTileType].Terracite > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesMain[GameSelectedTileType].Terracite + ") TERRACITE", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                        }
                        else if (GameSelectedTileLayer == 2)
                        {
                            if (GameTilesFronting[GameSelectedTileType].Coal > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesFronting[GameSelectedTileType].Coal + ") COAL", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesFronting[GameSelectedTileType].Steel > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesFronting[GameSelectedTileType].Steel + ") GOLD", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesFronting[GameSelectedTileType].PureGel > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesFronting[GameSelectedTileType].PureGel + ") PUREGEL", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesFronting[GameSelectedTileType].Morite > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesFronting[GameSelectedTileType].Morite + ") MORITE", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                            else if (GameTilesFronting[GameSelectedTileType].Terracite > 0)
                            {
                                spriteBatch.DrawString(GameFont3, "NEEDS (" + GameTilesFronting[GameSelectedTileType].Terracite + ") TERRACITE", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 145), Color.Black);
                            }
                        }
                    }
                    // The player's five resource counts are drawn on both tabs. The embedded \n
                    // breaks the list into two lines after PureGel.
                    spriteBatch.DrawString(GameFont4, "YOUR RESOURCES: Coal(" + GameObjects[PlayerObjectNumber].Coal + "), Gold(" + GameObjects[PlayerObjectNumber].Steel + "), PureGel(" + GameObjects[PlayerObjectNumber].PureGel + "), \nMorite(" + GameObjects[PlayerObjectNumber].Morite + "), Terracite(" + GameObjects[PlayerObjectNumber].Terracite + ")", new Vector2(ScreenWidth / 2 - 150, ScreenHeight / 2 + 180), Color.Black);
                    // The colour picker is anchored 325 left and 225 up from the centre, the same
                    // anchor used by the character menu.
                    DrawColorMenu(new Vector2(ScreenWidth / 2 - 325, ScreenHeight / 2 - 225));
                }
                else if (GameMenuNumber == 3)
                {
                    // Menu 3 entries follow the hover pattern of menu 1. MenuMouseSelection 1 is
                    // Change Hair and 2 is Change Body.
                    if (MenuMouseSelection != 1)
                    {
                        spriteBatch.DrawString(GameFont1, "Change Hair", new Vector2(ScreenWidth / 2 + 140, ScreenHeight / 2 - 200), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Change Hair", new Vector2(ScreenWidth / 2 + 120, ScreenHeight / 2 - 207), Color.Black);
                    }
                    if (MenuMouseSelection != 2)
                    {
                        spriteBatch.DrawString(GameFont1, "Change Body", new Vector2(ScreenWidth / 2 + 140, ScreenHeight / 2 - 160), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Change Body", new Vector2(ScreenWidth / 2 + 120, ScreenHeight / 2 - 167), Color.Black);
                    }
                    // Each colour entry also stays highlighted while it is the chosen part:
                    // MenuSelectedCharacterPart 1 to 4 match Hair, Armor, Legs and Shoes Color, so
                    // the choice remains visible after the mouse moves away.
                    if (MenuMouseSelection != 3 && MenuSelectedCharacterPart != 1)
                    {
                        spriteBatch.DrawString(GameFont1, "Hair Color", new Vector2(ScreenWidth / 2 + 140, ScreenHeight / 2 - 120), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Hair Color", new Vector2(ScreenWidth / 2 + 120, ScreenHeight / 2 - 127), Color.Black);
                    }
                    if (MenuMouseSelection != 4 && MenuSelectedCharacterPart != 2)
                    {
                        spriteBatch.DrawString(GameFont1, "Armor Color", new Vector2(ScreenWidth / 2 + 140, ScreenHeight / 2 - 80), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Armor Color", new Vector2(ScreenWidth / 2 + 120, ScreenHeight / 2 - 87), Color.Black);
                    }
                    if (MenuMouseSelection != 5 && MenuSelectedCharacterPart != 3)
                    {
                        spriteBatch.DrawString(GameFont1, "Legs Color", new Vector2(ScreenWidth / 2 + 140, ScreenHeight / 2 - 40), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Legs Color", new Vector2(ScreenWidth / 2 + 120, ScreenHeight / 2 - 47), Color.Black);
                    }
                    if (MenuMouseSelection != 6 && MenuSelectedCharacterPart != 4)
                    {
                        spriteBatch.DrawString(GameFont1, "Shoes Color", new Vector2(ScreenWidth / 2 + 140, ScreenHeight / 2), Color.Black * 0.5f);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont2, "Shoes Color", new Vector2(ScreenWidth / 2 + 120, ScreenHeight / 2 - 7), Color.Black);
                    }
                    spriteBatch.Draw(XButton, new Vector2(ScreenWidth / 2 + 310, ScreenHeight / 2 - 245), Color.White);
                    DrawColorMenu(new Vector2(ScreenWidth / 2 - 325, ScreenHeight / 2 - 225));
                    // The preview stacks the body layers at the same spot, 16 pixels up and left
                    // of the centre. The sprite index is Direction * 3 + style + frame offset.
                    // Example: Direction 2, CoreStyle 0 and AnimationTimer 25 read
                    // FrameIndexes[2]; if that holds 1, CoreArt[7] is drawn. AnimationTimer / 10
                    // must stay within FrameIndexes.
                    spriteBatch.Draw(CoreArt[GameObjects[PlayerObjectNumber].Direction * 3 + GameObjects[PlayerObjectNumber].CoreStyle + GameObjects[PlayerObjectNumber].FrameIndexes[GameObjects[PlayerObjectNumber].AnimationTimer / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), Color.White);
                    if (GameObjects[PlayerObjectNumber].FrameIndexes[GameObjects[PlayerObjectNumber].AnimationTimer / 10] == 0)
                    {
                        // Hair is indexed as Direction + HairStyle, with no * 3 and no animation
                        // frame, so it does not animate.
                        spriteBatch.Draw(HairArt[GameObjects[PlayerObjectNumber].Direction + GameObjects[PlayerObjectNumber].HairStyle], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), GameObjects[PlayerObjectNumber].HairColor);
                    }
                    else
                    {
                        spriteBatch.Draw(HairArt[GameObjects[PlayerObjectNumber].Direction + GameObjects[PlayerObjectNumber].HairStyle], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), GameObjects[PlayerObjectNumber].HairColor);
                    }
                    // Armor, pants and shoes use the same Direction * 3 + style + frame formula as
                    // the core, each tinted with its own colour field. They are drawn after the
                    // hair, so where they overlap they cover it.
                    spriteBatch.Draw(ArmorArt[GameObjects[PlayerObjectNumber].Direction * 3 + GameObjects[PlayerObjectNumber].ArmorStyle + GameObjects[PlayerObjectNumber].FrameIndexes[GameObjects[PlayerObjectNumber].AnimationTimer / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), GameObjects[PlayerObjectNumber].ArmorColor);
                    spriteBatch.Draw(PantsArt[GameObjects[PlayerObjectNumber].Direction * 3 + GameObjects[PlayerObjectNumber].LegsStyle + GameObjects[PlayerObjectNumber].FrameIndexes[GameObjects[PlayerObjectNumber].AnimationTimer / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), GameObjects[PlayerObjectNumber].LegColor);
                    spriteBatch.Draw(ShoeArt[GameObjects[PlayerObjectNumber].Direction * 3 + GameObjects[PlayerObjectNumber].ShoesStyle + GameObjects[PlayerObjectNumber].FrameIndexes[GameObjects[PlayerObjectNumber].AnimationTimer / 10]], new Vector2(ScreenWidth / 2 - 16, ScreenHeight / 2 - 16), GameObjects[PlayerObjectNumber].ShoeColor);
                    // The equipped weapon and armor names are drawn below the preview, each with
                    // its Attack or Defense value in parentheses.
                    spriteBatch.DrawString(GameFont3, "WEAPON: " + GameObjects[PlayerObjectNumber].WeaponName + " (" + GameObjects[PlayerObjectNumber].Attack + ")", new Vector2(ScreenWidth / 2 - 100, ScreenHeight / 2 + 100), Color.Black);
                    spriteBatch.DrawString(GameFont3, "ARMOR: " + GameObjects[PlayerObjectNumber].DefenseName + " (" + GameObjects[PlayerObjectNumber].Defense + ")", new Vector2(ScreenWidth / 2 - 100, ScreenHeight / 2 + 150), Color.Black);
                }
                else if (GameMenuNumber == 4)
                {
                    // The 16 horizontal and 21 vertical lines outline that 20 by 15 grid. The 640
                    // by 480 frame matches it only when TileSize is 32.
                    for (i = 0; i < 16; i++)
                    {
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 320, ScreenHeight / 2 - 240 + i * TileSize, 640, 1), Color.White);
                    }
                    for (i = 0; i < 21; i++)
                    {
                        spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth / 2 - 320 + i * TileSize, ScreenHeight / 2 - 240, 1, 480), Color.White);
                    }
                    if (!GamePrefabEditMode)
                    {
                        // The 300 cells form a 20 by 15 grid in row-major order: cell i sits in
                        // column i % 20 and row i / 20. Example: cell 47 is column 7, row 2, drawn
                        // 7 * TileSize right and 2 * TileSize down from the frame's top-left
                        // corner.
                        for (i = 0; i < 300; i++)
                        {
                            // Each layer entry is a tile id into that layer's tile table, and
                            // cells whose tile is not Active are left blank. The layers are drawn
                            // backing, then main, then fronting, so frontings are painted on top.
                            if (GameTiles[Prefabs[GameSelectedPrefab].Layer1[i]].Active)
                            {
                                if (!GameTiles[Prefabs[GameSelectedPrefab].Layer1[i]].ColorChanged)
                                {
                                    // In the prefab view, backing tiles without ColorChanged are
                                    // drawn untinted in White instead of their TileColor.
                                    // Recoloured ones take their ColorArray entry at the tile id.
                                    spriteBatch.Draw(GameBackingArt[GameTiles[Prefabs[GameSelectedPrefab].Layer1[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(GameBackingArt[GameTiles[Prefabs[GameSelectedPrefab].Layer1[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), ColorArray[Prefabs[GameSelectedPrefab].Layer1[i]]);
                                }
                            }
                        }
                        for (i = 0; i < 300; i++)
                        {
                            if (GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].Active)
                            {
                                if (!GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].ColorChanged)
                                {
                                    // Main-layer cells keep their TileColor unless the tile has
                                    // ColorChanged set. In that case the cell's own Layer2Colors
                                    // index picks the ColorArray entry, so the same tile can show
                                    // different colours in different cells.
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].TileColor);
                                }
                                else
                                {
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[Prefabs[GameSelectedPrefab].Layer2[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), ColorArray[Prefabs[GameSelectedPrefab].Layer2Colors[i]]);
                                }
                            }
                        }
                        for (i = 0; i < 300; i++)
                        {
                            if (GameTilesFronting[Prefabs[GameSelectedPrefab].Layer3[i]].Active)
                            {
                                // Fronting cells are always drawn in White.
                                spriteBatch.Draw(GameFrontingArt[GameTilesFronting[Prefabs[GameSelectedPrefab].Layer3[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), Color.White);
                            }
                        }
                    }
                    else
                    {
                        // The airship view reads AirshipPrefabs[GameSelectedAirship] through the
                        // same grid mapping. Here backing tiles always use their TileColor, and
                        // only the main layer honours ColorChanged.
                        for (i = 0; i < 300; i++)
                        {
                            if (GameTiles[AirshipPrefabs[GameSelectedAirship].Layer1[i]].Active)
                            {
                                spriteBatch.Draw(GameBackingArt[GameTiles[AirshipPrefabs[GameSelectedAirship].Layer1[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), GameTiles[AirshipPrefabs[GameSelectedAirship].Layer1[i]].TileColor);
                            }
                        }
                        for (i = 0; i < 300; i++)
                        {
                            if (GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].Active)
                            {
                                if (!GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].ColorChanged)
                                {
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].TileColor);
                                }
                                else
                                {
                                    spriteBatch.Draw(GameTileArt[GameTilesMain[AirshipPrefabs[GameSelectedAirship].Layer2[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), ColorArray[AirshipPrefabs[GameSelectedAirship].Layer2Colors[i]]);
                                }
                            }
                        }
                        for (i = 0; i < 300; i++)
                        {
                            if (GameTilesFronting[AirshipPrefabs[GameSelectedAirship].Layer3[i]].Active)
                            {
                                spriteBatch.Draw(GameFrontingArt[GameTilesFronting[AirshipPrefabs[GameSelectedAirship].Layer3[i]].ArtNumber], new Vector2(ScreenWidth / 2 - 320 + i % 20 * TileSize, ScreenHeight / 2 - 240 + i / 20 * TileSize), Color.White);
                            }
                        }
                    }
                    // The active mode's header is full black and the other is half alpha. The
                    // shown number is the index plus one, so index 0 reads as #1.
                    if (!GamePrefabEditMode)
                    {
                        spriteBatch.DrawString(GameFont4, "PREFAB EDITING", new Vector2(ScreenWidth / 2 - 345, ScreenHeight / 2 - 285), Color.Black);
                        spriteBatch.DrawString(GameFont4, "AIRSHIP EDITING", new Vector2(ScreenWidth / 2 + 225, ScreenHeight / 2 - 285), Color.Black * 0.5f);
                        spriteBatch.DrawString(GameFont4, "PREFAB #" + (GameSelectedPrefab + 1), new Vector2(ScreenWidth / 2 - 40, ScreenHeight / 2 - 285), Color.Black);
                        spriteBatch.DrawString(GameFont4, "POWER COST: " + Prefabs[GameSelectedPrefab].Power, new Vector2(ScreenWidth / 2 - 60, ScreenHeight / 2 + 265), Color.Black);
                        spriteBatch.DrawString(GameFont4, "COST: " + Prefabs[GameSelectedPrefab].Cost, new Vector2(ScreenWidth / 2 - 240, ScreenHeight / 2 + 265), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont4, "PREFAB EDITING", new Vector2(ScreenWidth / 2 - 345, ScreenHeight / 2 - 285), Color.Black * 0.5f);
                        spriteBatch.DrawString(GameFont4, "AIRSHIP EDITING", new Vector2(ScreenWidth / 2 + 225, ScreenHeight / 2 - 285), Color.Black);
                        spriteBatch.DrawString(GameFont4, "AIRSHIP #" + (GameSelectedAirship + 1), new Vector2(ScreenWidth / 2 - 40, ScreenHeight / 2 - 285), Color.Black);
                        spriteBatch.DrawString(GameFont4, "POWER COST: " + AirshipPrefabs[GameSelectedAirship].Power, new Vector2(ScreenWidth / 2 - 60, ScreenHeight / 2 + 265), Color.Black);
                        spriteBatch.DrawString(GameFont4, "COST: " + AirshipPrefabs[GameSelectedAirship].Cost, new Vector2(ScreenWidth / 2 - 240, ScreenHeight / 2 + 265), Color.Black);
                        spriteBatch.DrawString(GameFont4, "WEIGHT: " + AirshipPrefabs[GameSelectedAirship].Weight, new Vector2(ScreenWidth / 2 - 180, ScreenHeight / 2 - 285), Color.Black);
                        spriteBatch.DrawString(GameFont4, "LIFT: " + AirshipPrefabs[GameSelectedAirship].Lift, new Vector2(ScreenWidth / 2 + 100, ScreenHeight / 2 - 285), Color.Black);
                    }
                    // In menu 4, MenuMouseSelection 1 and 2 mean PREVIOUS and NEXT. Hovering only
                    // changes the alpha, with no font swap or offset.
                    if (MenuMouseSelection == 1)
                    {
                        spriteBatch.DrawString(GameFont4, "PREVIOUS", new Vector2(ScreenWidth / 2 - 345, ScreenHeight / 2 + 265), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont4, "PREVIOUS", new Vector2(ScreenWidth / 2 - 345, ScreenHeight / 2 + 265), Color.Black * 0.5f);
                    }
                    if (MenuMouseSelection == 2)
                    {
                        spriteBatch.DrawString(GameFont4, "NEXT", new Vector2(ScreenWidth / 2 + 300, ScreenHeight / 2 + 265), Color.Black);
                    }
                    else
                    {
                        spriteBatch.DrawString(GameFont4, "NEXT", new Vector2(ScreenWidth / 2 + 300, ScreenHeight / 2 + 265), Color.Black * 0.5f);
                    }
                }
            }
            // The instruction panel is a 400 by 300 box at 70% black in the bottom-right corner.
            // Text starts 10 pixels in and wraps at 380, which leaves a 10-pixel margin on the
            // right as well. Since it comes after the menus, it covers any menu beneath it.
            if (GameInstructionMode)
            {
                sLongText = ParseText(GameInstructionContents[CurrentGameInstruction], 380, GameFont4);
                spriteBatch.Draw(PBlack, new Rectangle(ScreenWidth - 400, ScreenHeight - 300, 400, 300), Color.Black * 0.7f);
                spriteBatch.DrawString(GameFont2, GameInstructionTitles[CurrentGameInstruction], new Vector2(ScreenWidth - 390, ScreenHeight - 290), Color.White);
                spriteBatch.DrawString(GameFont4, sLongText, new Vector2(ScreenWidth - 390, ScreenHeight - 250), Color.White);
                // Previous is hidden at entry 0 and Next at entry 49, so paging is bounded to
                // entries 0 to 49, and CurrentGameInstruction must index both
                // GameInstructionContents and GameInstructionTitles.
                if (CurrentGameInstruction != 0)
                {
                    spriteBatch.DrawString(GameFont3, "Previous", new Vector2(ScreenWidth - 395, ScreenHeight - 30), Color.Red);
                }
                if (CurrentGameInstruction != 49)
                {
                    spriteBatch.DrawString(GameFont3, "Next", new Vector2(ScreenWidth - 70, ScreenHeight - 30), Color.Red);
                }

            }
            // Menu 5's panel was already drawn by the shared panel code above. Only its close
            // button, the citizen's name in yellow and the speech wrapped at 600 pixels in
            // GameFont3 are added here, after and therefore over the instruction panel.
            if (GameMenuNumber == 5)
            {
                spriteBatch.Draw(XButton, new Vector2(ScreenWidth / 2 + 310, ScreenHeight / 2 - 245), Color.White);
                spriteBatch.DrawString(GameFont1, GameCitizenName, new Vector2(ScreenWidth / 2 - 300, ScreenHeight / 2 - 200), Color.Yellow);
                sLongText2 = ParseText(GameCitizenSpeak, 600, GameFont3);
                spriteBatch.DrawString(GameFont3, sLongText2, new Vector2(ScreenWidth / 2 - 300, ScreenHeight / 2 - 110), Color.White);
            }
        }
    }



}
