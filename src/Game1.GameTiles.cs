/*
 * Fills three tile-definition tables, GameTiles, GameTilesMain and GameTilesFronting, with
 * per-tile stats such as art index, solidity, life, price, weight and resource amounts, each table
 * indexed by tile id. It first puts a fresh GameTile in every slot up to the matching NumOf...
 * count and gives it a per-table default ArtNumber. It then clears the particle and
 * background-item lists and overwrites chosen indices one by one. Slot 0 of each table is the
 * inactive empty entry, and any slot or property not named here keeps its loop or constructor
 * default. Every per-index write depends on the allocation loops having run first.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //INITIALIZE GAME TILES

        private void InitializeGameTiles()
        {
            //Initialize stuff
           
          
            for (int i = 0; i < NumOfBackingTypes; i++)
            {
                // Each backing slot gets its own object, so the per-index writes below never share
                // state between tiles. The configured backing indices reach 15, so
                // NumOfBackingTypes must exceed 15 or those writes find no object.
                GameTiles[i] = new GameTile();
                // Default art index for every backing slot, including slots never configured
                // below. Entry 0 later writes the same 8 again.
                GameTiles[i].ArtNumber = 8;
            }

            // The main table's configured indices reach 99 (the hull entries 80–84 and the quest
            // block), so NumOfTileTypes must be at least 100 for every write below to find an
            // allocated object.
            for (int i = 0; i < NumOfTileTypes; i++)
            {
                GameTilesMain[i] = new GameTile();
                // Unconfigured main slots, such as 23–79 and 85–98, end up with this ArtNumber 5
                // and whatever else the GameTile constructor sets.
                GameTilesMain[i].ArtNumber = 5;
            }

            // Only fronting slots 0 and 1 are configured below, so NumOfFrontingTypes must be at
            // least 2.
            for (int i = 0; i < NumOfFrontingTypes; i++)
            {
                GameTilesFronting[i] = new GameTile();
                GameTilesFronting[i].ArtNumber = 1;
            }

            //Block particle lists
            for (int i = 0; i < 50; i++) GameMaps.BGItemTiles[i] = new BGItem();
            // Unlike the allocation loops above, this loop creates nothing; it only clears Active
            // on 1000 existing Particles entries. The line before it replaces the first 50
            // BGItemTiles with new BGItem objects, so earlier contents of those slots are dropped.
            for (int i = 0; i < 1000; i++) Particles[i].Active = false;

            #region Tile Objects
            //EMPTY!!!
            GameTiles[0].Active = false;
            // Entry 0 is the empty tile: inactive, non-solid, with zero life, value and weight,
            // yet Cost 10. Clearing a square is therefore priced the same as placing dirt, not
            // free.
            GameTiles[0].ArtNumber = 8;
            GameTiles[0].Solid = false;
            GameTiles[0].XOffset = 0;
            GameTiles[0].YOffset = 0;
            GameTiles[0].Life = 0;
            GameTiles[0].Value = 0;
            GameTiles[0].Cost = 10;
            GameTiles[0].Weight = 0;
            GameTiles[0].Data = "EMPTY: Destroys all tiles in one square for just $10. Great for landscaping!";

            //DIRT!!!
            GameTiles[1].Active = true;
            // Dirt sets no Weight, so it keeps the constructor's value. Emerald (8), Ruby (10) and
            // the entries after them set it explicitly.
            GameTiles[1].ArtNumber = 1;
            GameTiles[1].Solid = true;
            // Dirt, stone, emerald and water, all solid, use -1 on both offsets. The non-solid
            // wall, crop, bush and windmill use 0.
            GameTiles[1].XOffset = -1;
            GameTiles[1].YOffset = -1;
            GameTiles[1].Life = 30;
            GameTiles[1].Value = 10;
            GameTiles[1].Cost = 10;
            GameTiles[1].Data = "DIRT: As basic as it gets. A solid tile that's found in abundance.";

            //STONE!!!
            GameTiles[2].Active = true;
            // Stone shares ArtNumber 2 with Water at index 9. The two differ in TileColor: Water
            // sets Color.Blue and Stone leaves the constructor's color.
            GameTiles[2].ArtNumber = 2;
            GameTiles[2].Solid = true;
            GameTiles[2].XOffset = -1;
            GameTiles[2].YOffset = -1;
            GameTiles[2].Life = 90;
            GameTiles[2].Value = 100;
            GameTiles[2].Cost = 100;
            GameTiles[2].Data = "STONE: Also solid, valuable resources are often found in stone.";

            //Wood Wall!!!
            GameTiles[3].Active = true;
            GameTiles[3].ArtNumber = 0;
            GameTiles[3].Solid = false;
            GameTiles[3].XOffset = 0;
            GameTiles[3].YOffset = 0;
            GameTiles[3].Life = 15;
            GameTiles[3].Value = 3;
            GameTiles[3].Cost = 3;
            GameTiles[3].Data = "WOOD WALL: A non-solid tile that can line the back of your buildings and structures. Very useful!";

            //Crop!
            GameTiles[4].Active = true;
            GameTiles[4].ArtNumber = 3;
            GameTiles[4].Solid = false;
            GameTiles[4].XOffset = 0;
            GameTiles[4].YOffset = 0;
            GameTiles[4].Life = 40;
            GameTiles[4].Value = 100;
            GameTiles[4].Cost = 100;
            // The crop's TileColor is copied from ColorArray[0] at this moment. Color is a value
            // type, so ColorArray must already be filled when this method runs, and later edits to
            // ColorArray do not reach this entry.
            GameTiles[4].TileColor = ColorArray[0];
            GameTiles[4].Crop = true;
            GameTiles[4].NeedsGround = true;
            GameTiles[4].Data = "CROP: Generates money for free over time. Essential to a good MicroTale strategy!";

            //Bush!
            GameTiles[5].Active = true;
            GameTiles[5].ArtNumber = 4;
            GameTiles[5].Solid = false;
            GameTiles[5].XOffset = 0;
            GameTiles[5].YOffset = 0;
            GameTiles[5].Life = 10;
            GameTiles[5].Value = 20;
            GameTiles[5].Cost = 20;
            // Same copy rule as the crop, but at index 8, so ColorArray needs at least nine
            // elements.
            GameTiles[5].TileColor = ColorArray[8];
            GameTiles[5].NeedsGround = true;
            GameTiles[5].Data = "BUSH: It's a bush, and it changes color with the season. Yay!";

            //Windmill!
            GameTiles[6].Active = true;
            GameTiles[6].ArtNumber = 5;
            GameTiles[6].Solid = false;
            GameTiles[6].XOffset = 0;
            GameTiles[6].YOffset = 0;
            GameTiles[6].Life = 100;
            GameTiles[6].Value = 2000;
            GameTiles[6].Cost = 2000;
            // The windmill carries both Coal (20) and Power (10), plus Animated and NeedsGround.
            // The drill at index 15 uses the separate PowerNeeded field, so Power and PowerNeeded
            // are distinct stats.
            GameTiles[6].Coal = 20;
            GameTiles[6].Power = 10;
            GameTiles[6].Animated = true;
            GameTiles[6].NeedsGround = true;
            GameTiles[6].Data = "WINDMILL: Slowly produces POWER over time. Essential for a good MicroTale strategy!";

            //Emerald Tile!
            GameTiles[7].Active = true;
            // Emerald and Ruby set no Data, so their description is whatever the constructor
            // leaves.
            GameTiles[7].ArtNumber = 9;
            GameTiles[7].Solid = true;
            GameTiles[7].XOffset = -1;
            GameTiles[7].YOffset = -1;
            GameTiles[7].Life = 110;
            GameTiles[7].Value = 20;
            GameTiles[7].Cost = 20;
            GameTiles[7].Weight = 8;

            //Ruby Tile!
            GameTiles[8].Active = true;
            GameTiles[8].ArtNumber = 10;
            GameTiles[8].Solid = true;
            GameTiles[8].XOffset = 0;
            GameTiles[8].YOffset = 0;
            GameTiles[8].Life = 250;
            GameTiles[8].Value = 70;
            GameTiles[8].Cost = 70;
            GameTiles[8].Weight = 10;

            //Water!
            GameTiles[9].Active = true;
            GameTiles[9].ArtNumber = 2;
            GameTiles[9].Solid = true;
            GameTiles[9].XOffset = -1;
            GameTiles[9].YOffset = -1;
            GameTiles[9].Life = 500;
            GameTiles[9].Value = 800;
            GameTiles[9].Cost = 800;
            GameTiles[9].Weight = 15;
            GameTiles[9].TileColor = Color.Blue;

            //Tree trunk!
            GameTiles[10].Active = true;
            // Tree trunk and tree core set Cost 10 but Value 50, so Cost and Value are independent
            // fields. The leaves below widen the gap with Cost 1 against Value 10.
            GameTiles[10].ArtNumber = 11;
            GameTiles[10].Solid = false;
            // The trunk is the only backing entry with unequal offsets: XOffset -2 with YOffset 0.
            // Both leaf entries use -2 on both axes.
            GameTiles[10].XOffset = -2;
            GameTiles[10].YOffset = 0;
            GameTiles[10].Life = 50;
            GameTiles[10].Value = 50;
            GameTiles[10].Cost = 10;
            GameTiles[10].Weight = 15;
            GameTiles[10].TileColor = Color.White;
            GameTiles[10].Data = "TREE TRUNK: Basic tree trunk! Great for building the trunk of trees, unbelievably.";

            //Tree core!
            GameTiles[11].Active = true;
            GameTiles[11].ArtNumber = 12;
            GameTiles[11].Solid = false;
            GameTiles[11].XOffset = 0;
            GameTiles[11].YOffset = 0;
            GameTiles[11].Life = 50;
            GameTiles[11].Value = 50;
            GameTiles[11].Cost = 10;
            GameTiles[11].Weight = 15;
            GameTiles[11].TileColor = Color.White;
            GameTiles[11].Data = "TREE CORE: Trunks do not trees make. Use this to add on to your tree trunks!";

            //Leaves!
            GameTiles[12].Active = true;
            GameTiles[12].ArtNumber = 13;
            GameTiles[12].Solid = false;
            GameTiles[12].XOffset = -2;
            GameTiles[12].YOffset = -2;
            GameTiles[12].Life = 10;
            GameTiles[12].Value = 10;
            GameTiles[12].Cost = 1;
            GameTiles[12].Weight = 15;
            GameTiles[12].TileColor = Color.White;
            GameTiles[12].Data = "LEAVES: Changes color with the season! Beautiful on trees or as shrubbery.";

            //Purple Leaves!
            GameTiles[13].Active = true;
            GameTiles[13].ArtNumber = 14;
            GameTiles[13].Solid = false;
            GameTiles[13].XOffset = -2;
            GameTiles[13].YOffset = -2;
            GameTiles[13].Life = 10;
            GameTiles[13].Value = 10;
            GameTiles[13].Cost = 1;
            GameTiles[13].Weight = 15;
            GameTiles[13].TileColor = Color.White;
            GameTiles[13].Data = "PURPLE LEAVES: What's this? Leaves that are purple? What meaneth this portent!";

            //Stone Backing!
            GameTiles[14].Active = true;
            GameTiles[14].ArtNumber = 15;
            GameTiles[14].Solid = false;
            GameTiles[14].XOffset = 0;
            GameTiles[14].YOffset = 0;
            GameTiles[14].Life = 30;
            GameTiles[14].Value = 20;
            GameTiles[14].Cost = 20;
            GameTiles[14].Weight = 15;
            GameTiles[14].TileColor = Color.White;
            GameTiles[14].Data = "STONE BACKING: A pleasant backing in homes and caves.";

            //Drill!
            GameTiles[15].Active = true;
            // The drill is the only backing entry given a Type (40). It pairs PowerNeeded 10 with
            // Coal 40, and it writes NeedsGround false explicitly rather than leaving the
            // constructor value.
            GameTiles[15].Type = 40;
            GameTiles[15].ArtNumber = 16;
            GameTiles[15].Solid = true;
            GameTiles[15].XOffset = 0;
            GameTiles[15].YOffset = 0;
            GameTiles[15].Life = 500;
            GameTiles[15].Weight = 10;
            GameTiles[15].Value = 5000;
            GameTiles[15].Cost = 5000;
            GameTiles[15].Coal = 40;
            GameTiles[15].PowerNeeded = 10;
            GameTiles[15].Animated = true;
            GameTiles[15].NeedsGround = false;
            // The two string literals are joined with + into one Data string.
            GameTiles[15].Data = "DRILL: Place it on an airship to drill through the ground without damage! Be careful. Consumes " +
                "5 power point for each tile destroyed!";
            #endregion

            //############################################################################################################
            //--
            //--
            //--
            //GAME TILES MAIN
            //--
            //--
            //--
            //############################################################################################################
            #region Main Game Tiles

            //EMPTY!!!
            GameTilesMain[0].Active = false;
            // The main-table empty entry mirrors backing entry 0, with the same Cost 10 and Data
            // text. Its ArtNumber repeats this table's loop default of 5.
            GameTilesMain[0].ArtNumber = 5;
            GameTilesMain[0].Solid = false;
            GameTilesMain[0].XOffset = 0;
            GameTilesMain[0].YOffset = 0;
            GameTilesMain[0].Life = 0;
            GameTilesMain[0].Value = 0;
            GameTilesMain[0].Cost = 10;
            GameTilesMain[0].Weight = 0;
            GameTilesMain[0].Data = "EMPTY: Destroys all tiles in one square for just $10. Great for landscaping!";

            //Grass!
            GameTilesMain[1].Active = true;
            GameTilesMain[1].ArtNumber = 0;
            GameTilesMain[1].Solid = true;
            // Grass, Invisibility, Gold Bar and Hard Tile use -4 on both offsets. Every other
            // configured main entry uses 0 or sets no offset.
            GameTilesMain[1].XOffset = -4;
            GameTilesMain[1].YOffset = -4;
            GameTilesMain[1].Life = 10;
            GameTilesMain[1].Value = 5;
            GameTilesMain[1].Cost = 5;
            GameTilesMain[1].Data = "GRASS: Plain grass the changes colors with the seasons. Great for cheap buildings!";

            //Wood Frame!
            GameTilesMain[2].Active = true;
            // Wood Frame sets no Life, so its durability is the constructor's value. Stone Block,
            // by contrast, sets 10.
            GameTilesMain[2].ArtNumber = 1;
            GameTilesMain[2].Solid = true;
            GameTilesMain[2].XOffset = 0;
            GameTilesMain[2].YOffset = 0;
            GameTilesMain[2].Value = 5;
            GameTilesMain[2].Cost = 5;
            GameTilesMain[2].Data = "WOOD FRAME: Cheap and effective building material!";

            //Stone Block!
            GameTilesMain[3].Active = true;
            GameTilesMain[3].ArtNumber = 2;
            GameTilesMain[3].Solid = true;
            GameTilesMain[3].XOffset = 0;
            GameTilesMain[3].YOffset = 0;
            // ColorChanged is true for Stone Block, Door, Light, Striped Stone and hull entries
            // 80–83. The Wheel and the Quest Block write it false explicitly.
            GameTilesMain[3].ColorChanged = true;
            GameTilesMain[3].Value = 10;
            GameTilesMain[3].Cost = 10;
            GameTilesMain[3].Life = 10;
            GameTilesMain[3].Data = "STONE BLOCK: Can choose color and super price effective. Best quick material!";

            //Basic Door!
            GameTilesMain[4].Active = true;
            GameTilesMain[4].ArtNumber = 3;
            GameTilesMain[4].Solid = true;
            GameTilesMain[4].XOffset = 0;
            GameTilesMain[4].YOffset = 0;
            // The door is the only main entry flagged Door. Its Life, Cost and Value are all 50.
            GameTilesMain[4].Door = true;
            GameTilesMain[4].ColorChanged = true;
            GameTilesMain[4].Value = 50;
            GameTilesMain[4].Cost = 50;
            GameTilesMain[4].Life = 50;
            GameTilesMain[4].Data = "BASIC DOOR: Choose your color, place it, and right click to open and close!";

            //Treasure Chest!
            GameTilesMain[5].Active = true;
            GameTilesMain[5].ArtNumber = 6;
            GameTilesMain[5].Solid = false;
            GameTilesMain[5].XOffset = 0;
            GameTilesMain[5].YOffset = 0;
            // The chest is the only Chest-flagged entry. Its Value of 0 against a Cost of 100000
            // is the widest price gap in the main table apart from the quest block.
            GameTilesMain[5].Chest = true;
            GameTilesMain[5].Value = 0;
            GameTilesMain[5].Cost = 100000;
            GameTilesMain[5].Life = 50;
            GameTilesMain[5].Data = "TREASURE CHEST: Filled with wonderful goodies!";

            //Cannon!
            GameTilesMain[6].Active = true;
            GameTilesMain[6].ArtNumber = 12;
            GameTilesMain[6].Solid = false;
            GameTilesMain[6].XOffset = 0;
            GameTilesMain[6].YOffset = 0;
            GameTilesMain[6].Value = 5000;
            GameTilesMain[6].Cost = 5000;
            GameTilesMain[6].Life = 150;
            // The cannon has Type 100 and needs 50 puregel.
            GameTilesMain[6].Type = 100;
            GameTilesMain[6].PureGel = 50;
            GameTilesMain[6].Data = "SIMPLE CANNON: A mighty weapon! Autmoatically fires at incoming enemies when placed as a tile. " +
                "If placed on an airship fires when you left click while flying (automatic fire when parked).";

            //Oil Geyser!
            GameTilesMain[7].Active = true;
            GameTilesMain[7].ArtNumber = 13;
            GameTilesMain[7].Solid = false;
            GameTilesMain[7].XOffset = 0;
            GameTilesMain[7].YOffset = 0;
            GameTilesMain[7].Value = 1000;
            GameTilesMain[7].Cost = 100000;
            GameTilesMain[7].Life = 350;
            // The geyser pairs Type 50 with Terracite 50. Its Cost is 100000 while its Value is
            // only 1000.
            GameTilesMain[7].Type = 50;
            GameTilesMain[7].Terracite = 50;
            GameTilesMain[7].Data = "OIL GEYSER: Right click on one while flying and airship to refuel. Very valuable!";

            //Invisibility Tile!
            GameTilesMain[8].Active = true;
            GameTilesMain[8].ArtNumber = 14;
            GameTilesMain[8].Solid = true;
            GameTilesMain[8].XOffset = -4;
            GameTilesMain[8].YOffset = -4;
            GameTilesMain[8].Value = 20;
            GameTilesMain[8].Cost = 20;
            GameTilesMain[8].Life = 105;
            GameTilesMain[8].Weight = 5;

            //Dynamite!
            GameTilesMain[9].Active = true;
            GameTilesMain[9].ArtNumber = 15;
            GameTilesMain[9].Solid = true;
            GameTilesMain[9].XOffset = 0;
            GameTilesMain[9].YOffset = 0;
            GameTilesMain[9].Value = 100;
            GameTilesMain[9].Cost = 100;
            GameTilesMain[9].Life = 140;
            GameTilesMain[9].Weight = 6;

            //Gold Bar!
            GameTilesMain[10].Active = true;
            GameTilesMain[10].ArtNumber = 16;
            GameTilesMain[10].Solid = true;
            GameTilesMain[10].XOffset = -4;
            GameTilesMain[10].YOffset = -4;
            GameTilesMain[10].Value = 800;
            GameTilesMain[10].Cost = 800;
            GameTilesMain[10].Life = 200;
            GameTilesMain[10].Weight = 4;

            //Hard Tile!
            GameTilesMain[11].Active = true;
            // Hard Tile reuses Grass's ArtNumber 0 and is told apart by TileColor LemonChiffon.
            // Its Life of 1000 is the highest in the main table except the quest block's.
            GameTilesMain[11].ArtNumber = 0;
            GameTilesMain[11].Solid = true;
            GameTilesMain[11].XOffset = -4;
            GameTilesMain[11].YOffset = -4;
            GameTilesMain[11].Life = 1000;
            GameTilesMain[11].Value = 900;
            GameTilesMain[11].Cost = 900;
            GameTilesMain[11].Weight = 20;
            GameTilesMain[11].TileColor = Color.LemonChiffon;

            //Ore!
            GameTilesMain[12].Active = true;
            // Entries 12 to 16 all use ArtNumber 17 and differ only by TileColor: Black, Gold,
            // Green, Blue and Red. Each sets exactly one resource field to 10, in order Coal,
            // Steel, PureGel, Morite and Terracite. Life rises 150, 170, 190, 210, 400, and Value
            // rises from 300 to 700 in steps of 100.
            GameTilesMain[12].ArtNumber = 17;
            GameTilesMain[12].Solid = true;
            GameTilesMain[12].XOffset = 0;
            GameTilesMain[12].YOffset = 0;
            GameTilesMain[12].Life = 150;
            GameTilesMain[12].Value = 300;
            GameTilesMain[12].Cost = 300;
            GameTilesMain[12].Weight = 8;
            GameTilesMain[12].TileColor = Color.Black;
            GameTilesMain[12].Coal = 10;
            GameTilesMain[12].Data = "COAL: Basic resource needed for building many game tiles!";

            //Steel Tile
            GameTilesMain[13].Active = true;
            GameTilesMain[13].ArtNumber = 17;
            GameTilesMain[13].Solid = true;
            GameTilesMain[13].XOffset = 0;
            GameTilesMain[13].YOffset = 0;
            GameTilesMain[13].Life = 170;
            GameTilesMain[13].Value = 400;
            GameTilesMain[13].Cost = 400;
            GameTilesMain[13].Weight = 8;
            GameTilesMain[13].TileColor = Color.Gold;
            GameTilesMain[13].Steel = 10;
            GameTilesMain[13].Data = "GOLD: A valuable resource used to build many special tiles.";

            //Puregel Tile!
            GameTilesMain[14].Active = true;
            GameTilesMain[14].ArtNumber = 17;
            GameTilesMain[14].Solid = true;
            GameTilesMain[14].XOffset = 0;
            GameTilesMain[14].YOffset = 0;
            GameTilesMain[14].Life = 190;
            GameTilesMain[14].Value = 500;
            GameTilesMain[14].Cost = 500;
            GameTilesMain[14].Weight = 8;
            GameTilesMain[14].TileColor = Color.Green;
            GameTilesMain[14].PureGel = 10;
            GameTilesMain[14].Data = "PUREGEL: The first substance which alllows you to build cannons. It is to be coveted!";


            //Morite Tile!
            GameTilesMain[15].Active = true;
            GameTilesMain[15].ArtNumber = 17;
            GameTilesMain[15].Solid = true;
            GameTilesMain[15].XOffset = 0;
            GameTilesMain[15].YOffset = 0;
            GameTilesMain[15].Life = 210;
            GameTilesMain[15].Value = 600;
            GameTilesMain[15].Cost = 600;
            GameTilesMain[15].Weight = 9;
            GameTilesMain[15].TileColor = Color.Blue;
            GameTilesMain[15].Morite = 10;
            GameTilesMain[15].Data = "MORITE: Useful for building strong airships needed when going under the sea.";

            //Terracite Tile!
            GameTilesMain[16].Active = true;
            GameTilesMain[16].ArtNumber = 17;
            GameTilesMain[16].Solid = true;
            GameTilesMain[16].XOffset = 0;
            GameTilesMain[16].YOffset = 0;
            GameTilesMain[16].Life = 400;
            GameTilesMain[16].Value = 700;
            GameTilesMain[16].Cost = 700;
            GameTilesMain[16].Weight = 19;
            GameTilesMain[16].TileColor = Color.Red;
            GameTilesMain[16].Terracite = 10;
            GameTilesMain[16].Data = "TERRACITE: An extremely valuable substance found at the bottom of the world.";

            //Respawn Hourglass
            GameTilesMain[17].Active = true;
            GameTilesMain[17].ArtNumber = 26;
            GameTilesMain[17].Solid = false;
            GameTilesMain[17].XOffset = 0;
            GameTilesMain[17].YOffset = 0;
            GameTilesMain[17].Life = 400;
            GameTilesMain[17].Value = 1000;
            GameTilesMain[17].Cost = 1000;
            // Weight 1000 appears only here and on the Summons Post.
            GameTilesMain[17].Weight = 1000;
            GameTilesMain[17].TileColor = Color.White;
            // The hourglass needs 50 coal. Its Type is 10 and the summons post's is 11.
            GameTilesMain[17].Coal = 50;
            GameTilesMain[17].Type = 10;
            GameTilesMain[17].Data = "RESPAWN HOURGLASS: Changes where you appear when you die. Must have maximum health in order to build one!";

            //Light!
            GameTilesMain[18].Active = true;
            GameTilesMain[18].ArtNumber = 28;
            GameTilesMain[18].Solid = false;
            GameTilesMain[18].XOffset = 0;
            GameTilesMain[18].YOffset = 0;
            GameTilesMain[18].Life = 100;
            GameTilesMain[18].Value = 1000;
            // The light's Cost of 1 against Value 1000 is the widest gap in that direction in the
            // main table. Coal 0 is written explicitly.
            GameTilesMain[18].Cost = 1;
            GameTilesMain[18].Weight = 3;
            GameTilesMain[18].TileColor = Color.White;
            GameTilesMain[18].ColorChanged = true;
            GameTilesMain[18].Coal = 0;
            GameTilesMain[18].Type = 500;
            GameTilesMain[18].Data = "LIGHT: Build a light of any color!";

            //Bone Pillar
            GameTilesMain[19].Active = true;
            // Bone Pillar and Skullmark both require Steel 5. Skullmark costs six times as much,
            // 600 against 100, and has double the Life.
            GameTilesMain[19].ArtNumber = 30;
            GameTilesMain[19].Solid = true;
            GameTilesMain[19].XOffset = 0;
            GameTilesMain[19].YOffset = 0;
            GameTilesMain[19].Life = 50;
            GameTilesMain[19].Value = 100;
            GameTilesMain[19].Cost = 100;
            GameTilesMain[19].Weight = 3;
            GameTilesMain[19].TileColor = Color.White;
            GameTilesMain[19].Steel = 5;
            GameTilesMain[19].Data = "BONE PILLAR: A pillar made of bone. Found in the Zombie Village.";

            
            //Skullmark Pillar
            GameTilesMain[20].Active = true;
            GameTilesMain[20].ArtNumber = 31;
            GameTilesMain[20].Solid = true;
            GameTilesMain[20].XOffset = 0;
            GameTilesMain[20].YOffset = 0;
            GameTilesMain[20].Life = 100;
            GameTilesMain[20].Value = 600;
            GameTilesMain[20].Cost = 600;
            GameTilesMain[20].Weight = 10;
            GameTilesMain[20].TileColor = Color.White;
            GameTilesMain[20].Steel = 5;
            GameTilesMain[20].Data = "SKULLMARK: An eerie skull in the ground. Found in the Zombie Village.";

            //Striped Stone
            GameTilesMain[21].Active = true;
            GameTilesMain[21].ArtNumber = 32;
            GameTilesMain[21].Solid = true;
            GameTilesMain[21].XOffset = 0;
            GameTilesMain[21].YOffset = 0;
            // Striped Stone repeats Stone Block's Life, Value and Cost of 10 and is also
            // ColorChanged.
            GameTilesMain[21].Life = 10;
            GameTilesMain[21].Value = 10;
            GameTilesMain[21].Cost = 10;
            GameTilesMain[21].Weight = 3;
            GameTilesMain[21].TileColor = Color.White;
            GameTilesMain[21].ColorChanged = true;
            GameTilesMain[21].Data = "STRIPED STONE: A striped stone block, useful for creating decorative buildings.";

            //Summons POST
            GameTilesMain[22].Active = true;
            GameTilesMain[22].ArtNumber = 27;
            GameTilesMain[22].Solid = false;
            GameTilesMain[22].XOffset = 0;
            GameTilesMain[22].YOffset = 0;
            GameTilesMain[22].Life = 400;
            GameTilesMain[22].Value = 10000;
            GameTilesMain[22].Cost = 10000;
            GameTilesMain[22].Weight = 1000;
            GameTilesMain[22].TileColor = Color.White;
            GameTilesMain[22].Coal = 6;
            GameTilesMain[22].Type = 11;
            GameTilesMain[22].Data = "SUMMONS POST: Build one to summon a new citizen to your world!";

            //#####################################################################
            //AIRSHIP HULL VARS
            //#####################################################################
            //TILES 80 - 99

            GameTilesMain[80].ArtNumber = 7;
            // The hull entries 80–84 set no XOffset or YOffset, so they keep the constructor's
            // values. Their ArtNumber runs 7 to 11 in index order. PowerNeeded is 50, 70, 250, 180
            // and 300, so it does not rise with the index.
            GameTilesMain[80].Active = true;
            GameTilesMain[80].ColorChanged = true;
            GameTilesMain[80].Cost = 1000;
            GameTilesMain[80].Life = 100;
            GameTilesMain[80].Solid = true;
            GameTilesMain[80].Value = 1000;
            GameTilesMain[80].PowerNeeded = 50;
            GameTilesMain[80].Data = "AIRSHIP HULL: Used to put a protective casing around key components of your airship!";

            GameTilesMain[81].ArtNumber = 8;
            GameTilesMain[81].Active = true;
            GameTilesMain[81].ColorChanged = true;
            GameTilesMain[81].Cost = 1500;
            GameTilesMain[81].Life = 150;
            GameTilesMain[81].Solid = true;
            GameTilesMain[81].Value = 1500;
            GameTilesMain[81].PowerNeeded = 70;
            // Camo Hull is the only hull entry that sets a resource amount, Steel 30.
            GameTilesMain[81].Steel = 30;
            GameTilesMain[81].Data = "CAMO HULL: Slightly stronger and makes a bold, strong statement!";

            GameTilesMain[82].ArtNumber = 9;
            GameTilesMain[82].Active = true;
            // Engine Block, Fuel Tank and Wheel take Type 1, 2 and 3. Hull 80 and Camo Hull 81 set
            // no Type and keep the constructor value. The other Type values written in this table
            // (10, 11, 50, 100, 500) do not collide with 1 to 3.
            GameTilesMain[82].Type = 1;
            GameTilesMain[82].ColorChanged = true;
            GameTilesMain[82].Cost = 5000;
            GameTilesMain[82].Life = 250;
            GameTilesMain[82].Solid = true;
            GameTilesMain[82].Value = 5000;
            GameTilesMain[82].PowerNeeded = 250;
            GameTilesMain[82].Data = "ENGINE BLOCK: Increases airship lift. Make sure to have enough!";

            GameTilesMain[83].ArtNumber = 10;
            GameTilesMain[83].Active = true;
            GameTilesMain[83].Type = 2;
            GameTilesMain[83].ColorChanged = true;
            GameTilesMain[83].Cost = 4000;
            GameTilesMain[83].Life = 80;
            GameTilesMain[83].Solid = true;
            GameTilesMain[83].Value = 4000;
            GameTilesMain[83].PowerNeeded = 180;
            GameTilesMain[83].Data = "FUEL TANK: Required in an airship. One minimum, at least three recommended.";

            GameTilesMain[84].ArtNumber = 11;
            GameTilesMain[84].Active = true;
            GameTilesMain[84].Type = 3;
            GameTilesMain[84].ColorChanged = false;
            GameTilesMain[84].Cost = 8000;
            GameTilesMain[84].Life = 400;
            // The Wheel is the only hull entry that is non-solid and also the only one with
            // ColorChanged false.
            GameTilesMain[84].Solid = false;
            GameTilesMain[84].Value = 8000;
            GameTilesMain[84].PowerNeeded = 300;
            GameTilesMain[84].Data = "WHEEL: No Airship is complete without one!";
          

            //QUEST BOOK
            GameTilesMain[99].Active = true;
            // The quest block sits alone at index 99. Its Life of 9,000,000 dwarfs every other
            // entry, its Value of 1 stands against a Cost of 1,000,000, and its Terracite of 1000
            // is the largest resource amount in any of the three tables.
            GameTilesMain[99].ArtNumber = 29;
            GameTilesMain[99].Solid = true;
            GameTilesMain[99].XOffset = 0;
            GameTilesMain[99].YOffset = 0;
            GameTilesMain[99].ColorChanged = false;
            GameTilesMain[99].Value = 1;
            GameTilesMain[99].Life = 9000000;
            GameTilesMain[99].Cost = 1000000;
            GameTilesMain[99].Data = "QUEST BLOCK: Cannot be destroyed.";
            GameTilesMain[99].Terracite = 1000;

            #endregion
            //############################################################################################################
            //--
            //--
            //--
            //GAME TILES FRONTING
            //--
            //--
            //--
            //############################################################################################################
            #region Game Tiles Fronting
            //Empty
            GameTilesFronting[0].Active = false;
            // The fronting empty entry mirrors the other two empty entries. Its ArtNumber of 1
            // repeats this table's loop default.
            GameTilesFronting[0].ArtNumber = 1;
            GameTilesFronting[0].Solid = false;
            GameTilesFronting[0].XOffset = 0;
            GameTilesFronting[0].YOffset = 0;
            GameTilesFronting[0].Life = 0;
            GameTilesFronting[0].Value = 0;
            GameTilesFronting[0].Cost = 10;
            GameTilesFronting[0].Weight = 0;
            GameTilesFronting[0].Data = "EMPTY: Destroys all tiles in one square for just $10. Great for landscaping!";

            //Vine
            GameTilesFronting[1].Active = true;
            // The vine is the only active fronting entry. Any fronting slot from 2 upward keeps
            // only its loop and constructor defaults.
            GameTilesFronting[1].ArtNumber = 0;
            GameTilesFronting[1].Solid = false;
            GameTilesFronting[1].XOffset = 0;
            GameTilesFronting[1].YOffset = 0;
            GameTilesFronting[1].Life = 10;
            GameTilesFronting[1].Value = 20;
            GameTilesFronting[1].Cost = 20;
            GameTilesFronting[1].Data = "VINE: A simple ladder to get you about.";
            #endregion
        }
    }
}
