/*
 * Runs several per-call game systems against the shared GameObjects array, with the player at
 * index PlayerObjectNumber: right-click Teknika abilities, death and timed respawn, levelling and
 * periodic recharge, quest text and quest stages, citizen dialogue, the day-night value, Evil Orb
 * summoning, autosave timing and word wrapping for text. The integer GameQuestReference ties them
 * together. Quest checks advance it when goals are met, and some conversations advance it too. A
 * Fire Blast kill of the Evil Orb moves it on, while respawn and summoning act only at stage 7.
 * Global flags such as GameRaining, GameApocalypse and GameFreeze are set here, and the timers
 * this code advances move by one per call, so their periods are counted in calls. Screen notices
 * go into the first of five ScreenNotices slots whose Timer is 0.
 */
using System;
using System.Linq;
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
        // This process uses Teknika and processes
        private void ProcessTeknikaAttacks()
        {
            // Reset free reign in the sky by Tal Mareth and the shield ability, unless interrupted it will remain off
            GameObjects[PlayerObjectNumber].Shielded = false;
            // Shield and freeze are cleared at the start of every call and are only set again
            // below while the right button is held with the matching ability armed. Both therefore
            // last only as long as the button stays down and Teknika remains.
            GameFreeze = false;

            // Create a new random generator
            Random RandomGenerator = new Random();

            // General Declarations
            int i; //OuterLoop
            int j; //InnerLoop
            int f; //CoreLoop

            // Run the background Global Gun
            if (GameApocalypse)
            {
                // The gun fires only on calls where GameGlobalGunTimer is a multiple of 20; this
                // method reads that timer but does not change it.
                if (GameGlobalGunTimer % 20 == 0)
                {
                    for (i = 0; i < NumOfGameObjects; i++)
                    {
                        // Every created monster on the map is hit for 15, with no range check; a
                        // monster at Life 40 dies on the third hit (40, 25, 10, -5).
                        if (GameObjects[i].Created && GameObjects[i].Monster)
                        {
                            // Inflict Damage
                            GameObjects[i].Life -= 15;

                            // Death Check
                            if (GameObjects[i].Life <= 0)
                            {
                                // A kill by the global gun only removes the object and spawns six
                                // black particles; unlike the Fire Blast kill path below, no
                                // money, power or experience is awarded.
                                GameObjects[i].Created = false;
                                for (j = 0; j < 6; j++)
                                {
                                    // Place Particle
                                    PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[i].Position.X + 16, GameObjects[i].Position.Y + 16), 60, 0, 2, RandomGenerator, Color.Black);
                                }
                            }
                        }
                    }
                }
            }

            // Process the power lightning bolt from the sky.
            if (CurrentMouseState.RightButton == ButtonState.Pressed)
            {
                // ArmedTeknika picks the ability, and the slot 0 bolt also needs TeknikaSkills[0].
                // If slot 0 is armed but that skill is false, no other branch of the else-if chain
                // matches and nothing happens.
                if (GameObjects[PlayerObjectNumber].ArmedTeknika == 0 && GameObjects[PlayerObjectNumber].TeknikaSkills[0] == true)
                {
                    // Comparing with the previous mouse state makes this a one-shot cast on the
                    // press edge, so holding the button does not repeat it. Slots 2, 4 and 6 skip
                    // this check and act on every call the button is held.
                    if (PreviousMouseState.RightButton == ButtonState.Released)
                    {
                        // Bolt of Power! Attack! 
                        if (GameObjects[PlayerObjectNumber].Teknika >= 5)
                        {
                            // The bolt clears both rain and the apocalypse state, which stops the
                            // global gun above from the next call onward.
                            GameRaining = false;
                            GameApocalypse = false;
                            GameObjects[PlayerObjectNumber].Teknika -= 5;
                            SoundEffects[2].Play(SFXVolume, 0, 0);
                        }
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 1)
                {
                    if (PreviousMouseState.RightButton == ButtonState.Released)
                    {
                        // Fire Blast! Attack!
                        if (GameObjects[PlayerObjectNumber].Teknika >= 7)
                        {
                            GameObjects[PlayerObjectNumber].Teknika -= 7;
                            TekFlashTimer = .8f;
                            TekFlashColor = Color.Firebrick;
                            SoundEffects[5].Play(SFXVolume, 0, 0);
                            // The 100 particles start at a random x across the visible screen, at
                            // its bottom edge in world space (the camera offset is added), and
                            // move with velocity (0, -8) so they rise.
                            for (f = 0; f < 100; f++)
                            {
                                // Next(0, 100) returns 0 to 99, so about half of the 100
                                // particles are red and the rest orange.
                                if (RandomGenerator.Next(0, 100) < 50)
                                {
                                    PlaceParticle(new Vector2(0, -8), new Vector2(RandomGenerator.Next(0, ScreenWidth) + GameCamera.X, (ScreenHeight) + GameCamera.Y), 120, 1, 1, RandomGenerator, Color.Red);
                                }
                                else
                                {
                                    PlaceParticle(new Vector2(0, -8), new Vector2(RandomGenerator.Next(0, ScreenWidth) + GameCamera.X, (ScreenHeight) + GameCamera.Y), 120, 1, 1, RandomGenerator, Color.Orange);
                                }
                            }
                            // Fire Blast hits every created monster for 10 regardless of distance.
                            // At that rate the Evil Orb's 2000 life takes 200 blasts, or 1400
                            // Teknika, from this ability alone.
                            for (i = 0; i < NumOfGameObjects; i++)
                            {
                                if (GameObjects[i].Created == true && GameObjects[i].Monster)
                                {
                                    GameObjects[i].Life -= 10;
                                    for (f = 0; f < 3; f++)
                                    {
                                        // These particles are centred on the monster using half
                                        // its bounds, unlike the global gun, which uses a fixed
                                        // +16 offset.
                                        PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[i].Position.X + GameObjects[i].XBounds / 2, GameObjects[i].Position.Y + GameObjects[i].YBounds / 2), 100, 1, 3, RandomGenerator, Color.Black);
                                    }
                                    if (GameObjects[i].Life <= 0)
                                    {
                                        GameObjects[i].Created = false;
                                        // On a kill, the monster's Money and Power are added as
                                        // they stand, and experience is half its MaxLife by
                                        // integer division. For example, MaxLife 2000 gives 1000
                                        // experience and MaxLife 25 gives 12.
                                        GameObjects[PlayerObjectNumber].Money += GameObjects[i].Money;
                                        GameObjects[PlayerObjectNumber].Power += GameObjects[i].Power;
                                        GameObjects[PlayerObjectNumber].Experience += GameObjects[i].MaxLife / 2;
                                        SoundEffects[3].Play(SFXVolume, 0, 0);
                                        // The slot is now free and can be reused, for example by
                                        // RunSummoning, so the target index is dropped here.
                                        if (GameEnemyTarget == i)
                                        {
                                            GameEnemyTarget = -1;
                                        }
                                        // Killing the Evil Orb while at stage 7 moves the quest to
                                        // 8, where the wise man's next conversation grants skills
                                        // 0 and 1.
                                        if (GameQuestReference == 7)
                                        {
                                            if (GameObjects[i].Name == "Evil Orb")
                                            {
                                                GameQuestReference = 8;
                                            }
                                        }
                                        // Fifty purple particles mark the kill, on top of the
                                        // three black hit particles placed above.
                                        for (f = 0; f < 50; f++)
                                        {
                                            // Place Particle
                                            PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[i].Position.X + GameObjects[i].XBounds / 2, GameObjects[i].Position.Y + GameObjects[i].YBounds / 2), 100, 1, 3, RandomGenerator, Color.Purple);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 2)
                {
                    // Jump! Attack!
                    if (GameObjects[PlayerObjectNumber].Teknika >= 1)
                    {
                        // Jump has no press-edge check, so it drains 1 Teknika and sets upward
                        // speed on every call the button is held; 30 Teknika lasts 30 calls.
                        GameObjects[PlayerObjectNumber].Teknika -= 1;
                        GameObjects[PlayerObjectNumber].VerticalSpeed = -4;
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 3)
                {
                    if (PreviousMouseState.RightButton == ButtonState.Released)
                    {
                        // Rain! Attack!
                        if (GameObjects[PlayerObjectNumber].Teknika >= 10)
                        {
                            // Rain set here is the precondition for the slot 7 ability below.
                            GameRaining = true;
                            GameObjects[PlayerObjectNumber].Teknika -= 10;
                        }
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 4)
                {
                    // Shield! Attack!
                    if (GameObjects[PlayerObjectNumber].Teknika > 0)
                    {
                        // The shield costs nothing here and only needs Teknika above 0; it is
                        // cleared again at the top of the next call.
                        GameObjects[PlayerObjectNumber].Shielded = true;
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 5)
                {
                    // Heal! Attack!
                    if (PreviousMouseState.RightButton == ButtonState.Released)
                    {
                        if (GameObjects[PlayerObjectNumber].Teknika >= 20)
                        {
                            // Healing adds 20 and then clamps to MaxLife, so at Life 95 of 100 the
                            // result is 100.
                            GameObjects[PlayerObjectNumber].Life += 20;
                            if (GameObjects[PlayerObjectNumber].Life > GameObjects[PlayerObjectNumber].MaxLife)
                            {
                                GameObjects[PlayerObjectNumber].Life = GameObjects[PlayerObjectNumber].MaxLife;
                            }
                            GameObjects[PlayerObjectNumber].Teknika -= 40;
                        }
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 6)
                {
                    // The Stone of Stillness! Attack!
                    if (GameObjects[PlayerObjectNumber].Teknika >= 1)
                    {
                        // Freeze costs 1 Teknika per call while held and, like the shield, is
                        // reset to false at the start of each call.
                        GameObjects[PlayerObjectNumber].Teknika -= 1;
                        GameFreeze = true;
                    }
                }
                else if (GameObjects[PlayerObjectNumber].ArmedTeknika == 7)
                {
                    // The CLARIFY! Attack!
                    if (PreviousMouseState.RightButton == ButtonState.Released)
                    {
                        if (GameObjects[PlayerObjectNumber].Teknika >= 500)
                        {
                            // The 500 Teknika is taken only while it is raining; without rain the
                            // click does nothing and costs nothing. Setting GameApocalypse starts
                            // the global gun at the top of this method.
                            if (GameRaining)
                            {
                                GameObjects[PlayerObjectNumber].Teknika -= 500;
                                GameApocalypse = true;
                            }
                        }
                    }
                }
            }
        }

        // This process manages death and respawn
        private void ProcessDeathAndRespawn()
        {
            int t;
            // GameRespawnTimer is -1 while the player is alive; any other value means a respawn
            // countdown is running.
            if (GameRespawnTimer == -1)
            {
                if (GameObjects[PlayerObjectNumber].Life <= 0)
                {
                    // Life is clamped to 0 so that a negative value from overkill is not carried
                    // into the countdown.
                    GameObjects[PlayerObjectNumber].Life = 0;
                    // 200 calls before the player respawns.
                    GameRespawnTimer = 200;
                    // The notice goes into the first idle slot of five; if all five are busy, the
                    // message is dropped.
                    for (t = 0; t < 5; t++)
                    {
                        if (ScreenNotices[t].Timer == 0)
                        {
                            ScreenNotices[t].Timer = 400;
                            ScreenNotices[t].Text = "Thou hast been slain! How unfortunate for thee!";
                            break;
                        }
                    }
                }
            }
            else
            {
                if (GameObjects[PlayerObjectNumber].Life <= 0)
                {
                    GameObjects[PlayerObjectNumber].Life = 0;
                }
                // Starting from 200, the timer reaches -1 after 201 more calls. At that point the
                // respawn block below runs and the timer is back at its idle value.
                GameRespawnTimer -= 1;
                Random RandomGenerator = new Random();
                // One black particle is spawned at the body on each countdown call.
                PlaceParticle(new Vector2(0, 0), new Vector2(GameObjects[PlayerObjectNumber].Position.X + 16, GameObjects[PlayerObjectNumber].Position.Y + 16), 100, 1, 3, RandomGenerator, Color.Black);
                if (GameRespawnTimer == -1)
                {
                    GameObjects[PlayerObjectNumber].Life = GameObjects[PlayerObjectNumber].MaxLife;
                    GameObjects[PlayerObjectNumber].Teknika = GameObjects[PlayerObjectNumber].MaxTeknika;
                    // Respawning costs a quarter of the money, truncated, so 99 becomes 74 and 1
                    // becomes 0.
                    GameObjects[PlayerObjectNumber].Money = (int)(GameObjects[PlayerObjectNumber].Money * .75f);
                    // GameRespawnTile packs a tile as row * 3000 + column. For example, 6005 is
                    // column 5, row 2, and each is scaled by TileSize to get pixels.
                    GameObjects[PlayerObjectNumber].Position.X = (GameRespawnTile % MapWidth) * TileSize;
                    GameObjects[PlayerObjectNumber].Position.Y = (GameRespawnTile / MapWidth) * TileSize;
                    GameEnemyTarget = -1;
                    // Dying aboard an airship deactivates that airship and leaves airship mode, so
                    // the player respawns on foot.
                    if (GameAirshipMode)
                    {
                        Airships[GameAirshipBoarded].Active = false;
                        GameAirshipMode = false;
                    }
                    // Dying during stage 7 removes any Evil Orb, so it has to be summoned again,
                    // and RunSummoning gives it its full 2000 life.
                    if (GameQuestReference == 7)
                    {
                        for (t = 0; t < NumOfGameObjects; t++)
                        {
                            if (GameObjects[t].Name == "Evil Orb" && GameObjects[t].Created == true)
                            {
                                GameObjects[t].Created = false;
                            }
                        }
                    }
                }
            }
        }

        // This function manages leveling
        private void ProcessLevelingAndRecharge()
        {
            // This counter drives the recharge below and is advanced on every call, before the
            // checks.
            GameGlobalRechargeTimer++;
            int r;
            // The level-up threshold is Level * 5 + Level * (Level / 4), in integer division. The
            // second term stays 0 until Level 4.
            if (GameObjects[PlayerObjectNumber].Experience >= GameObjects[PlayerObjectNumber].Level * 5 + GameObjects[PlayerObjectNumber].Level * (GameObjects[PlayerObjectNumber].Level / 4))
            {
                // Experience is reset to 0 rather than reduced by the threshold, so any excess is
                // lost and at most one level is gained per call. At Level 4 the threshold is 4*5 +
                // 4*1 = 24, so 30 experience takes the player to Level 5 with 0; Level 8 needs 40
                // + 16 = 56.
                GameObjects[PlayerObjectNumber].Experience = 0;
                GameObjects[PlayerObjectNumber].Level += 1;
                GameObjects[PlayerObjectNumber].MaxLife += 10;
                GameObjects[PlayerObjectNumber].MaxTeknika += 5;
                for (r = 0; r < 5; r++)
                {
                    if (ScreenNotices[r].Timer == 0)
                    {
                        ScreenNotices[r].Timer = 500;
                        ScreenNotices[r].Text = "LEVEL UP! You are now level " + GameObjects[PlayerObjectNumber].Level + "! Health and Teknika increase!";
                        break;
                    }
                }
            }
            // Equality test: the timer goes up by 1 per call and is reset here, so recharge
            // happens once every 500 calls.
            if (GameGlobalRechargeTimer == 500)
            {
                GameGlobalRechargeTimer = 0;
                int regain;
                // Heal MaxLife / 25 per recharge. When that rounds to 0
                // the minimum of 1 still lets small pools recover.
                regain = GameObjects[PlayerObjectNumber].MaxLife / 25;
                if (regain == 0)
                {
                    regain = 1;
                }
                GameObjects[PlayerObjectNumber].Life = GameObjects[PlayerObjectNumber].Life + regain;
                // Teknika regains MaxTeknika / 50 with a floor of 1, so MaxTeknika 30 gives 1 and
                // 120 gives 2. With MaxLife 100, life regains 4.
                regain = GameObjects[PlayerObjectNumber].MaxTeknika / 50;
                if (regain == 0)
                {
                    regain = 1;
                }
                GameObjects[PlayerObjectNumber].Teknika = GameObjects[PlayerObjectNumber].Teknika + regain;
                // Both values are clamped only after both additions, so a full bar stays at its
                // maximum.
                if (GameObjects[PlayerObjectNumber].Life > GameObjects[PlayerObjectNumber].MaxLife)
                {
                    GameObjects[PlayerObjectNumber].Life = GameObjects[PlayerObjectNumber].MaxLife;
                }
                if (GameObjects[PlayerObjectNumber].Teknika > GameObjects[PlayerObjectNumber].MaxTeknika)
                {
                    GameObjects[PlayerObjectNumber].Teknika = GameObjects[PlayerObjectNumber].MaxTeknika;
                }
            }
        }

        // This function runs quest updates and reference checks
        private void RunQuestUpdatesAndChecks()
        {
            int t;
            // Each call rewrites the wise man's line for the current stage, so numbers embedded in
            // it, such as remaining tiles or current level, stay current. Stages 1, 2, 3, 6, 9 and
            // 10 advance as soon as their goal is met, without talking to him.
            if (GameQuestReference == 1)
            {
                GameOldManConversations[1] = "Very well! Let us begin. Defeating Tal Mareth is not just a simple matter of running about and slashing your sword. He is a cunning enemy, and as such requires a cunning defeat. Our world has been laid to waste, and is mostly uninhabitated now. You must rebuild our civilization before Tal Mareth can be defeated. To begin, show me your honor by building 300 tiles of any sort. You still lack " + (300 - GameBuiltTiles) + " tiles. Return to me when you've finished.";
                if (GameBuiltTiles >= 300)
                {
                    GameQuestReference = 2;
                }
            }
            else if (GameQuestReference == 2)
            {
                GameOldManConversations[2] = "Excellent work, " + GameObjects[PlayerObjectNumber].Name + "! Perhaps it's time I give a bit more background. You are currently standing in the Stratos, the very uppermost layer of our world. There are five biomes in total, and those that lay below us are most dangerous. It is for this reason that you should increase your strength by leveling up! You are currently Level " + GameObjects[PlayerObjectNumber].Level + ". Come back to see me when you've attained Level 8, OK?";
                if (GameObjects[PlayerObjectNumber].Level >= 8)
                {
                    GameQuestReference = 3;
                }
            }
            else if (GameQuestReference == 3)
            {
                GameOldManConversations[3] = "You have become strong, brave hero. But the road is still long and far yet before us. Have you yet considered summoning citizens into your brave new world? Now is the time! Return to me when you have summoned 10 citizens. You still lack " + (10 - GameBuiltCitizens) + " citizens.";
                if (GameBuiltCitizens >= 10)
                {
                    GameQuestReference = 4;
                }
            }
            else if (GameQuestReference == 4)
            {
                // Stages 4, 5, 7, 8 and 11 only set text here. Stages 4 and 8 advance when the
                // wise man is spoken to in FindCitizenSpeak, stage 5 through the Zombie King, and
                // stage 7 through a Fire Blast kill of the Evil Orb.
                GameOldManConversations[4] = "Our civilization begins to thrive again. I cannot tell you the joy that is in my soul at this sight! Oh, how I wish my dear wife were still alive to see this day. But alas, such is not to be. Your journey takes a new path, " + GameObjects[PlayerObjectNumber].Name + ". Tal Mareth has not not yet destroyed all that live in our world. But those who fail to resist him fall prey to his wicked doings. In the Stratos you will find the Zombie Village, a place inhabited by those who did not withstand his evil. They are corrupt, but in their misery they cry for help. They can tell you what to do next. I have makred their position for you. Follow the arrows!";
            }
            else if (GameQuestReference == 5)
            {
                GameOldManConversations[5] = "What are you waiting for? Go to the Zombie Village and see what those tormented beings can say to you.";
            }
            else if (GameQuestReference == 6)
            {
                GameOldManConversations[6] = "What's that you say? The Stone of Summoning? But of course! Legend says it can be used to expose evil in our world. Tal Mareth has doubtless hidden a beast of great power even here within Stratos. If you can defeat him, all the monsters in this place will be purged! I will teach you how to use the word of summoning, ORKALLUN, but first you must increase your valor. Return to me when you've reached Level 14. You might consider journeying deeper down until you reach the FALLEN WILDERNESS, a land where leaves of purple grow upon the trees. The monsters there will give you more experience, but are dangerous. You are currently Level " + GameObjects[PlayerObjectNumber].Level + ".";
                if (GameObjects[PlayerObjectNumber].Level >= 14)
                {
                    GameQuestReference = 7;
                }
            }
            else if (GameQuestReference == 7)
            {
                GameOldManConversations[7] = "The time has come, " + GameObjects[PlayerObjectNumber].Name + ". You must summon the Evil Orb and fight it. Be warned! If you fail to defeat him he will escape our world and you will have to summon him again. When this happens he will regain all of his strength. This makes the beast especially dangerous. If you are worried about the battle you might consider building a small airship to help you defeat him. Flying around the Evil Orb quickl will allow you to defeat him with greater ease. Press the left CTRL key to use the word, ORKALLUN. Take heart and stand fast, brave hero!";
            }
            else if (GameQuestReference == 8)
            {
                GameOldManConversations[8] = "You have slain the vile beast, the Evil Orb. Congratulations, " + GameObjects[PlayerObjectNumber].Name + "! Now monsters will no longer roam the Stratos. This should make it easier for you to build and explore. I have been doing some research into the ancient technology and art of Teknika. Using powerful minerals found deep in our world the ancients built powerful weapons for us to use. I can now grant you the abilities of CLARIFY and FIREBLAST! You can use them from the TEKNIKA selection in the battle menu. CLARIFY will cause rain to immediately be banished from the skies. FIREBLAST brings a large blast of fire doing damage to all enemies within range. Use them wisely!";
            }
            else if (GameQuestReference == 9)
            {
                // The count is rebuilt on every call from the Active flags. An airship deactivated
                // later, such as one lost on death in airship mode, lowers it again.
                int GameAirshipSum = 0;
                // Count active airships in all the slots.
                for (t = 0; t < NumOfAirships; t++)
                {
                    if (Airships[t].Active)
                    {
                        GameAirshipSum++;
                    }
                }
                GameOldManConversations[9] = "It is time for your journey to progress, " + GameObjects[PlayerObjectNumber].Name + ". First, however, we must examine our fleet of airships. They will be essential to winning the war against Tal Mareth. You've built " + GameAirshipSum + " Airships. Return to me when you have built a fleet of 7.";
                if (GameAirshipSum >= 7)
                {
                    GameQuestReference = 10;
                }
            }
            else if (GameQuestReference == 10)
            {
                GameOldManConversations[10] = "Well done! Airships are vital to our survival. In addition to being an excellent means of transportation and mining, you will soon be able to create powerful battleships which can aid our cause. It is a glorious day, " + GameObjects[PlayerObjectNumber].Name + "! Have you given thought to our society? We should built great monuments in honor of your victory over the Evil Orb! Please build 3000 game tiles. So far you've built " + GameBuiltTiles + ". Return to me when you're done. Remember, you can use the prefab menu to build entire structures at once!";
                if (GameBuiltTiles >= 3000)
                {
                    GameQuestReference = 11;
                }
            }
            else if (GameQuestReference == 11)
            {
                GameOldManConversations[11] = "Well, thanks for playing so far into MicroTale Beta V2.0! Unfortunately, that's where we have to stop for now. Make sure to continue visiting www.valsarix.example for updates, and share the game with your friends!";
            }
        }

        // This function chooses a citizen conversation
        private void FindCitizenSpeak(int ObjectReference)
        {
            // Type selects the conversation table, and the NPC's Teknika field is used as the line
            // index.
            if (GameObjects[ObjectReference].Type == 50)
            {
                // Rain changes only the lines of normal (50) and happy (51) citizens; doctors and
                // engineers ignore it.
                if (!GameRaining)
                {
                    GameCitizenSpeak = GameNormalConversations[GameObjects[ObjectReference].Teknika];
                }
                else
                {
                    // Rainy lines for normal citizens sit 25 entries after their dry ones, so the
                    // table needs at least Teknika + 26 entries.
                    GameCitizenSpeak = GameNormalConversations[GameObjects[ObjectReference].Teknika + 25];
                }
            }
            else if (GameObjects[ObjectReference].Type == 51)
            {
                if (!GameRaining)
                {
                    GameCitizenSpeak = GameHappyConversations[GameObjects[ObjectReference].Teknika];
                }
                else
                {
                    // Rainy lines for happy citizens are offset by 15 rather than 25.
                    GameCitizenSpeak = GameHappyConversations[GameObjects[ObjectReference].Teknika + 15];
                }
            }
            else if (GameObjects[ObjectReference].Type == 52)
            {
                GameCitizenSpeak = GameDoctorConversations[GameObjects[ObjectReference].Teknika];
            }
            else if (GameObjects[ObjectReference].Type == 53)
            {
                GameCitizenSpeak = GameEngineerConversations[GameObjects[ObjectReference].Teknika];
            }
            // The name is set for every object type. For a type with no matching branch,
            // GameCitizenSpeak keeps its previous text.
            GameCitizenName = GameObjects[ObjectReference].Name;
            if (GameObjects[ObjectReference].Type == 70)
            {
                // The line for the current stage is read before the stage moves on, so the player
                // sees the text built for the stage in force when they spoke. Talking at 0 starts
                // the quest, talking at 4 moves to the Zombie Village stage, and talking at 8
                // moves to 9 and grants skills 0 and 1.
                GameCitizenSpeak = GameOldManConversations[GameQuestReference];
                // These are separate ifs, but each advance lands on a value (1, 5 or 9) that no
                // later test matches, so one talk advances at most one stage.
                if (GameQuestReference == 0)
                {
                    GameQuestReference = 1;
                }
                if (GameQuestReference == 4)
                {
                    GameQuestReference = 5;
                }
                if (GameQuestReference == 8)
                {
                    GameQuestReference = 9;
                    // Granting slot 0 enables the bolt branch in ProcessTeknikaAttacks, which
                    // checks TeknikaSkills[0].
                    GameObjects[PlayerObjectNumber].TeknikaSkills[0] = true;
                    GameObjects[PlayerObjectNumber].TeknikaSkills[1] = true;
                }
            }
            if (GameObjects[ObjectReference].Type == 71)
            {
                if (GameQuestReference < 5)
                {
                    GameCitizenSpeak = "The creature only stares at you in silence.";
                }
                else if (GameQuestReference == 5)
                {
                    // A GameNightAndDayTime above 0.45 counts as night here; with RunNightAndDay,
                    // that is roughly the upper half of its 0 to 0.9 swing.
                    if (GameNightAndDayTime > 0.45f)
                    {
                        GameCitizenSpeak = "I am the Zombie King. I and my people failed to resist the evil of Tal Mareth. Now we are cursed to live our days in this miserable form. You are the great hero, " + GameObjects[PlayerObjectNumber].Name + ", are you not? I cannot fight Tal Mareth myself, but I can tell you of his evil here in Stratos. You cannot plunge into the depths of the sea and defeat him without first facing his minions. They protect him. Ask the Wise Man about the Stone of Summoning. With it you can drive back the evil in Stratos. The summon word is ORKALLUN.";
                        // Only the Zombie King (type 71) moves stage 5 to 6, and only when spoken
                        // to at night.
                        GameQuestReference = 6;
                    }
                    else
                    {
                        GameCitizenSpeak = "The zombies are still resting. Return at night.";
                    }
                }
                else
                {
                    if (GameNightAndDayTime > 0.45f)
                    {
                        GameCitizenSpeak = "It is enough that I have helped you. Looking upon your glorious form only torments us all the more. Leave us in peace, that we might live our days yet in this heinous form.";
                    }
                    else
                    {
                        GameCitizenSpeak = "He sleeps, and has done all he can for you.";
                    }
                }
            }
            // Type 72 zombies give flavour text only and never change the quest stage.
            if (GameObjects[ObjectReference].Type == 72)
            {
                if (GameQuestReference < 5)
                {
                    GameCitizenSpeak = "The creature only stares at you in silence.";
                }
                else if (GameQuestReference == 5)
                {
                    if (GameNightAndDayTime > 0.45f)
                    {
                        GameCitizenSpeak = "Why do you come hither, untouched? Will you make our suffering worse with your presence? Speak to the king and leave us be!";
                    }
                    else
                    {
                        GameCitizenSpeak = "The zombies are still resting. Return at night.";
                    }
                }
                else
                {
                    if (GameNightAndDayTime > 0.45f)
                    {
                        GameCitizenSpeak = "You have what you need. Be gone!";
                    }
                    else
                    {
                        GameCitizenSpeak = "Why do you torment them so while they sleep?";
                    }
                }
            }
        }

        // This function works the day-night cycle
        private void RunNightAndDay()
        {
            // The value moves 0.00006 per call, so a sweep from 0 to 0.9 takes about 15000 calls
            // and the way back the same. The direction flips at each end, giving a cycle of about
            // 30000 calls.
            if (GameNightDirection)
            {
                GameNightAndDayTime += 0.00006f;
                if (GameNightAndDayTime >= 0.9f)
                {
                    GameNightDirection = false;
                }
            }
            else
            {
                GameNightAndDayTime -= 0.00006f;
                // Clamping to 0 at the bottom removes any float undershoot; the top end is not
                // clamped, so the value can pass 0.9 by up to one step before turning.
                if (GameNightAndDayTime <= 0)
                {
                    GameNightAndDayTime = 0;
                    GameNightDirection = true;
                }
            }
        }

        /// <summary>
        /// Summons the Evil Orb at stage 7 on a fresh press of left Control, unless a created one
        /// already exists.
        /// </summary>
        private void RunSummoning()
        {
            if (GameQuestReference == 7)
            {
                bool SummonedAlready = false;
                // Comparing with the previous keyboard state limits this to one summon per key
                // press.
                if (CurrentKeyboardState.IsKeyDown(Keys.LeftControl) && PreviousKeyboardState.IsKeyUp(Keys.LeftControl))
                {
                    for (int s = 0; s < NumOfGameObjects; s++)
                    {
                        if (GameObjects[s].Name == "Evil Orb" && GameObjects[s].Created == true)
                        {
                            SummonedAlready = true;
                            break;
                        }
                    }
                    if (SummonedAlready == false)
                    {
                        // The orb goes into the first slot whose Created is false. The fields
                        // below are written because that slot may still hold values from an object
                        // that died there. If no slot is free, nothing is summoned.
                        for (int s = 0; s < NumOfGameObjects; s++)
                        {
                            if (GameObjects[s].Created == false)
                            {
                                GameObjects[s].Monster = true;
                                GameObjects[s].Money = 10000;
                                GameObjects[s].Power = 3000;
                                GameObjects[s].Name = "Evil Orb";
                                GameObjects[s].MaxLife = 2000;
                                GameObjects[s].Life = 2000;
                                GameObjects[s].ArmorColor = Color.White;
                                GameObjects[s].Attack = 40;
                                GameObjects[s].Defense = 1;
                                GameObjects[s].Speed = 0.8f;
                                GameObjects[s].RechargeRate = 160;
                                GameObjects[s].RechargeTimer = 0;
                                // It appears 1000 pixels right of and 500 pixels above the player,
                                // in world coordinates.
                                GameObjects[s].Position.X = GameObjects[PlayerObjectNumber].Position.X + 1000;
                                GameObjects[s].Position.Y = GameObjects[PlayerObjectNumber].Position.Y - 500;
                                GameObjects[s].XSpeed = 0;
                                GameObjects[s].YSpeed = 0;
                                // Created together with the name "Evil Orb" is what the duplicate
                                // check above and the stage 7 death cleanup in
                                // ProcessDeathAndRespawn use to find it.
                                GameObjects[s].Created = true;
                                GameObjects[s].HairStyle = 50;
                                GameObjects[s].CoreStyle = 4;
                                GameObjects[s].Type = 31;
                                // Its bounds are four tiles square, and Fire Blast uses half of
                                // these to centre its hit particles.
                                GameObjects[s].XBounds = TileSize * 4;
                                GameObjects[s].YBounds = TileSize * 4;
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        // This process autosaves the game
        private void RunAutosave()
        {
            GameAutosaveTimer += 1;
            // The notice is posted on the 15000th call of the cycle; if all five notice slots are
            // busy, it is skipped.
            if (GameAutosaveTimer == 15000)
            {
                for (int s = 0; s < 5; s++)
                {
                    if (ScreenNotices[s].Timer == 0)
                    {
                        ScreenNotices[s].Timer = 300;
                        ScreenNotices[s].Text = "Autosaving. . .";
                        break;
                    }
                }
            }
            // The save runs 15 calls after the notice, whether or not a notice slot was found.
            if (GameAutosaveTimer == 15015)
            {
                SaveMap(CurrentGameMap);
            }
            // The reset happens when the counter reaches 15201, so each autosave cycle is 15201
            // calls long.
            if (GameAutosaveTimer > 15200)
            {
                GameAutosaveTimer = 0;
            }
        }

        // Fixes text sizes
        string ParseText(string text, int Length, SpriteFont GameFont)
        {
            // Greedy word wrap: words are added to the current line until measuring the line plus
            // the next word exceeds Length, and then the line is flushed with a newline.
            string line = string.Empty;
            string returnString = string.Empty;
            // Splitting on single spaces keeps empty entries for repeated spaces, and each of
            // these adds one more space to the line.
            string[] wordArray = text.Split(' ');

            foreach (string word in wordArray)
            {
                // The measurement covers line plus word without the word's trailing space, and
                // Length() is the magnitude of the width-and-height vector, not the width alone.
                Vector2 TestLength = GameFont.MeasureString(line + word);
                if (TestLength.Length() > Length)
                {
                    // If the very first word is too long, an empty line is flushed first. A word
                    // wider than Length is never split and stays on its own line.
                    returnString = returnString + line + '\n';
                    line = string.Empty;
                }

                // Each word keeps a trailing space, so the returned text ends with a space; for
                // example, "a b" with ample Length returns "a b ".
                line = line + word + ' ';
            }

            return returnString + line;
        }
    } // End of Class
}
