/*
 * Turns each frame's mouse state into changes to the in-game interface: four icons, the
 * instruction pages, the inventory (menu 1), the weapons menu (3), the prefab and airship editor
 * (4) and a close box shared by menus 1, 3 and 5. RunGameInterface tests the cursor against fixed
 * boxes measured from the screen centre and sets MenuMouseSelection for the entry under it. It
 * also changes shared fields such as GameMenuNumber, the chosen tile layer and type, the player's
 * styles and the prefab cell arrays. Icons are read before the menus, so the order of the blocks
 * decides which box acts on a click. Each editor edit ends with GetPrefabCostAndPower summing the
 * 300 cells into a cost and a power.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs every frame of the world: the I, W, M and ? icons, the instruction box and the
        /// open in-game menu. Hit boxes follow where DrawGameInterface draws each item, and a click
        /// needs a fresh press, as in ProcessMenu.
        /// </summary>
        private void RunGameInterface()
        {
            // True only on the first frame the left button is down, so holding it clicks once. The
            // editor grid near the end reads the held button instead.
            bool LeftClicked = CurrentMouseState.LeftButton == ButtonState.Pressed && PreviousMouseState.LeftButton == ButtonState.Released;
            // Reset every frame so only the entry under the cursor this frame is highlighted.
            MenuMouseSelection = 0;

            // Blue mining, green building and red battle cursors, as the tutorial tells them.
            if (GameBattleMode)
                CurrentCursor = 3;
            else if (GameInventoryMode)
                CurrentCursor = 2;
            else
                CurrentCursor = 1;

            // A press taken by an open menu must not also act on the world once the menu closes;
            // Update clears the flag when the button is released.
            if (GameMenuNumber > 0 && CurrentMouseState.LeftButton == ButtonState.Pressed)
                GameMenuFailSafe = true;

            #region Icons
            // Only the first four entries of MenuBoxes are tested. Each loses Hovered every frame
            // and gets it back only while the cursor is strictly inside its box, so a pixel on the
            // edge counts as outside.
            for (int i = 0; i < 4; i++)
            {
                MenuBoxes[i].Hovered = false;
                if (CurrentMouseState.X > MenuBoxes[i].Position.X && CurrentMouseState.X < MenuBoxes[i].Position.X + MenuBoxes[i].Dimensions.X && CurrentMouseState.Y > MenuBoxes[i].Position.Y && CurrentMouseState.Y < MenuBoxes[i].Position.Y + MenuBoxes[i].Dimensions.Y)
                {
                    MenuBoxes[i].Hovered = true;
                    if (LeftClicked)
                    {
                        // The ? icon (MenuReference 2) shows or hides the instructions; the others
                        // open their menu, or close it when it is the one already open.
                        if (MenuBoxes[i].MenuReference == 2)
                            GameInstructionMode = !GameInstructionMode;
                        else if (GameMenuNumber == MenuBoxes[i].MenuReference)
                            GameMenuNumber = 0;
                        else
                            GameMenuNumber = MenuBoxes[i].MenuReference;
                        GameMenuFailSafe = true;
                        // The press is taken, so the menu it opens does not also read it this
                        // frame (the M icon lies inside the editor's PREFAB EDITING caption).
                        LeftClicked = false;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
            }
            #endregion

            #region Instruction Box
            // The bar is the bottom 30 pixels of the screen. With ScreenWidth 800, Previous
            // answers for X from 406 to 499 and Next for X from 731 up.
            if (GameInstructionMode && CurrentMouseState.Y > ScreenHeight - 30)
            {
                // Previous and Next are only drawn, and only act, inside pages 0 to 49.
                if (CurrentGameInstruction != 0 && CurrentMouseState.X > ScreenWidth - 395 && CurrentMouseState.X < ScreenWidth - 300)
                {
                    if (LeftClicked)
                    {
                        // The != 0 test above keeps the page from going below 0.
                        CurrentGameInstruction--;
                        GameMenuFailSafe = true;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // The page can only grow while it is below NumOfGameInstructions - 1, so it never
                // passes the last page.
                if (CurrentGameInstruction != NumOfGameInstructions - 1 && CurrentMouseState.X > ScreenWidth - 70)
                {
                    if (LeftClicked)
                    {
                        CurrentGameInstruction++;
                        GameMenuFailSafe = true;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
            }
            #endregion

            //Inventory
            if (GameMenuNumber == 1)
            {
                // This box leaves the world: the map and the menu characters are written, GameMode
                // becomes 1 and GeneralFade starts at 1.0. The return ends this frame's interface
                // handling, so no later box also acts on the click.
                if (CurrentMouseState.X > ScreenWidth / 2 + 150 && CurrentMouseState.X < ScreenWidth / 2 + 330 && CurrentMouseState.Y > ScreenHeight / 2 + 193 && CurrentMouseState.Y < ScreenHeight / 2 + 230)
                {
                    MenuMouseSelection = 1;
                    if (LeftClicked)
                    {
                        // The player object is the menu character itself, so saving both files
                        // keeps what was gained for the next visit.
                        SaveMap(CurrentGameMap);
                        SaveMenuCharacters();
                        GameMenuNumber = 0;
                        GameMode = 1;
                        GeneralFade = 1.0f;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                        return;
                    }
                }
                // The two tabs at the top set the mode that also picks the cursor above. The left
                // one turns GameInventoryMode off (blue mining cursor), the right one turns it on
                // (green building cursor).
                if (CurrentMouseState.X > ScreenWidth / 2 - 150 && CurrentMouseState.X < ScreenWidth / 2 - 40 && CurrentMouseState.Y > ScreenHeight / 2 - 225 && CurrentMouseState.Y < ScreenHeight / 2 - 195)
                {
                    if (LeftClicked)
                    {
                        GameInventoryMode = false;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth / 2 - 30 && CurrentMouseState.X < ScreenWidth / 2 + 90 && CurrentMouseState.Y > ScreenHeight / 2 - 225 && CurrentMouseState.Y < ScreenHeight / 2 - 195)
                {
                    if (LeftClicked)
                    {
                        GameInventoryMode = true;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // The layer and tile picker answer only in building mode. The colour picker at the
                // end of this menu runs in both modes.
                if (GameInventoryMode)
                {
                    // Backings, building blocks and frontings hold 40, 100 and 10 tiles.
                    int LayerSize = GameSelectedTileLayer == 0 ? NumOfBackingTypes : (GameSelectedTileLayer == 1 ? NumOfTileTypes : NumOfFrontingTypes);
                    if (CurrentMouseState.X > ScreenWidth / 2 - 150 && CurrentMouseState.X < ScreenWidth / 2 + 150 && CurrentMouseState.Y > ScreenHeight / 2 - 180 && CurrentMouseState.Y < ScreenHeight / 2 - 150)
                    {
                        MenuMouseSelection = 2;
                        if (LeftClicked)
                        {
                            // Building blocks, then frontings, then backings, then back.
                            if (GameSelectedTileLayer == 1)
                            {
                                GameSelectedTileLayer = 2;
                                LayerSize = NumOfFrontingTypes;
                            }
                            else if (GameSelectedTileLayer == 2)
                            {
                                GameSelectedTileLayer = 0;
                                LayerSize = NumOfBackingTypes;
                            }
                            else
                            {
                                GameSelectedTileLayer = 1;
                                LayerSize = NumOfTileTypes;
                            }
                            // A type past the end of the new layer falls back to 0. For example,
                            // type 57 on building blocks becomes 0 on frontings, whose tiles run
                            // from 0 to 9.
                            if (GameSelectedTileType >= LayerSize)
                                GameSelectedTileType = 0;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                    // The ten tiles of the page are drawn 40 pixels apart from ScreenWidth / 2 -
                    // 150, as in DrawGameInterface.
                    for (int i = 0; i < 10; i++)
                    {
                        if (CurrentMouseState.X > ScreenWidth / 2 - 150 + i * 40 && CurrentMouseState.X < ScreenWidth / 2 - 150 + i * 40 + TileSize && CurrentMouseState.Y > ScreenHeight / 2 - 110 && CurrentMouseState.Y < ScreenHeight / 2 - 110 + TileSize)
                        {
                            // GameSelectedTileType / 10 * 10 is the first tile of the shown page.
                            // With type 37 the page starts at 30, and clicking slot 4 picks 34.
                            // The new index is checked by TileFailsafe against 0 and LayerSize - 1
                            // before it is taken.
                            if (LeftClicked && !TileFailsafe(GameSelectedTileType / 10 * 10 + i, 1, 0, LayerSize - 1))
                            {
                                GameSelectedTileType = GameSelectedTileType / 10 * 10 + i;
                                SoundEffects[7].Play(SFXVolume, 0, 0);
                            }
                        }
                    }
                    if (CurrentMouseState.X > ScreenWidth / 2 - 170 && CurrentMouseState.X < ScreenWidth / 2 - 60 && CurrentMouseState.Y > ScreenHeight / 2 - 67 && CurrentMouseState.Y < ScreenHeight / 2 - 35)
                    {
                        MenuMouseSelection = 3;
                        // Paging moves the type by whole tens, so the slot within the page is
                        // kept. Going back stops at page 0.
                        if (LeftClicked && GameSelectedTileType >= 10)
                        {
                            GameSelectedTileType -= 10;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                    if (CurrentMouseState.X > ScreenWidth / 2 + 138 && CurrentMouseState.X < ScreenWidth / 2 + 210 && CurrentMouseState.Y > ScreenHeight / 2 - 67 && CurrentMouseState.Y < ScreenHeight / 2 - 35)
                    {
                        MenuMouseSelection = 4;
                        // Going forward needs the result to stay under LayerSize. On building
                        // blocks 85 goes to 95, but 95 stays where it is.
                        if (LeftClicked && GameSelectedTileType + 10 < LayerSize)
                        {
                            GameSelectedTileType += 10;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                }
                // The colour picker shares its top-left corner with the one in the weapons menu
                // below.
                ProcessColorMenu(new Vector2(ScreenWidth / 2 - 325, ScreenHeight / 2 - 225));
            }
            //Weapons
            if (GameMenuNumber == 3)
            {
                if (CurrentMouseState.X > ScreenWidth / 2 + 120 && CurrentMouseState.X < ScreenWidth / 2 + 300 && CurrentMouseState.Y > ScreenHeight / 2 - 207 && CurrentMouseState.Y < ScreenHeight / 2 - 175)
                {
                    MenuMouseSelection = 1;
                    if (LeftClicked)
                    {
                        // Steps by 2 like the character screen; each unlocked helmet adds one
                        // style after the first ten.
                        GameObjects[PlayerObjectNumber].HairStyle += 2;
                        // With no helmets unlocked the style runs 0, 2, up to 18, and then 20
                        // wraps to 0. With three helmets unlocked the top style is 24.
                        if (GameObjects[PlayerObjectNumber].HairStyle > 18 + GameUnlockedHelmets * 2)
                            GameObjects[PlayerObjectNumber].HairStyle = 0;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth / 2 + 120 && CurrentMouseState.X < ScreenWidth / 2 + 300 && CurrentMouseState.Y > ScreenHeight / 2 - 167 && CurrentMouseState.Y < ScreenHeight / 2 - 135)
                {
                    MenuMouseSelection = 2;
                    if (LeftClicked)
                    {
                        // The core style cycles through 0, 6 and 12, then back to 0.
                        GameObjects[PlayerObjectNumber].CoreStyle += 6;
                        if (GameObjects[PlayerObjectNumber].CoreStyle > 12)
                            GameObjects[PlayerObjectNumber].CoreStyle = 0;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // Hair, Armor, Legs and Shoes Color sit 40 pixels apart and choose parts 1 to 4.
                for (int i = 0; i < 4; i++)
                {
                    if (CurrentMouseState.X > ScreenWidth / 2 + 120 && CurrentMouseState.X < ScreenWidth / 2 + 300 && CurrentMouseState.Y > ScreenHeight / 2 - 127 + i * 40 && CurrentMouseState.Y < ScreenHeight / 2 - 95 + i * 40)
                    {
                        // Rows 0 to 3 highlight as selections 3 to 6.
                        MenuMouseSelection = 3 + i;
                        if (LeftClicked)
                        {
                            MenuSelectedCharacterPart = 1 + i;
                            SoundEffects[7].Play(SFXVolume, 0, 0);
                        }
                    }
                }
                ProcessColorMenu(new Vector2(ScreenWidth / 2 - 325, ScreenHeight / 2 - 225));
            }
            //Prefab and airship editor
            if (GameMenuNumber == 4)
            {
                // The left caption clears GamePrefabEditMode and the right one sets it. When it is
                // set, everything below reads and writes AirshipPrefabs instead of Prefabs.
                if (CurrentMouseState.X > ScreenWidth / 2 - 345 && CurrentMouseState.X < ScreenWidth / 2 - 200 && CurrentMouseState.Y > ScreenHeight / 2 - 285 && CurrentMouseState.Y < ScreenHeight / 2 - 260)
                {
                    if (LeftClicked)
                    {
                        GamePrefabEditMode = false;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth / 2 + 225 && CurrentMouseState.X < ScreenWidth / 2 + 345 && CurrentMouseState.Y > ScreenHeight / 2 - 285 && CurrentMouseState.Y < ScreenHeight / 2 - 260)
                {
                    if (LeftClicked)
                    {
                        GamePrefabEditMode = true;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth / 2 - 345 && CurrentMouseState.X < ScreenWidth / 2 - 260 && CurrentMouseState.Y > ScreenHeight / 2 + 265 && CurrentMouseState.Y < ScreenHeight / 2 + 290)
                {
                    MenuMouseSelection = 1;
                    if (LeftClicked)
                    {
                        // Either index moves by one and stays within 0 to NumOfPrefabs - 1. The
                        // airship index uses that same bound.
                        if (!GamePrefabEditMode && GameSelectedPrefab > 0)
                            GameSelectedPrefab--;
                        else if (GamePrefabEditMode && GameSelectedAirship > 0)
                            GameSelectedAirship--;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                if (CurrentMouseState.X > ScreenWidth / 2 + 300 && CurrentMouseState.X < ScreenWidth / 2 + 345 && CurrentMouseState.Y > ScreenHeight / 2 + 265 && CurrentMouseState.Y < ScreenHeight / 2 + 290)
                {
                    MenuMouseSelection = 2;
                    if (LeftClicked)
                    {
                        if (!GamePrefabEditMode && GameSelectedPrefab < NumOfPrefabs - 1)
                            GameSelectedPrefab++;
                        else if (GamePrefabEditMode && GameSelectedAirship < NumOfPrefabs - 1)
                            GameSelectedAirship++;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
                // Cell i of the 20 by 15 grid is at column i % 20, row i / 20, TileSize
                // pixels a cell, from ScreenWidth / 2 - 320, ScreenHeight / 2 - 240.
                if (CurrentMouseState.X > ScreenWidth / 2 - 320 && CurrentMouseState.X < ScreenWidth / 2 + 320 && CurrentMouseState.Y > ScreenHeight / 2 - 240 && CurrentMouseState.Y < ScreenHeight / 2 + 240)
                {
                    // With ScreenWidth 800, ScreenHeight 600 and TileSize 32, the mouse at (450,
                    // 100) is 370 and 40 pixels into the grid, giving column 11, row 1, cell 31.
                    // The strict bounds keep the cell within 0 to 299 when TileSize is 32.
                    int Cell = (CurrentMouseState.X - (ScreenWidth / 2 - 320)) / TileSize + (CurrentMouseState.Y - (ScreenHeight / 2 - 240)) / TileSize * 20;
                    // Arrays are references, so writing through these locals changes the stored
                    // prefab or airship prefab itself.
                    int[] Layer1 = GamePrefabEditMode ? AirshipPrefabs[GameSelectedAirship].Layer1 : Prefabs[GameSelectedPrefab].Layer1;
                    int[] Layer2 = GamePrefabEditMode ? AirshipPrefabs[GameSelectedAirship].Layer2 : Prefabs[GameSelectedPrefab].Layer2;
                    int[] Layer2Colors = GamePrefabEditMode ? AirshipPrefabs[GameSelectedAirship].Layer2Colors : Prefabs[GameSelectedPrefab].Layer2Colors;
                    int[] Layer3 = GamePrefabEditMode ? AirshipPrefabs[GameSelectedAirship].Layer3 : Prefabs[GameSelectedPrefab].Layer3;
                    // Held buttons paint or clear every cell the mouse crosses; tiles go in for
                    // free.
                    if (CurrentMouseState.LeftButton == ButtonState.Pressed)
                    {
                        // The left button wins when both buttons are held, and only the selected
                        // layer is written.
                        if (GameSelectedTileLayer == 0)
                            Layer1[Cell] = GameSelectedTileType;
                        else if (GameSelectedTileLayer == 1)
                        {
                            Layer2[Cell] = GameSelectedTileType;
                            // Layer2Colors is written only for tiles that take a colour; other
                            // cells keep the value they already hold.
                            if (GameTilesMain[GameSelectedTileType].ColorChanged)
                                Layer2Colors[Cell] = SelectedColorReference;
                        }
                        else
                            Layer3[Cell] = GameSelectedTileType;
                    }
                    else if (CurrentMouseState.RightButton == ButtonState.Pressed)
                    {
                        // The right button empties all three layers of the cell but leaves its
                        // colour entry unchanged.
                        Layer1[Cell] = 0;
                        Layer2[Cell] = 0;
                        Layer3[Cell] = 0;
                    }
                    else
                        return;

                    // The totals follow the cells.
                    if (GamePrefabEditMode)
                    {
                        // The totals are worked out again on every frame a button is held over the
                        // grid, so they always match the cells.
                        GetPrefabCostAndPower(Layer1, Layer2, Layer3, out AirshipPrefabs[GameSelectedAirship].Cost, out AirshipPrefabs[GameSelectedAirship].Power);
                        // Weight and lift as GetAirshipLiftAndWeight works them out aboard: the
                        // weight of every layer of every cell, and 12 lift for each engine (main
                        // tile Type 1).
                        AirshipPrefabs[GameSelectedAirship].Weight = 0;
                        AirshipPrefabs[GameSelectedAirship].Lift = 0;
                        // The 300 cells are the 20 by 15 grid. For example, a ship with three
                        // engines gets 36 lift.
                        for (int i = 0; i < 300; i++)
                        {
                            AirshipPrefabs[GameSelectedAirship].Weight += GameTiles[Layer1[i]].Weight + GameTilesMain[Layer2[i]].Weight + GameTilesFronting[Layer3[i]].Weight;
                            if (GameTilesMain[Layer2[i]].Type == 1)
                                AirshipPrefabs[GameSelectedAirship].Lift += 12;
                        }
                    }
                    else
                        GetPrefabCostAndPower(Layer1, Layer2, Layer3, out Prefabs[GameSelectedPrefab].Cost, out Prefabs[GameSelectedPrefab].Power);
                }
            }
            // The red X of the inventory, weapons and dialogue menus.
            if (GameMenuNumber == 1 || GameMenuNumber == 3 || GameMenuNumber == 5)
            {
                // The close box is 32 pixels square from (ScreenWidth / 2 + 310, ScreenHeight / 2
                // - 245). It shuts whichever of the three menus is open.
                if (CurrentMouseState.X > ScreenWidth / 2 + 310 && CurrentMouseState.X < ScreenWidth / 2 + 310 + 32 && CurrentMouseState.Y > ScreenHeight / 2 - 245 && CurrentMouseState.Y < ScreenHeight / 2 - 245 + 32)
                {
                    if (LeftClicked)
                    {
                        GameMenuNumber = 0;
                        SoundEffects[7].Play(SFXVolume, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// A prefab costs nine tenths of what its tiles cost one by one, and needs the power of
        /// all of them. Only active tiles count, so empty cells are free.
        /// </summary>
        private void GetPrefabCostAndPower(int[] Layer1, int[] Layer2, int[] Layer3, out int Cost, out int Power)
        {
            // Both totals start at 0, and a layer's tile adds to them only when that tile is
            // Active. All 300 entries of each array are read, and each entry is used directly as
            // an index into its tile table.
            Cost = 0;
            Power = 0;
            for (int i = 0; i < 300; i++)
            {
                if (GameTiles[Layer1[i]].Active)
                {
                    Cost += GameTiles[Layer1[i]].Cost;
                    Power += GameTiles[Layer1[i]].PowerNeeded;
                }
                if (GameTilesMain[Layer2[i]].Active)
                {
                    Cost += GameTilesMain[Layer2[i]].Cost;
                    Power += GameTilesMain[Layer2[i]].PowerNeeded;
                }
                if (GameTilesFronting[Layer3[i]].Active)
                {
                    Cost += GameTilesFronting[Layer3[i]].Cost;
                    Power += GameTilesFronting[Layer3[i]].PowerNeeded;
                }
            }
            // Only the cost is discounted, with integer division after the multiply: a raw 1005
            // becomes 9045 / 10 = 904. The power stays the full sum.
            Cost = Cost * 9 / 10;
        }
    }
}
