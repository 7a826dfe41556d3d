/*
 * Loads the game's textures through the content pipeline into shared fields and arrays of the
 * partial class, and fills fixed color tables, in three methods: main menu, achievements and
 * in-game art. Many arrays are first filled with one default texture in a loop, and then chosen
 * slots are overwritten, so a slot that is not set explicitly still holds a loaded texture instead
 * of null. Indexes are written as literals, so every array must already be allocated with enough
 * length before these methods run, or the assignment throws IndexOutOfRangeException. The
 * ContentManager caches assets by name, so a path loaded more than once returns the same Texture2D
 * instance each time.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
 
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
        #region Loading
        /// <summary>
        /// Loads the main menu's banners, background and boxes, the two plain textures, four
        /// cursors, and six menu colors kept as separate red, green and blue byte-style components.
        /// </summary>
        private void LoadMainMenuArt()
        {
            ValsarixBanner = Content.Load<Texture2D>("Art/Interface/banner");
            MicroTaleBanner = Content.Load<Texture2D>("Art/Interface/MainMenu/microTalebanner");
            MainMenuBG = Content.Load<Texture2D>("Art/Interface/MainMenu/MainBG");
            OptionBox = Content.Load<Texture2D>("Art/Interface/MainMenu/optionbox");
            Chimney = Content.Load<Texture2D>("Art/Interface/MainMenu/chimney");

            PWhite = Content.Load<Texture2D>("Art/Interface/pwhite");
            PBlack = Content.Load<Texture2D>("Art/Interface/pblack");

            // Cursors is filled at indexes 0 to 3, so the array needs at least four slots, and
            // code that picks a cursor by index can only use this range.
            Cursors[0] = Content.Load<Texture2D>("Art/Interface/Cursors/cursor");
            Cursors[1] = Content.Load<Texture2D>("Art/Interface/Cursors/MineCursor");
            Cursors[2] = Content.Load<Texture2D>("Art/Interface/Cursors/BuildCursor");
            Cursors[3] = Content.Load<Texture2D>("Art/Interface/Cursors/AttackCursor");

            #region Colors
            // The three arrays are parallel: one index across MenuR, MenuG and MenuB makes one
            // color, so index 3 is (100, 128, 200). Adding a color means writing the same index in
            // all three arrays, each at least six long.
            MenuR[0] = 33; MenuG[0] = 243; MenuB[0] = 38;//green
            MenuR[1] = 255; MenuG[1] = 105; MenuB[1] = 123;//red
            MenuR[2] = 0; MenuG[2] = 0; MenuB[2] = 255;//blue
            MenuR[3] = 100; MenuG[3] = 128; MenuB[3] = 200;//paleblue
            MenuR[4] = 193; MenuG[4] = 178; MenuB[4] = 45;//yellow
            MenuR[5] = 255; MenuG[5] = 255; MenuB[5] = 255;//white
            #endregion
        }
        /// <summary>
        /// Resets the achievement objects and their icons together. Any AchievementMT already in
        /// AchievementsMT is replaced by a new instance, so state held in those objects before this
        /// call is lost.
        /// </summary>
        private void LoadAchievementMTArt()
        {
            // Both achievement arrays are indexed by the same counter, so AchievementMTArt must
            // hold as many entries as AchievementsMT. Every slot gets a fresh AchievementMT and
            // the shared placeholder icon.
            for (int i = 0; i < AchievementsMT.Length; i++)
            {
                AchievementsMT[i] = new AchievementMT();
                AchievementMTArt[i] = Content.Load<Texture2D>("Art/Achievements/pardon");
            }
            // Runs after the loop so that slot 0 gets its own icon while every other slot keeps
            // the placeholder. Both arrays need at least one slot, or this line throws.
            AchievementMTArt[0] = Content.Load<Texture2D>("Art/Achievements/BasicMovement");
        }
        /// <summary>
        /// Loads all in-game art: arrows, overlays, particles, backgrounds, the color picker
        /// tables, battle interface, backing, tile, fronting, landscape, menu and monster textures.
        /// </summary>
        private void LoadGameArt()
        {
            LeftArrow = Content.Load<Texture2D>("Art/Arrows/left");
            RightArrow = Content.Load<Texture2D>("Art/Arrows/right");
            DownArrow = Content.Load<Texture2D>("Art/Arrows/down");
            UpArrow = Content.Load<Texture2D>("Art/Arrows/up");

            FogTexture = Content.Load<Texture2D>("Art/fog");
            NamerTexture = Content.Load<Texture2D>("Art/Interface/namer");
            DoctorSign = Content.Load<Texture2D>("Art/Characters/doctorsign");
            EngineerSign = Content.Load<Texture2D>("Art/Characters/engineersign");

            // ParticleArt is written at indexes 0 to 5 and needs at least six slots.
            ParticleArt[0] = Content.Load<Texture2D>("Art/Particles/smoke2");
            ParticleArt[1] = Content.Load<Texture2D>("Art/Particles/smoke3");
            ParticleArt[2] = Content.Load<Texture2D>("Art/Particles/smoke4");
            ParticleArt[3] = Content.Load<Texture2D>("Art/Particles/jamessmoke");
            ParticleArt[4] = Content.Load<Texture2D>("Art/Particles/rain1");
            ParticleArt[5] = Content.Load<Texture2D>("Art/Particles/rain2");
            // Indexes 0 and 3 load the same asset path, so both slots hold the same cached texture
            // instance.
            BGs[0] = Content.Load<Texture2D>("Art/BG1");
            BGs[1] = Content.Load<Texture2D>("Art/BGArt/newpurple");
            BGs[2] = Content.Load<Texture2D>("Art/BG3");
            BGs[3] = Content.Load<Texture2D>("Art/BG1");
            BGs[4] = Content.Load<Texture2D>("Art/BG4");
            BGs[5] = Content.Load<Texture2D>("Art/mountainsbg");
            BGs[6] = Content.Load<Texture2D>("Art/grassbg");
            BGs[7] = Content.Load<Texture2D>("Art/testisland");

            // ColorTextures and ColorArray are parallel tables of 23 entries, indexes 0 to 22: the
            // same index names the same color in both, for example index 19 is the White texture
            // and Color.White. Reordering one table without the other breaks that pairing.
            ColorTextures[0] = Content.Load<Texture2D>("Art/Interface/Colors/Blue");
            ColorTextures[1] = Content.Load<Texture2D>("Art/Interface/Colors/BrightPink");
            ColorTextures[2] = Content.Load<Texture2D>("Art/Interface/Colors/Cream");
            ColorTextures[3] = Content.Load<Texture2D>("Art/Interface/Colors/CreamYellow");
            ColorTextures[4] = Content.Load<Texture2D>("Art/Interface/Colors/DeepBlue");
            ColorTextures[5] = Content.Load<Texture2D>("Art/Interface/Colors/DeepPink");
            ColorTextures[6] = Content.Load<Texture2D>("Art/Interface/Colors/Default");
            ColorTextures[7] = Content.Load<Texture2D>("Art/Interface/Colors/Green");
            ColorTextures[8] = Content.Load<Texture2D>("Art/Interface/Colors/LightGreen");
            ColorTextures[9] = Content.Load<Texture2D>("Art/Interface/Colors/PaleBlue");
            ColorTextures[10] = Content.Load<Texture2D>("Art/Interface/Colors/PaleGreen");
            ColorTextures[11] = Content.Load<Texture2D>("Art/Interface/Colors/PaleRed");
            ColorTextures[12] = Content.Load<Texture2D>("Art/Interface/Colors/Purple");
            ColorTextures[13] = Content.Load<Texture2D>("Art/Interface/Colors/Red copy");
            ColorTextures[14] = Content.Load<Texture2D>("Art/Interface/Colors/RoyalPurple");
            ColorTextures[15] = Content.Load<Texture2D>("Art/Interface/Colors/SemiOrange");
            ColorTextures[16] = Content.Load<Texture2D>("Art/Interface/Colors/Skin");
            ColorTextures[17] = Content.Load<Texture2D>("Art/Interface/Colors/SkyBlue");
            ColorTextures[18] = Content.Load<Texture2D>("Art/Interface/Colors/Yellow");
            ColorTextures[19] = Content.Load<Texture2D>("Art/Interface/Colors/White");
            ColorTextures[20] = Content.Load<Texture2D>("Art/Interface/Colors/Black");
            ColorTextures[21] = Content.Load<Texture2D>("Art/Interface/Colors/DarkGreen");
            ColorTextures[22] = Content.Load<Texture2D>("Art/Interface/Colors/DarkRed");
            // Color(int, int, int) sets alpha to 255, so every entry here is fully opaque; index
            // 13 is pure red (255, 0, 0), matching the texture at ColorTextures[13].
            ColorArray[0] = new Color(0, 123, 238);
            ColorArray[1] = new Color(245, 140, 211);
            ColorArray[2] = new Color(255, 233, 141);
            ColorArray[3] = new Color(255, 209, 75);
            ColorArray[4] = new Color(75, 0, 247);
            ColorArray[5] = new Color(247, 0, 169);
            ColorArray[6] = new Color(214, 214, 214);
            ColorArray[7] = new Color(13, 255, 7);
            ColorArray[8] = new Color(163, 255, 161);
            ColorArray[9] = new Color(178, 255, 252);
            ColorArray[10] = new Color(207, 255, 160);
            ColorArray[11] = new Color(251, 176, 176);
            ColorArray[12] = new Color(230, 19, 255);
            ColorArray[13] = new Color(255, 0, 0);
            ColorArray[14] = new Color(126, 0, 224);
            ColorArray[15] = new Color(237, 95, 0);
            ColorArray[16] = new Color(255, 194, 153);
            ColorArray[17] = new Color(2, 255, 246);
            ColorArray[18] = new Color(255, 246, 10);
            ColorArray[19] = Color.White;
            ColorArray[20] = Color.Black;
            ColorArray[21] = new Color(46, 103, 46);
            ColorArray[22] = new Color(113, 39, 39);
            #region Battle Interface
            // AttackingIcon takes three frames at indexes 0 to 2.
            AttackingIcon[0] = Content.Load<Texture2D>("Art/Interface/AttackingIcon/frame1");
            AttackingIcon[1] = Content.Load<Texture2D>("Art/Interface/AttackingIcon/frame2");
            AttackingIcon[2] = Content.Load<Texture2D>("Art/Interface/AttackingIcon/frame3");
            ProjectileTextures[0] = Content.Load<Texture2D>("Art/Tiles/Guns/projectile16");
            ProjectileTextures[1] = Content.Load<Texture2D>("Art/Tiles/Guns/projectile32");
            ProjectileTextures[2] = Content.Load<Texture2D>("Art/Tiles/Guns/fireblast");
            // Same asset path as AttackingIcon[2], so the cache returns that same instance for
            // this slot.
            ProjectileTextures[3] = Content.Load<Texture2D>("Art/Interface/AttackingIcon/frame3");

            // BattleInterfaceArt is written at indexes 0 to 6 and needs at least seven slots.
            BattleInterfaceArt[0] = Content.Load<Texture2D>("Art/InfoInterface/NormalMenu2");
            BattleInterfaceArt[1] = Content.Load<Texture2D>("Art/InfoInterface/NormalMenu1");
            BattleInterfaceArt[2] = Content.Load<Texture2D>("Art/InfoInterface/LeftAttack2");
            BattleInterfaceArt[3] = Content.Load<Texture2D>("Art/InfoInterface/LeftAttack1");
            BattleInterfaceArt[4] = Content.Load<Texture2D>("Art/InfoInterface/RightAttack2");
            BattleInterfaceArt[5] = Content.Load<Texture2D>("Art/InfoInterface/RightAttack1");
            BattleInterfaceArt[6] = Content.Load<Texture2D>("Art/InfoInterface/AttackMiddle");
            #endregion

            #region BackingArt
            // Fills slots 0 to 89 with the basicwood texture as a default; the array needs at
            // least 90 slots. Slots 1 to 18 are overwritten below, so slot 0 and slots 19 to 89
            // keep basicwood.
            for (int i = 0; i < 90; i++)
            {
                GameBackingArt[i] = Content.Load<Texture2D>("Art/Tiles/Backings/basicwood");
            }
            GameBackingArt[1] = Content.Load<Texture2D>("Art/Tiles/Basic/dirt1");
            GameBackingArt[2] = Content.Load<Texture2D>("Art/Tiles/Basic/stone1");
            GameBackingArt[3] = Content.Load<Texture2D>("Art/Tiles/Crops/basic");
            GameBackingArt[4] = Content.Load<Texture2D>("Art/Tiles/Crops/bush");
            // The three wind textures sit in consecutive slots 5, 6 and 7, as the drill textures
            // do in slots 16, 17 and 18; inserting a slot between them shifts every later index.
            GameBackingArt[5] = Content.Load<Texture2D>("Art/Tiles/Animated/wind1-1");
            GameBackingArt[6] = Content.Load<Texture2D>("Art/Tiles/Animated/wind1-2");
            GameBackingArt[7] = Content.Load<Texture2D>("Art/Tiles/Animated/wind1-3");
            // The empty tile asset is also loaded into GameTileArt[5] and GameFrontingArt[1], so
            // all three slots share one cached instance.
            GameBackingArt[8] = Content.Load<Texture2D>("Art/Tiles/empty");

            //basic blocks
            GameBackingArt[9] = Content.Load<Texture2D>("Art/Tiles/Basic/dirt2");
            GameBackingArt[10] = Content.Load<Texture2D>("Art/Tiles/Basic/sand");
            GameBackingArt[11] = Content.Load<Texture2D>("Art/Tiles/Basic/treetrunk");
            GameBackingArt[12] = Content.Load<Texture2D>("Art/Tiles/Basic/treemain");
            GameBackingArt[13] = Content.Load<Texture2D>("Art/Tiles/Basic/greenleaves2");
            GameBackingArt[14] = Content.Load<Texture2D>("Art/Tiles/Basic/purpleleaves");
            GameBackingArt[15] = Content.Load<Texture2D>("Art/Tiles/Basic/stoneback");
            GameBackingArt[16] = Content.Load<Texture2D>("Art/Tiles/Animated/drill1");
            GameBackingArt[17] = Content.Load<Texture2D>("Art/Tiles/Animated/drill2");
            GameBackingArt[18] = Content.Load<Texture2D>("Art/Tiles/Animated/drill3");
            #endregion
            #region TileArt
            //Load stuff into Tile List
            for (int i = 0; i < 100; i++)
            {
                // Fills slots 0 to 99 with grass1 as a default; the array needs at least 100
                // slots. Only slots 1 to 32 are overwritten below, so slot 0 and slots 33 to 99
                // keep grass1.
                GameTileArt[i] = Content.Load<Texture2D>("Art/Tiles/Basic/grass1");
            }
            GameTileArt[1] = Content.Load<Texture2D>("Art/Tiles/Basic/basicwood");
            GameTileArt[2] = Content.Load<Texture2D>("Art/Tiles/Basic/steel");
            // Two door textures in consecutive slots 3 and 4.
            GameTileArt[3] = Content.Load<Texture2D>("Art/Tiles/Doors/door1-1");
            GameTileArt[4] = Content.Load<Texture2D>("Art/Tiles/Doors/door1-2");
            GameTileArt[5] = Content.Load<Texture2D>("Art/Tiles/empty");
            GameTileArt[6] = Content.Load<Texture2D>("Art/Tiles/Chests/chest1");
            // Slots 7 to 11 come from the airship tile folder rather than the general tile
            // folders.
            GameTileArt[7] = Content.Load<Texture2D>("Art/AirshipTiles/plaintile");
            GameTileArt[8] = Content.Load<Texture2D>("Art/AirshipTiles/camotile");
            GameTileArt[9] = Content.Load<Texture2D>("Art/AirshipTiles/engineblock");
            GameTileArt[10] = Content.Load<Texture2D>("Art/AirshipTiles/fuelcell");
            GameTileArt[11] = Content.Load<Texture2D>("Art/AirshipTiles/wheeltile");
            GameTileArt[12] = Content.Load<Texture2D>("Art/Tiles/Guns/gun1");
            GameTileArt[13] = Content.Load<Texture2D>("Art/Tiles/Basic/geyser");

            //basic blocks
            GameTileArt[14] = Content.Load<Texture2D>("Art/Tiles/Basic/purplegrass");
            GameTileArt[15] = Content.Load<Texture2D>("Art/Tiles/Basic/swampvines");
            GameTileArt[16] = Content.Load<Texture2D>("Art/Tiles/Basic/jellygrass");
            GameTileArt[17] = Content.Load<Texture2D>("Art/Tiles/Basic/resource1");

            //teknika and stuff
            GameTileArt[18] = Content.Load<Texture2D>("Art/Tiles/Teknika/clarify");
            // Same file name as ProjectileTextures[2], but a different folder, so this is a
            // separate asset and a separate texture instance.
            GameTileArt[19] = Content.Load<Texture2D>("Art/Tiles/Teknika/fireblast");
            GameTileArt[20] = Content.Load<Texture2D>("Art/Tiles/Teknika/momentum");
            GameTileArt[21] = Content.Load<Texture2D>("Art/Tiles/Teknika/raincast");
            GameTileArt[22] = Content.Load<Texture2D>("Art/Tiles/Teknika/invisicus");
            GameTileArt[23] = Content.Load<Texture2D>("Art/Tiles/Teknika/regenerate");
            GameTileArt[24] = Content.Load<Texture2D>("Art/Tiles/Teknika/freeze");
            GameTileArt[25] = Content.Load<Texture2D>("Art/Tiles/Teknika/acidus");

            GameTileArt[26] = Content.Load<Texture2D>("Art/Tiles/Basic/respawn");
            GameTileArt[27] = Content.Load<Texture2D>("Art/Tiles/Basic/summons");
            // Same asset path as ProjectileTextures[1], so this slot holds the same cached texture
            // instance.
            GameTileArt[28] = Content.Load<Texture2D>("Art/Tiles/Guns/projectile32");
            GameTileArt[29] = Content.Load<Texture2D>("Art/Tiles/Basic/questt");
            GameTileArt[30] = Content.Load<Texture2D>("Art/Tiles/Basic/bonepillar");
            GameTileArt[31] = Content.Load<Texture2D>("Art/Tiles/Basic/skulls");
            GameTileArt[32] = Content.Load<Texture2D>("Art/Tiles/Basic/striped");
            #endregion
            #region FrontingArt
            // Fills slots 0 to NumOfFrontingTypes - 1 with the vine texture. Slot 1 is then
            // written unconditionally, so the array must have at least two slots even if
            // NumOfFrontingTypes were smaller.
            for (int i = 0; i < NumOfFrontingTypes; i++)
            {
                GameFrontingArt[i] = Content.Load<Texture2D>("Art/Tiles/Ladders/vine");
            }
            // Slot 1 is the only fronting slot changed; every other fronting slot shows the vine.
            GameFrontingArt[1] = Content.Load<Texture2D>("Art/Tiles/empty");
            #endregion
            #region Landscape
            // The water texture is kept in its own field, apart from the landscape array.
            WaterTexture = Content.Load<Texture2D>("Art/Tiles/Landscape/water");
            // Fills slots 0 to NumOfLandscapeTypes - 1 with hill1; slots 1 to 4 are then
            // overwritten with background art, so the array needs at least five slots and slot 0
            // keeps hill1.
            for (int i = 0; i < NumOfLandscapeTypes; i++)
            {
                GameLandscapeArt[i] = Content.Load<Texture2D>("Art/Tiles/Landscape/hill1");
            }
            GameLandscapeArt[1] = Content.Load<Texture2D>("Art/BGArt/mountains");
            GameLandscapeArt[2] = Content.Load<Texture2D>("Art/BGArt/cloudt1");
            GameLandscapeArt[3] = Content.Load<Texture2D>("Art/BGArt/cloudt2");
            GameLandscapeArt[4] = Content.Load<Texture2D>("Art/BGArt/nightsky");
            #endregion
            #region Menu
            // Fills slots 0 to 9 with the inventory button as a default; the array needs at least
            // ten slots. Slots 1 to 4 are overwritten below, so slot 0 and slots 5 to 9 keep the
            // inventory button.
            for (int i = 0; i < 10; i++)
            {
                GameMenuArt[i] = Content.Load<Texture2D>("Art/Interface/GameMenus/inventorybutton");
            }
            GameMenuArt[1] = Content.Load<Texture2D>("Art/Interface/GameMenus/weaponbutton");
            GameMenuArt[2] = Content.Load<Texture2D>("Art/Interface/GameMenus/manufacturebutton");
            GameMenuArt[3] = Content.Load<Texture2D>("Art/Interface/GameMenus/helpbutton");
            GameMenuArt[4] = Content.Load<Texture2D>("Art/Interface/GameMenus/statusbutton");
            // The close button is a separate field and is not part of GameMenuArt.
            XButton = Content.Load<Texture2D>("Art/Interface/xbutton");

            #endregion

            #region Monster Art
            // MonsterArt holds 36 textures at indexes 0 to 35, in groups of three consecutive
            // slots, one group per file-name prefix and direction: core left 0 to 2, core right 3
            // to 5, and so on. Code that picks a frame by adding an offset to a group start
            // depends on this layout.
            MonsterArt[0] = Content.Load<Texture2D>("Art/Characters/Monsters/coreleft1");
            MonsterArt[1] = Content.Load<Texture2D>("Art/Characters/Monsters/coreleft2");
            MonsterArt[2] = Content.Load<Texture2D>("Art/Characters/Monsters/coreleft3");

            MonsterArt[3] = Content.Load<Texture2D>("Art/Characters/Monsters/coreright1");
            MonsterArt[4] = Content.Load<Texture2D>("Art/Characters/Monsters/coreright2");
            MonsterArt[5] = Content.Load<Texture2D>("Art/Characters/Monsters/coreright3");

            // The slime groups are loaded in the order 2, 1, 3, so slot 6 holds slimeleft2 and
            // slot 7 holds slimeleft1; the position within the group does not match the number in
            // the file name.
            MonsterArt[6] = Content.Load<Texture2D>("Art/Characters/Monsters/slimeleft2");
            MonsterArt[7] = Content.Load<Texture2D>("Art/Characters/Monsters/slimeleft1");
            MonsterArt[8] = Content.Load<Texture2D>("Art/Characters/Monsters/slimeleft3");

            MonsterArt[9] = Content.Load<Texture2D>("Art/Characters/Monsters/slimeright2");
            MonsterArt[10] = Content.Load<Texture2D>("Art/Characters/Monsters/slimeright1");
            MonsterArt[11] = Content.Load<Texture2D>("Art/Characters/Monsters/slimeright3");

            // Slots 12 to 14 and 15 to 17 load the same three assets in the same 2, 1, 3 order, so
            // both groups hold identical cached instances.
            MonsterArt[12] = Content.Load<Texture2D>("Art/Characters/Monsters/flyer2");
            MonsterArt[13] = Content.Load<Texture2D>("Art/Characters/Monsters/flyer1");
            MonsterArt[14] = Content.Load<Texture2D>("Art/Characters/Monsters/flyer3");

            MonsterArt[15] = Content.Load<Texture2D>("Art/Characters/Monsters/flyer2");
            MonsterArt[16] = Content.Load<Texture2D>("Art/Characters/Monsters/flyer1");
            MonsterArt[17] = Content.Load<Texture2D>("Art/Characters/Monsters/flyer3");

            MonsterArt[18] = Content.Load<Texture2D>("Art/Characters/Monsters/terrorleft1");
            MonsterArt[19] = Content.Load<Texture2D>("Art/Characters/Monsters/terrorleft2");
            MonsterArt[20] = Content.Load<Texture2D>("Art/Characters/Monsters/terrorleft3");

            MonsterArt[21] = Content.Load<Texture2D>("Art/Characters/Monsters/terrorright1");
            MonsterArt[22] = Content.Load<Texture2D>("Art/Characters/Monsters/terrorright2");
            MonsterArt[23] = Content.Load<Texture2D>("Art/Characters/Monsters/terrorright3");

            // Slots 24 to 26 and 27 to 29 load the same three tboss assets, so both groups share
            // the same cached textures.
            MonsterArt[24] = Content.Load<Texture2D>("Art/Characters/Monsters/tboss1");
            MonsterArt[25] = Content.Load<Texture2D>("Art/Characters/Monsters/tboss2");
            MonsterArt[26] = Content.Load<Texture2D>("Art/Characters/Monsters/tboss3");

            MonsterArt[27] = Content.Load<Texture2D>("Art/Characters/Monsters/tboss1");
            MonsterArt[28] = Content.Load<Texture2D>("Art/Characters/Monsters/tboss2");
            MonsterArt[29] = Content.Load<Texture2D>("Art/Characters/Monsters/tboss3");

            // Slots 30 to 32 and 33 to 35 likewise repeat the same three pboss assets, and slot 35
            // is the last index written, so MonsterArt needs at least 36 slots.
            MonsterArt[30] = Content.Load<Texture2D>("Art/Characters/Monsters/pboss1");
            MonsterArt[31] = Content.Load<Texture2D>("Art/Characters/Monsters/pboss2");
            MonsterArt[32] = Content.Load<Texture2D>("Art/Characters/Monsters/pboss3");

            MonsterArt[33] = Content.Load<Texture2D>("Art/Characters/Monsters/pboss1");
            MonsterArt[34] = Content.Load<Texture2D>("Art/Characters/Monsters/pboss2");
            MonsterArt[35] = Content.Load<Texture2D>("Art/Characters/Monsters/pboss3");
            #endregion
        }
        #endregion
    }
}
