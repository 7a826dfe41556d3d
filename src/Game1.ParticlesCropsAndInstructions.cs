/*
 * Per-frame helpers for a Game1 instance: a pool of 1000 particles, a crop scan that pays the
 * player, a looping animation counter, the tutorial page text, a five-slot on-screen notice list
 * and some combat timer countdowns. Particles are claimed by PlaceParticle and then moved, faded
 * and released by RunParticles, so the two share the Active flag as their only handshake.
 * CheckCrops keeps its scan position in CropCheckIndex between calls and credits money and power
 * to GameObjects[PlayerObjectNumber]. RunScreenNotices advances the notice timers and the
 * background fade that DrawScreenNotices reads, and the draw call must happen between a
 * SpriteBatch Begin and End.
 */
namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Advances every live particle by one tick, with no return value; a slot stays claimed
        /// until its Life reaches zero here, which is what frees it for PlaceParticle to reuse.
        /// </summary>
        private void RunParticles()
        {
            // The bound is a fixed 1000 rather than the array length, so Particles must hold at
            // least 1000 entries, matching the same bound in PlaceParticle.
            for (int i = 0; i < 1000; i++)
            {
                if (Particles[i].Active)
                {
                    // Life counts remaining ticks; a particle placed with Life 3 moves on three
                    // ticks (3 to 2, 2 to 1, 1 to 0) and is released at the end of the third.
                    Particles[i].Life--;
                    // FadeSpeed is 1/Life from PlaceParticle, so the total fade over the
                    // particle's lifetime is 1. Transparency starts anywhere from 0 to 0.99, so it
                    // can pass below zero before release; nothing here clamps it.
                    Particles[i].Transparency -= Particles[i].FadeSpeed;
                    // Direction is a per-tick velocity in pixels, added without any frame-time
                    // scaling, so speed depends on how often this method runs.
                    Particles[i].Position += Particles[i].Direction;

                    // Deactivation happens after this tick's move and fade, so the last step is
                    // still applied before the slot is freed.
                    if (Particles[i].Life <= 0) Particles[i].Active = false;
                }
            }
        }

        /// <summary>
        /// Claims the first inactive slot of the 1000-slot pool and fills it from the arguments,
        /// returning right after one particle is placed. CoreVariance widens the direction by a
        /// random offset on each axis, and ParticleColor and Type are stored as given.
        /// </summary>
        private void PlaceParticle(Microsoft.Xna.Framework.Vector2 Direction,
            Microsoft.Xna.Framework.Vector2 Position, int Life, int Type, float CoreVariance,
            System.Random RandNum, Microsoft.Xna.Framework.Color ParticleColor)
        {
            // When all 1000 slots are active the loop ends without placing anything, so a spawn is
            // silently dropped rather than overwriting a live particle.
            for (int i = 0; i < 1000; i++)
            {
                if (Particles[i].Active == false)
                {
                    // The offset starts at zero, so with CoreVariance 0 the particle moves exactly
                    // along Direction.
                    float Randomizer = 0;

                    // Setting Active first marks the slot as claimed; the rest of the block then
                    // fills every field, so nothing from the particle that last used this slot
                    // carries over.
                    Particles[i].Active = true;
                    // The X offset is a whole number of tenths below CoreVariance: with
                    // CoreVariance 1.5 it is Next(0, 15) / 10, giving 0.0 to 1.4. A CoreVariance
                    // under 0.1 makes the upper bound 0, and Random.Next(0, 0) returns 0.
                    if (CoreVariance != 0) Randomizer = RandNum.Next(0, (int)(10f * CoreVariance)) / 10f;
                    // Next(0, 50) < 25 is a 50/50 coin flip that decides whether the offset is
                    // subtracted from or added to the X direction.
                    if (RandNum.Next(0, 50) < 25) Particles[i].Direction.X = Direction.X - Randomizer;
                    else Particles[i].Direction.X = Direction.X + Randomizer;
                    // This bound comes from the X offset just rolled rather than from
                    // CoreVariance: an X offset of 0.8 gives Next(0, 8) / 10, so 0.0 to 0.7, and
                    // an X offset of 0 forces the Y offset to 0.
                    if (CoreVariance != 0) Randomizer = RandNum.Next(0, (int)(10f * Randomizer)) / 10f;
                    // A second independent coin flip picks the sign of the Y offset, so the four
                    // diagonal spreads are equally likely.
                    if (RandNum.Next(0, 50) < 25) Particles[i].Direction.Y = Direction.Y - Randomizer;
                    else Particles[i].Direction.Y = Direction.Y + Randomizer;
                    // Vector2 is a struct, so the particle gets its own copy of the spawn point
                    // and later moves do not affect the caller's value.
                    Particles[i].Position = Position;
                    // Starting Transparency is random in steps of 0.01 from 0 to 0.99, so
                    // particles from one burst begin at different strengths.
                    Particles[i].Transparency = RandNum.Next(0, 100) / 100f;
                    Particles[i].Life = Life;
                    Particles[i].Type = Type;
                    Particles[i].Color = ParticleColor;
                    // FadeSpeed is tied to Life so that any lifetime fades by a total of 1: Life
                    // 50 gives 0.02 per tick. Float division by a Life of 0 yields infinity rather
                    // than an exception.
                    Particles[i].FadeSpeed = 1f / Life;
                    // Returning here is what limits each call to one particle; without it every
                    // free slot would be filled with the same particle.
                    return;
                }
            }
			
        }

        /// <summary>
        /// Scans the next 2000 map cells, continuing from where the previous call stopped. Each
        /// cell can pay crop money and power to the player, and a layer-2 tile of type 11 is
        /// destroyed and replaced by one new non-monster citizen object at that cell. randNum
        /// supplies every roll for the new citizen.
        /// </summary>
        private void CheckCrops(System.Random randNum)
        {
            // The batch size of 2000 spreads a full-map pass over several calls: on a 100 by 50
            // map of 5000 cells one full pass takes two and a half calls, so income arrives
            // gradually rather than all at once.
            for (int i = 0; i < 2000; i++)
            {
                // CropCheckIndex is incremented before use, so the cell after the stored index is
                // the first one checked and the stored value is always the last cell processed.
                CropCheckIndex++;
                // Wrapping at MapWidth * MapHeight - 1 keeps the index inside both layer arrays;
                // with 5000 cells, index 4999 is checked and the next step goes back to 0.
                if (CropCheckIndex > MapWidth * MapHeight - 1) CropCheckIndex = 0;

                // Layer 1 cells are looked up in GameTiles and layer 2 cells in GameTilesMain, so
                // each layer has its own tile table and a crop on each layer pays separately, a
                // quarter of its Value per pass.
                if (GameTiles[GameMaps.Map1Layer1[CropCheckIndex]].Crop)
                    GameObjects[PlayerObjectNumber].Money +=
                        GameTiles[GameMaps.Map1Layer1[CropCheckIndex]].Value / 4;

                if (GameTilesMain[GameMaps.Map1Layer2[CropCheckIndex]].Crop)
                    GameObjects[PlayerObjectNumber].Money +=
                        GameTilesMain[GameMaps.Map1Layer2[CropCheckIndex]].Value / 4;

                // Power is read only from the layer 1 tile table, and the tile's whole Power value
                // is added on each pass over the cell, unlike money, which is divided by four.
                if (GameTiles[GameMaps.Map1Layer1[CropCheckIndex]].Power > 0)
                    GameObjects[PlayerObjectNumber].Power +=
                        GameTiles[GameMaps.Map1Layer1[CropCheckIndex]].Power;

                // Type 11 on layer 2 is checked after the income steps, so a cell that is both
                // paying and type 11 still pays on this pass before the tile is removed.
                if (GameTilesMain[GameMaps.Map1Layer2[CropCheckIndex]].Type == 11)
                {
                    // The tile is destroyed before a free object slot is searched for, so when
                    // every slot is taken the tile is still consumed and no citizen appears.
                    DestroyTile(CropCheckIndex, 1);

                    // Only the first free slot is used; the break at the end stops the search
                    // after one citizen per destroyed tile.
                    for (int i2 = 0; i2 < NumOfGameObjects; i2++)
                    {
                        if (GameObjects[i2].Created == false)
                        {
                            // Created marks the slot as taken, and every field the new citizen
                            // needs is then set below, so values left by an earlier object in this
                            // slot are replaced.
                            GameObjects[i2].Created = true;

                            //Randomize Type
                            int GT = randNum.Next(0, 100);
                            // The six bands give type 50 for rolls 0-19 and 40-59, type 51 for
                            // 20-39 and 60-79, type 52 for 80-89 and type 53 for 90-99, so the
                            // odds are 40%, 40%, 10% and 10%.
                            if (GT < 20) GameObjects[i2].Type = 50;
                            else if (GT < 40) GameObjects[i2].Type = 51;
                            else if (GT < 60) GameObjects[i2].Type = 50;
                            else if (GT < 80) GameObjects[i2].Type = 51;
                            else if (GT < 90) GameObjects[i2].Type = 52;
                            else if (GT < 100) GameObjects[i2].Type = 53;

                            // The Teknika range depends on the rolled type. Types 50 and 51 get
                            // wider ranges, up to 24 and 14. Types 52 and 53 stay below 5.
                            if (GameObjects[i2].Type == 50)
                                GameObjects[i2].Teknika = randNum.Next(0, 25);

                            // Random.Next excludes its upper bound, so this range is 0 to 14.
                            if (GameObjects[i2].Type == 51)
                                GameObjects[i2].Teknika = randNum.Next(0, 15);

                            // Types 52 and 53 both draw from 0 to 4.
                            if (GameObjects[i2].Type == 52)
                                GameObjects[i2].Teknika = randNum.Next(0, 5);

                            if (GameObjects[i2].Type == 53)
                                GameObjects[i2].Teknika = randNum.Next(0, 5);

                            // Bounds of one TileSize in each direction give the citizen a
                            // footprint of exactly one map cell.
                            GameObjects[i2].XBounds = TileSize;
                            GameObjects[i2].YBounds = TileSize;

                            // Every new citizen starts at full health, 10 of 10, and Monster false
                            // marks it as not hostile.
                            GameObjects[i2].Life = 10;
                            GameObjects[i2].MaxLife = 10;
                            GameObjects[i2].Monster = false;

                            // ColorArray is indexed 0 to 21 by Next(0, 22), so it must hold at
                            // least 22 colors; shoes, legs, armor and hair are rolled
                            // independently.
                            GameObjects[i2].ShoeColor =
                                ColorArray[randNum.Next(0, 22)];
                            GameObjects[i2].LegColor =
                                ColorArray[randNum.Next(0, 22)];
                            GameObjects[i2].ArmorColor =
                                ColorArray[randNum.Next(0, 22)];
                            
							GameObjects[i2].HairColor =
                                ColorArray[randNum.Next(0, 22)];
                            
							// Next(0, 9) * 2 yields only even styles from 0 to 16, nine choices in
							// all.
							GameObjects[i2].HairStyle = randNum.Next(0, 9) * 2;
                            GameObjects[i2].LegsStyle = 0;
                            GameObjects[i2].CoreStyle = 0;
                            GameObjects[i2].ArmorStyle = 0;
							// Integer division splits the roll: 0-49 gives Direction 0 and 50-98
							// gives 1, so the two values come up almost equally often.
							GameObjects[i2].Direction = randNum.Next(0, 99) / 50;
                            // The cell index is turned into pixels by column and row: with
                            // MapWidth 100, TileSize 16 and index 250, X is (250 % 100) * 16 = 800
                            // and Y is (250 / 100) * 16 = 32.
                            GameObjects[i2].Position.X = (CropCheckIndex % MapWidth) * TileSize;
                            GameObjects[i2].Position.Y = (CropCheckIndex / MapWidth) * TileSize;
                            // PreviousPosition starts equal to Position so the new object has no
                            // earlier position on record.
                            GameObjects[i2].PreviousPosition = GameObjects[i2].Position;
                            // The citizen starts with horizontal speed 2 and no vertical speed.
                            GameObjects[i2].Speed = 2f;
                            GameObjects[i2].VerticalSpeed = 0f;

                            // Hair styles 2, 6, 12 and 16 draw the first name from the upper half
                            // of GameFirstNames, indices 50 to 98; every other style draws from
                            // indices 0 to 48.
                            if (GameObjects[i2].HairStyle == 2 || GameObjects[i2].HairStyle == 6 ||
                                GameObjects[i2].HairStyle == 12 || GameObjects[i2].HairStyle == 16)
                            {
                                // Last names come from indices 0 to 31, so GameLastNames must hold
                                // at least 32 entries and GameFirstNames at least 99.
                                GameObjects[i2].Name =
                                    GameFirstNames[randNum.Next(0, 49) + 50] + " " +
                                    GameLastNames[randNum.Next(0, 32)];
                            }
                            else
                            {
                                GameObjects[i2].Name =
                                    GameFirstNames[randNum.Next(0, 49)] + " " +
                                    GameLastNames[randNum.Next(0, 32)];
                            }

                            // GameBuiltCitizens counts citizens spawned here; it only rises in
                            // this method when a slot is actually filled.
                            GameBuiltCitizens++;
                            // Breaking stops the slot search so one destroyed tile yields exactly
                            // one citizen.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Steps a shared frame counter through 0 to 29 and back to 0, giving a 30-step cycle to
        /// whatever reads GameGlobalAnimation.
        /// </summary>
        private void RunGlobalAnimation()
        {
            GameGlobalAnimation++;

            // The wrap test comes after the increment, so 29 is the largest value ever left in the
            // counter and 30 is never seen outside this method.
            if (GameGlobalAnimation > 29)
                GameGlobalAnimation = 0;
        }
        /// <summary>
        /// Fills the tutorial title and text arrays used by the instruction pages. Pages 0 to 36
        /// get real text; pages 37 to 49 keep the placeholder.
        /// </summary>
        private void SetupInstructions()
        {
            // The fixed bound of 50 means both arrays must hold at least 50 entries.
            for (int i = 0; i < 50; i++)
            {
                // Defaults are written first so that any page not given text below still shows a
                // title and a message instead of a null string.
                GameInstructionTitles[i] = "Blank";
                GameInstructionContents[i] = "Sorry, nothing's here yet!";
            }

            // Each page pairs one title with the content at the same index, so the two arrays must
            // stay aligned when pages are added or moved.
            GameInstructionTitles[0] = "Welcome to Microtale!";
            GameInstructionContents[0] =
                "MicroTale is an exciting, emergent game where you create your own world! Your first step is to grasp basic movement. Your right hand should be on your mouse, and your left hand should be over the A and D keys on your keyboard. Use A and D now to move back and forth. You can also hold down the W key if you want to run! Place your thumb on the spacebar and use it to jump! When you're ready, click on the NEXT button in the bottom right of the instructions! If you want to hide these instructions, click the ? icon in the top left corner of the screen.";

            //------------------
            GameInstructionTitles[1] = "First Steps";
            // Page 1 tells the player that the blue cursor marks mining mode, which page 5 then
            // contrasts with the green building cursor.
            GameInstructionContents[1] =
                "Don't get too eager to go exploring just yet! There are some important first steps. Your mouse cursor is currently blue, indicating you are in the MINING mode of the game. You have to mine to gather valuable money and resources used in MicroTale. Mining is easy! Point to some dirt, click and hold, then wait until the tile disappears! Please note there is a range to your mining and building abilities. You may also consider right clicking on the elderly chap next to you so you can start the MicroTale adventure!";

            //------------------
            GameInstructionTitles[2] = "Get Some Moolah!";
            GameInstructionContents[2] =
                "You may have noticed the small menu in the top right corner of the screen. It shows HP (Health Points), TP (Teknika Points), $$ (Money), and PW (Power). As you mine dirt or cut down trees you'll see your money increasing. That's good! Gather up a couple hundred bucks.";

            //------------------

            GameInstructionTitles[3] = "Gettin' A Foothold";
            GameInstructionContents[3] =
                "Alright! Time to build. There are four icons in the top left corner of the screen: I, W, M, and ?. Click on the I icon to open the MINING/BUILDING menu. From this menu you can choose to mine or build. Click on BUILDING now. BOOM! Look at all those tiles. And what's that? It says YOU'RE VIEWING: Building Blocks. Click on that to view the other options, Frontings and Backings. Then come back to Building Blocks!";

            //------------------

            GameInstructionTitles[4] = "Color Choosing";
            GameInstructionContents[4] =
                "See all the colors on the left side of the menu? Some tiles in the BUILDING BLOCKS section of the inventory can change color. Pick a color now! You should see a little plain block changing color. If you click on this tile you'll see that some information about it appears below, including its name: Stone Block. Got it? Good! Close the menu using the big red X in the top right corner of the menu.";

            //------------------

            GameInstructionTitles[5] = "Setting the Stone";
            GameInstructionContents[5] =
                "Notice that? Your cursor has turned green. This means you're ready to build! Now, place some stones right around where you first appeared. This gives you a basic foothold into your MicroTale world! You should probably build a light as well. You can find it in the BUILDING  BLOCKS section of the inventory. Once you're done you can click the RIGHT mouse button to switch between mining and building. Why not do a little more mining before continuing? You can click the ? icon to close these instructions, then click the ? icon again to open them back up and continue. Now get some goods!";

            //------------------
            GameInstructionTitles[6] = "How's The Setup?";
            GameInstructionContents[6] =
                "Before continuing, have you looked at the OPTIONS section of the Main Menu? You can't access them from here, but if you open the Inventory menu again you can SAVE & EXIT, change your options, close the game, then restart to change screen size, etc. You might want to check them out later, or even now!";

            //------------------
            GameInstructionTitles[7] = "Farming for Cash";
            // The crop pages describe the income that CheckCrops pays: money earned from crop
            // tiles over time without further player action.
            GameInstructionContents[7] =
                "Mining for cash is OK, but the most effective way to make money is by planting crops. Crops must be placed on a solid tile and are very important in the long haul. First open your inventory meu, then click on YOU'RE VIEWING until you're looking at BACKINGS. CROPS are blue in color and look like small semi-circles. Click on them, then close the menu with the X button of by clicking on the I icon again!";

            //------------------
            GameInstructionTitles[8] = "Sowin' the Seed";
            GameInstructionContents[8] =
                "Alright! Let's put those crops down in the same way you built tiles earlier. See? You've got to plant crops on top of other solid tiles like grass. Don't be shy. Though a little expensive initially, crops produce money for free at a gradual pace. A good MicroTale player will plant anywhere from 100 to 1000, maybe even more! Using GRASS as a building material you can construct a tower of crops, whichi is a great idea when you're just starting. Whatever you do, don't go exploring just yet! We need to prep you up first.";

            //------------------
            GameInstructionTitles[9] = "Inventory Stuff";
            GameInstructionContents[9] =
                "Go ahead and open your inventory back up. By clicking on YOU'RE VIEWING you can access BUILDING BLOCKS, FRONTINGS, and BACKINGS. What's up with all that? In short, think of it like this: BACKINGS appear in the background of the map and are rarely solid. BUILDING BLOCKS are in the middle where you are standing, and are often solid. FRONTINGS are in the front, consist mostly of ladders and ropes, and are NEVER solid. It may seem a bit much now, but just read the tile descriptions when you're looking for what you need. You'll get the hang of it, don't worry!";

            //------------------
            GameInstructionTitles[10] = "W for Weapons";
            GameInstructionContents[10] =
                "Been wanting to click that green W icon in the top left corner of the screen? Do so now! This brings up your WEAPONS menu. You'll recognize a bit of the layout from the Character Creation menu at the beginning of the game. You can change your character's appearance any time! You can also see equipped weapons and armor, which is currently nothing. That's no good!";

            //------------------
            GameInstructionTitles[11] = "Treasure Hunt!";
            GameInstructionContents[11] =
                "You may have already seen some treasure chests lying about. If not, why not use your resources to build some simple bridges and go hunting? Whatever happens, DON'T start going down yet! Stay on top of the map or you're sure to hit some trouble! When you find a treasure chest you can right click on it to open it up! The next frame of instructions will explain what all you can find.";

            //------------------
            GameInstructionTitles[12] = "Goody Goods";
            GameInstructionContents[12] =
                "Treasure Chests are sometimes empty. When not, they contain one of four things: MONEY, pure and unadulterated! HELMET STYLES, unlocks a new hair style you can try on your character in the weaopns menu (W icon)! WEAPONS, which are automatically equipped. ARMOR, which is also automatically equipped! Before you get too treasure eager know this: weapons and armor found in treasure chests become more powerful as you do. Once you've got some, stop opening chests for now! We'll get better stuff later.";

            //------------------
            GameInstructionTitles[13] = "What's It Do?";
            GameInstructionContents[13] =
                "I know, you want to use your shiny new stuff already! Slow the gravy train just a moment there, stranger! If you click on the W icon and open the weapons menu again you can see a number sitting next to the name of your weapon or armor. That indicates its STRENGTH. A weapon with (3) takes 3 HP from an enemy every time you use it. Armor with (5) protects you from five points of enemy attack damage. These numbers can help you calculate battle risk later in the game. Remember them! And don't forget: weapons and armor in chests will get stronger as you do. Time to level up!";

            //------------------
            GameInstructionTitles[14] = "Combat Training";
            GameInstructionContents[14] =
                "OK, we're just about ready to go exploring! Let's talk about basic combat for a moment. Fighting in MicroTale is simple, but not always easy! Using your left hand hit the TAB key, usually on the far left side of your keyboard. You just entered BATTLE MODE! Your cursor is red. Your heartbeat rises. You feel the power, ZE' POWERRR! ! ! Ahem. . . let's look at your battle layout briefly, shall we?";

            //------------------
            GameInstructionTitles[15] = "Stats and Such";
            GameInstructionContents[15] =
                "See those number in the bottom left corner of your screen? That's your HP (Health Points) and TP (Teknika Points), along with your ATT (Attack strength) and DEF (Defense strength), just like in the Weapons menu. What about that empty thing at the bottom middle of the screen? Well, if you were attacking an enemy its name and HP level would show up here. Very useful in a battle. Finally there's the Teknika menu on the far bottom right. We won't worry about that just yet!";

            //------------------
            GameInstructionTitles[16] = "Bashin' n' Thrashin'";
            GameInstructionContents[16] =
                "There aren't any monsters about right now, but you'll meet some very soon. When you do, LEFT CLICK on one to target it. A dotted line will appear between you and the foe. If it is RED you are too far away to attack. If it's GREEN you're in range. Don't get too close! Enemies have a very short range, but they often pack a punch! Keep the line green and stay your distance. You will slowly attack the enemy, shown by a small sword hurtling towards them every second or so. Watch their health decrease, then bask in glory!";

            //------------------
            GameInstructionTitles[17] = "Goin' Down!";
            GameInstructionContents[17] =
                "Alright chumps, enough talk! Let's do this thing. Get out of the battle mode by pressing TAB again. Now open the inventory, select FRONTINGS, and choose the VINE. This is an inexpensive way to get about. Ladders, like the vine, are easy to use. Give one a test now. Build it, stand in front of it, then hold down on the space bar. See? You just jump right up the thing! Falling in MicroTale doesn't hurt you, so you don't need to worry about climbing down - just back up! You can building while climbing/falling, so us the vine now to start scaling down the world map.";
            
            //------------------
            GameInstructionTitles[18] = "What'll Happen?";
            GameInstructionContents[18] =
                "As promised, you're going to find some monsters, if you haven't already. Quick! Press TAB, enter battle mode, and put the hurt on em'! You can't build or mine in battle mode, just have some glorious combat fun. After you wipe out a couple enemies you'll notice that you LEVEL UP. Great! You're HP and TP increase, and you have a chance of finding a stronger weapon or piece of armor in a treasure chest now. Good goin' champ!";
            
            //------------------
            GameInstructionTitles[19] = "Fall Back";
            GameInstructionContents[19] =
                "Whew. . . you're life might be getting a bit low. Although it recharges, the process is slow. Why not use those vines to fall back and rejuvenate a bit? We've got more building to do! Afraid you'll die? No worries. Dying will return you to the point where you started playing and take's away about 1/4th of your money. Not too bad, considering you died!";
            
            //------------------
            GameInstructionTitles[20] = "Special Resources";
            GameInstructionContents[20] =
                "You've probably noticed some black chunks lying in some of the stone on the map by this point. what is it, you ask? COAL, my friend! Open your inventory briefly. See those RESOURCES at the bottom? Coal, Gold, PureGel, Morite, and Terracite are all important. You're going to need some Coal for the next step. If you don't have any, go get some now!";

            //------------------
            GameInstructionTitles[21] = "Power Needs";
            GameInstructionContents[21] =
                "Alright! you've got basic building, fighting, and moving about down to an art! What's more we even have our own little farm going. Not bad! Now we need to think about POWER - you know, that big, fat, yellow ZERO in your status menu at the top right corner of the screen. Power is used to build many special tiles, most notably tiles used for the construction of AIRSHIPS. That's right, you're going to go flying here in a bit! But first to the power! Open the inventory, go to backings, and find the WINDMILL!";

            //------------------
            GameInstructionTitles[22] = "Windy Wheels";
            // Windmills are described as producing power, which matches CheckCrops adding a layer
            // 1 tile's Power value to the player on each pass.
            GameInstructionContents[22] =
                "What are you waiting for? Windmills are much like crops - they have to be 'planted' on a solid patch of land. They're expensive little dudes, but well worth it. Like crops, Windmills slowly produce POWER instead of MONEY. Take some time to manage your crops, build some windmills, and increase your goods. Close the instructions and open them back up when you're ready for more!";

            //------------------
            GameInstructionTitles[23] = "Prefabs";
            GameInstructionContents[23] =
                "Been anxious to click on that M (Manufacture) icon? Now is the time! This opens the PREFAB window. PREFABS are very useful. Using the inventory you can select any tile and place it in the PREFAB grid for free. For example, you could build a small house or bridge. At the bottom of the PREFAB menu you'll see PREVIOUS and NEXT buttons. The top middle of the menu tells you which PREFAB you're looking at. Throw a little something into PREFAB #1 now. Made a mistake? Right click to quickl destroy tiles in the PREFAB!";
            
            //------------------
            GameInstructionTitles[24] = "Placing the Prefab";
            GameInstructionContents[24] =
                "Look down there in the bottom left of the screen. The COST and POWER NEEDED for this prfab have been calculated for you! What's more, PREFABS reduce your overall cost a bit. Buying in bulk is always better. Make sure you have the needed goods, then close the prefab menu by pressing the M icon. Now press the LEFT SHIFT key on your keyboard. Voila! Point to where you want the prefab, then left click. Don't want it right now? Just press LEFT SHIFT again to get out of prefab mode! Prefabs are great for building multiple copies of one structure. Nifty!";

            //------------------
            GameInstructionTitles[25] = "Feeling Lonely?";
            GameInstructionContents[25] =
                "Let's face it - you're feeling a bit alone up here at the top of the world! If you open your inventory and look at the BUILDING BLOCKS you'll notice some NEXT and PREVIOUS buttons. Click NEXT once and look for a small gray post with a red orb on top. Click on it and verify you've selected a SUMMONS POST. They're costly and need a bit of power and coal. But they summon people to your world! That includes DOCTORS and ENGINGEERS. Get those resources and build a few! People will appear shortly thereafter.";

            //------------------
            GameInstructionTitles[26] = "People";
            GameInstructionContents[26] =
                "Many different kinds of people will inhabit your world, each with their own unique little saying. You can talk to them by right clicking on a person. DOCTORS have a little red cross over their head. They restore HP when you talk to them (for free!). ENGINEERS restore Teknika (also for free!). You never know what you'll get, so keep trying if you don't at least get a doctor!";

            //------------------
            GameInstructionTitles[27] = "So Much. . .";
            GameInstructionContents[27] =
                "Many building blocks and backings have unique properties. You can click on most of them to see their needs and abilities. Why don't you take some time to familiarize yourself with them now? Come back when you're done!";

            //------------------
            GameInstructionTitles[28] = "Teknika";
            GameInstructionContents[28] =
                "Teknika is a special technology built by the ancients that allows you to use powerful abilities. You will learn more about it through the game as you complete quests given to you by The Wise Man. Teknika (once obtained) is used by right clicking the mouse in Battle Mode.";

            //------------------
            GameInstructionTitles[29] = "Time to Fly!";
            GameInstructionContents[29] =
                "I hope you've gathered up some power and resources - it's time to fly! If you'll open the Prefab menu again you'll notice you cn switch to AIRSHIP PREFABS by clicking at the top right corner of the menu. Try it now! The menu changes color, indicating you've changed modes. You'll also see WEIGHT and LIFT now. These are very important! Go to the inventory, look at BUILDING BLOCKS, and click next until you find some interesting looking tiles including a sheep wheel. Time to build!";

            //------------------
            GameInstructionTitles[30] = "Airship Rules";
            GameInstructionContents[30] =
                "Good airships are sturdy and lightweight. It's a good idea to stick with the tiles provided in this AIRSHIP section of BUILDING BLOCKS. To increase lift you must build ENGINES. You also need FUEL, at least two tanks. Three is still pretty minimal, but it'll do. Airships also need a WHEEL. You can build the body any way you like. don't get carried away - start small. Airships are expensive! Remember - ONE WHEEL, 2-3 FULE TANKS, and ENGINES enough to make LIFT greater than WEIGHT. The greater the lift, the faster the ship!";
            
            //------------------
            GameInstructionTitles[31] = "Build and Board!";
            GameInstructionContents[31] =
                "Done? Good! Close the PREFAB menu by click the M icon. Now press LEFT SHIFT on your keyboard. There she is, finest ship ever seen! Left click to put her down somewhere, but DON'T BUILD 'ER IN THE DIRT! It can had adverse side effects on your flight! Make sure you've got a nice clearing before building your airship. Once completed, hop on board and walk up to the wheel. Then right click!";
            
            //------------------
            GameInstructionTitles[32] = "Taste the Skies";
            GameInstructionContents[32] =
                "Moving the airship is easy. W takes you up, S takes you down, and A and D take you left and right, respectively. BE CAREFUL. If you run into the ground or your buildings you will dmaage them. What is worse you'll damage your airship! If you lose the wrong tiles on your ship (like engines!) you can end up in a real mess. Be careful! Now fly around a little bit!";

            //------------------
            GameInstructionTitles[33] = "Refueling";
            GameInstructionContents[33] =
                "You will be periodically informed of your fuel status. Don't run out! Have you noticed any of those strange, volcano-looking geyser spewing black from the ground? Don't destroy them! RIGHT CLICK one while onboard your airship to refuel! Keep track of them or build your own Airship ports and docks around them. These are important! When you're doen flying set your Airship in a spot you like, then press LEFT SHIFT again. You can park anywhere, even in the sky. While parked the airship uses NO FUEL.";

            //------------------
            GameInstructionTitles[34] = "Air Wars";
            GameInstructionContents[34] =
                "If you enter Battle Mode BEFORE BOARDING THE AIRSHIP you can attack enemies from the comfort of your wheel. You cannot switch to/from Battle Mode while flying, so make sure to do it before manning the Airship!";

            //------------------
            GameInstructionTitles[35] = "Cannons";
            GameInstructionContents[35] =
                "You may have noticed you can build CANNONS from the BUILDING BLOCKS section of the inventory. Problem is, you have no PUREGEL. Where do you get that from? The map is divided into several different sections. You're currently in the STRATOS, flying isles of dirt and grass which change color. Below is the FALLEN WILDERNESS, where you can find GOLD. Below that is the MURKY SWAMP, a misty place where you can find PUREGEL. Don't get your cannon hopes up just yet! You've got quite a ways to go before you can even get close!";

            //------------------
            GameInstructionTitles[36] = "Drills";
            // Page 36 is the last page filled; raising the page count means writing into indices
            // 37 to 49, which currently hold the placeholder.
            GameInstructionContents[36] =
                "Putting drills on your airship is a great way to clear out land quickly. They must be placed directly below a solid building block. Try one on your airships!";
        }
        /// <summary>
        /// Counts down the five notice timers, drops an expired notice by shifting the later ones
        /// up one slot, and then moves the background fade toward 0.7 while any notice was showing
        /// or toward 0 when none was.
        /// </summary>
        private void RunScreenNotices()
        {
            // Active records whether any notice had time left at the start of this call; it is
            // tested after the loop to choose the fade direction.
            bool Active = false;

            //Run Screen Notices
            for (int i = 0; i < 5; i++)
            {
                // Only slots with time left are processed; an empty slot has Timer 0 and is
                // skipped.
                if (ScreenNotices[i].Timer > 0)
                {
                    ScreenNotices[i].Timer--;
                    // Active is set before the decrement, so a notice whose timer reaches zero on
                    // this call still counts as showing for this call's fade.
                    Active = true;

                    //MOVE UP IF TIMER RUNS OUT
                    if (ScreenNotices[i].Timer == 0)
                    {
                        // Each later slot is copied one place up and then cleared, so the list
                        // stays packed from slot 0 with empty entries at the end; slot 4 is always
                        // left empty after a shift.
                        for (int i2 = i + 1; i2 < 5; i2++)
                        {
                            // Because the loop then moves on to slot i + 1, the notice shifted
                            // into slot i is not counted down again on this call.
                            ScreenNotices[i2 - 1].Text = ScreenNotices[i2].Text;
                            ScreenNotices[i2 - 1].Timer = ScreenNotices[i2].Timer;
                            ScreenNotices[i2].Text = "";
                            ScreenNotices[i2].Timer = 0;
                        }
                    }
                }
            }

            if (Active)
            {
                // The fade rises by 0.01 per call and stops at 0.7, so going from 0 to full takes
                // 70 calls.
                ScreenNoticeBGTimer += 0.01f;
                if (ScreenNoticeBGTimer >= 0.7f) ScreenNoticeBGTimer = 0.7f;
            }
            else
            {
                // With no notice showing the fade drops by 0.01 per call and stops at 0, so the
                // background keeps fading out for up to 70 calls after the last notice ends.
                ScreenNoticeBGTimer -= 0.01f;
                if (ScreenNoticeBGTimer <= 0) ScreenNoticeBGTimer = 0;
            } 
        }
        /// <summary>
        /// Draws the notice box and its text from the state that RunScreenNotices keeps; it must
        /// run between a SpriteBatch Begin and End, as every spriteBatch.Draw call requires.
        /// </summary>
        private void DrawScreenNotices()
        {
            // The check is on the fade value, not the timers, so the box keeps drawing while it
            // fades out after every notice has expired, and nothing is drawn once it reaches 0.
            if (ScreenNoticeBGTimer > 0)
            {
                // The box is 600 by 150 pixels, centred across the screen with its top 200 pixels
                // above the bottom; Color.White multiplied by the fade value scales all four
                // channels, which sets the box's opacity.
                spriteBatch.Draw(PBlack, new Microsoft.Xna.Framework.Rectangle(
                    ScreenWidth / 2 - 300, ScreenHeight - 200, 600, 150),
                    Microsoft.Xna.Framework.Color.White * ScreenNoticeBGTimer);

                //DRAW SCREEN NOTICES
                for (int i = 0; i < 5; i++)
                {
                    // Expired or empty slots are skipped, so only notices with time left show up,
                    // each on its own row.
                    if (ScreenNotices[i].Timer > 0)
                    {
                        // Each line is centred by taking half of MeasureString(...).Length(), the
                        // length of the measured size vector, off the screen centre. Rows sit 20
                        // pixels apart from 180 pixels above the bottom, so slot 4 lands 100
                        // pixels above it.
                        spriteBatch.DrawString(GameFont3, ScreenNotices[i].Text,
                            new Microsoft.Xna.Framework.Vector2(
                            ScreenWidth / 2 -
                            GameFont3.MeasureString(ScreenNotices[i].Text).Length() / 2,
                            ScreenHeight - 180 + i * 20), Microsoft.Xna.Framework.Color.White);
                    }
                }
            }
        }
        /// <summary>
        /// Counts down combat timers once per call: every object's RechargeTimer drops by one until
        /// it reaches zero, and the player's AttackedTimer drops by 0.03 and is held at zero.
        /// </summary>
        private void SetAttackToFalse()
        {
            // All NumOfGameObjects slots are processed, whether or not they are Created, so a free
            // slot's timer also runs down.
            for (int i = 0; i < NumOfGameObjects; i++)
            {
                // Checking for a positive value before the decrement keeps RechargeTimer from
                // going below zero.
                if (GameObjects[i].RechargeTimer > 0) GameObjects[i].RechargeTimer--;
            }

            // At 0.03 per call an AttackedTimer of 1.0 reaches zero after 34 calls; only the
            // player's timer is reduced here.
            GameObjects[PlayerObjectNumber].AttackedTimer -= 0.03f;
            // The clamp stops the float from going negative, so any check comparing it to zero
            // sees exactly 0 once it has run out.
            if (GameObjects[PlayerObjectNumber].AttackedTimer < 0)
                GameObjects[PlayerObjectNumber].AttackedTimer = 0;
        }

    }
}
