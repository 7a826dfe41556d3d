/*
 * Fills the game's fixed text tables in one pass. The tables hold word parts for generated weapon
 * and armor names, first and last names for citizens, and lines of dialogue grouped by the kind or
 * mood of the speaker. Every value is written by index into an array member of Game1, so each
 * array must already exist and be long enough before InitializeNameArrays runs. The method reads
 * no input and returns nothing; its only result is the contents it leaves in those shared arrays.
 * Running it again writes the same strings into the same slots.
 */
#region Using Statements
using System;
using System.Linq;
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
        /// Writes fixed strings into eleven arrays, one block after another, in a fixed order. Each
        /// array must be non-null and longer than the highest index its block writes. Otherwise the
        /// first bad write throws (NullReferenceException or IndexOutOfRangeException) and the
        /// method stops there. The blocks before it keep their new values and the blocks after it
        /// are left unwritten. Slots the method does not write keep whatever they held before the
        /// call.
        /// </summary>
        void InitializeNameArrays()
        {
            // Weapon name prefixes at indices 0 through 14, so WeaponNames1 needs a length of at
            // least 15. Entries are capitalised and have no trailing space. Joined directly to a
            // WeaponNames2 entry, they form one word: "Dragon" and "slayer" give "Dragonslayer".
            WeaponNames1[0] = "Dragon";
            WeaponNames1[1] = "Monster";
            WeaponNames1[2] = "Doom";
            WeaponNames1[3] = "Night";
            WeaponNames1[4] = "Terror";
            WeaponNames1[5] = "Death";
            WeaponNames1[6] = "Light";
            WeaponNames1[7] = "Dark";
            WeaponNames1[8] = "Power";
            WeaponNames1[9] = "Void";
            WeaponNames1[10] = "World";
            WeaponNames1[11] = "Serpent";
            WeaponNames1[12] = "Shade";
            WeaponNames1[13] = "Truth";
            WeaponNames1[14] = "Shadow";

            // Weapon name suffixes at indices 0 through 14, so WeaponNames2 also needs a length of
            // at least 15. Most are lower case so they read as the second half of a compound word
            // after a prefix. With 15 prefixes and 15 suffixes there are 15 × 15 = 225 distinct
            // prefix/suffix pairs.
            WeaponNames2[0] = "bringer";
            WeaponNames2[1] = "slayer";
            WeaponNames2[2] = "giver";
            WeaponNames2[3] = "killer";
            WeaponNames2[4] = "bane";
            WeaponNames2[5] = "talker";
            WeaponNames2[6] = "spring";
            WeaponNames2[7] = "razor";
            WeaponNames2[8] = "taker";
            WeaponNames2[9] = "prism";
            WeaponNames2[10] = "touch";
            WeaponNames2[11] = "courage";
            WeaponNames2[12] = "still";
            WeaponNames2[13] = "blade";
            // Unlike the other suffixes, this one starts with a space and a capital letter, so
            // joined to a prefix it makes two words: "Shadow" + " Sword" gives "Shadow Sword"
            // rather than a compound. The leading space has to stay if the entry is edited.
            WeaponNames2[14] = " Sword";

            // Armor name first parts at indices 0 through 14, so ArmorNames1 needs a length of at
            // least 15. Each entry ends in a space so a second part from ArmorNames2 can be
            // appended with no separator: "Golden " + "Steel" gives "Golden Steel". Without the
            // space the two words would run together as "GoldenSteel".
            ArmorNames1[0] = "Plated ";
            // This entry is a phrase rather than an adjective, so it reads naturally with the
            // material that follows it: "Armor of " + "Ruby" gives "Armor of Ruby". Its trailing
            // space matters just as much as on the other entries.
            ArmorNames1[1] = "Armor of ";
            ArmorNames1[2] = "Knight's ";
            ArmorNames1[3] = "Golden ";
            ArmorNames1[4] = "Studded ";
            ArmorNames1[5] = "Brazen ";
            ArmorNames1[6] = "Diamond ";
            ArmorNames1[7] = "Paladin's ";
            ArmorNames1[8] = "Northern ";
            ArmorNames1[9] = "Darkened ";
            ArmorNames1[10] = "Woven ";
            ArmorNames1[11] = "Crafted ";
            ArmorNames1[12] = "Lion's ";
            ArmorNames1[13] = "Silver ";
            ArmorNames1[14] = "Blessed ";

            // Armor name second parts at indices 0 through 14, so ArmorNames2 needs a length of at
            // least 15. These entries have no leading space and rely on the trailing space already
            // in ArmorNames1. Fifteen first parts and fifteen second parts give 225 pairs.
            ArmorNames2[0] = "Mail";
            ArmorNames2[1] = "Steel";
            ArmorNames2[2] = "Dragonbone";
            ArmorNames2[3] = "Sandstone";
            ArmorNames2[4] = "Topaz";
            ArmorNames2[5] = "Arcanum";
            ArmorNames2[6] = "Ruby";
            ArmorNames2[7] = "Blackstone";
            ArmorNames2[8] = "Lightstone";
            ArmorNames2[9] = "Titantium";
            ArmorNames2[10] = "Essence";
            ArmorNames2[11] = "Light";
            ArmorNames2[12] = "Winterstone";
            ArmorNames2[13] = "Fireshard";
            ArmorNames2[14] = "Whitestone";

            // Citizen first names fill every index from 0 through 99 with no gap, so
            // GameFirstNames needs a length of at least 100. Any index from 0 to 99 inclusive
            // lands on an entry written here. Nothing in these strings refers to the last-name
            // table.
            GameFirstNames[0] = "Joe";
            GameFirstNames[1] = "Tim";
            GameFirstNames[2] = "John";
            GameFirstNames[3] = "James";
            GameFirstNames[4] = "Fred";
            GameFirstNames[5] = "Derrick";
            GameFirstNames[6] = "Josh";
            GameFirstNames[7] = "Steve";
            GameFirstNames[8] = "Jack";
            GameFirstNames[9] = "David";
            GameFirstNames[10] = "Will";
            GameFirstNames[11] = "Daniel";
            GameFirstNames[12] = "Douglas";
            GameFirstNames[13] = "Horace";
            GameFirstNames[14] = "Ted";
            GameFirstNames[15] = "Teddy";
            GameFirstNames[16] = "Jacob";
            GameFirstNames[17] = "Joseph";
            GameFirstNames[18] = "Luke";
            GameFirstNames[19] = "Greg";
            GameFirstNames[20] = "Jaiden";
            GameFirstNames[21] = "Dominik";
            GameFirstNames[22] = "Lucius";
            GameFirstNames[23] = "Jordan";
            GameFirstNames[24] = "Tristen";
            GameFirstNames[25] = "Paul";
            GameFirstNames[26] = "Matthew";
            GameFirstNames[27] = "Leighton";
            GameFirstNames[28] = "Jonathan";
            GameFirstNames[29] = "Benjamin";
            GameFirstNames[30] = "Nathan";
            GameFirstNames[31] = "Corey";
            GameFirstNames[32] = "Dakota";
            GameFirstNames[33] = "Timothy";
            GameFirstNames[34] = "Robert";
            GameFirstNames[35] = "Bob";
            GameFirstNames[36] = "Farrel";
            GameFirstNames[37] = "Warren";
            GameFirstNames[38] = "Landon";
            GameFirstNames[39] = "Kris";
            GameFirstNames[40] = "Christof";
            GameFirstNames[41] = "Ulrich";
            GameFirstNames[42] = "Jean-Luc";
            GameFirstNames[43] = "Quinton";
            GameFirstNames[44] = "Quincy";
            GameFirstNames[45] = "Oliver";
            GameFirstNames[46] = "Wally";
            GameFirstNames[47] = "Xanadu";
            GameFirstNames[48] = "Peter";
            GameFirstNames[49] = "Dustin";
            GameFirstNames[50] = "Missy";
            GameFirstNames[51] = "Sally";
            GameFirstNames[52] = "Mai";
            GameFirstNames[53] = "Sarah";
            GameFirstNames[54] = "Lucy";
            GameFirstNames[55] = "Shanda";
            GameFirstNames[56] = "Shasta";
            GameFirstNames[57] = "Linda";
            GameFirstNames[58] = "Paula";
            GameFirstNames[59] = "Tracy";
            GameFirstNames[60] = "Charity";
            GameFirstNames[61] = "Cindy";
            GameFirstNames[62] = "Katherine";
            GameFirstNames[63] = "Beverly";
            GameFirstNames[64] = "Jane";
            GameFirstNames[65] = "Wendy";
            GameFirstNames[66] = "Christie";
            GameFirstNames[67] = "Lily";
            GameFirstNames[68] = "Sandy";
            GameFirstNames[69] = "Polly";
            GameFirstNames[70] = "Angel";
            GameFirstNames[71] = "Tilly";
            GameFirstNames[72] = "Amy";
            GameFirstNames[73] = "Andrea";
            GameFirstNames[74] = "Rachel";
            GameFirstNames[75] = "Stacie";
            GameFirstNames[76] = "Yuuna";
            GameFirstNames[77] = "Kitty";
            GameFirstNames[78] = "Veronica";
            GameFirstNames[79] = "Vicki";
            GameFirstNames[80] = "Valentia";
            GameFirstNames[81] = "Rhonda";
            GameFirstNames[82] = "Tessa";
            GameFirstNames[83] = "Diane";
            GameFirstNames[84] = "Susan";
            GameFirstNames[85] = "Tabitha";
            GameFirstNames[86] = "Mandy";
            GameFirstNames[87] = "Taffy";
            GameFirstNames[88] = "Belinda";
            GameFirstNames[89] = "Nelly";
            GameFirstNames[90] = "Ellen";
            GameFirstNames[91] = "Emma";
            GameFirstNames[92] = "Jessie";
            GameFirstNames[93] = "Courtney";
            GameFirstNames[94] = "Cassie";
            GameFirstNames[95] = "Violet";
            GameFirstNames[96] = "Penny";
            GameFirstNames[97] = "Jamie";
            GameFirstNames[98] = "Shelly";
            // Index 99 is the last first name written. A pick of a value below 100 stays inside
            // the written entries, while 100 itself would fall outside them.
            GameFirstNames[99] = "Gabby";


            // Citizen last names. The highest index written is 32, so GameLastNames needs a length
            // of at least 33. This table is a different size from GameFirstNames, so a first name
            // and a last name each need their own index. For example, first-name index 3 ("James")
            // and last-name index 2 ("Hall") joined with a space read "James Hall".
            GameLastNames[0] = "Smith";
            GameLastNames[1] = "Davis";
            GameLastNames[2] = "Hall";
            GameLastNames[3] = "McCloud";
            GameLastNames[4] = "Mulder";
            GameLastNames[5] = "Highlander";
            GameLastNames[6] = "Picard";
            GameLastNames[7] = "Roosevelt";
            GameLastNames[8] = "Kennedy";
            GameLastNames[9] = "Baker";
            GameLastNames[10] = "Underhill";
            GameLastNames[11] = "Yaggi";
            GameLastNames[12] = "Bury";
            GameLastNames[13] = "Wells";
            GameLastNames[14] = "Flowers";
            GameLastNames[15] = "Highsmith";
            GameLastNames[16] = "Tullins";
            GameLastNames[17] = "McBrien";
            GameLastNames[18] = "Clevinger";
            GameLastNames[19] = "Notch";
            GameLastNames[20] = "Light";
            GameLastNames[21] = "Graham";
            GameLastNames[23] = "Clarkson";
            GameLastNames[24] = "Pinthouser";
            GameLastNames[25] = "Spears";
            GameLastNames[26] = "Benoit";
            GameLastNames[27] = "Giardanelli";
            GameLastNames[28] = "Tyson";
            GameLastNames[29] = "Bush";
            GameLastNames[30] = "Raftens";
            GameLastNames[31] = "Washington";
            GameLastNames[32] = "Sanders";


            // Dialogue for ordinary citizens at indices 0 through 49, so GameNormalConversations
            // needs a length of at least 50. Each entry is a single string literal, so a double
            // quote placed inside one must be written as \" or the literal ends early. Many
            // entries are gameplay tips that name controls, icons and menus. Others assume rainy
            // weather.
            GameNormalConversations[0] = "Such gorgeous weather today!";
            GameNormalConversations[1] = "Did you know you can harvest power by building things like windmills and chimneys? Try it!";
            GameNormalConversations[2] = "Enemies can be difficult to deal with in lower sections of the map, so be careful!";
            GameNormalConversations[3] = "I'm feeling fine today! And you?";
            GameNormalConversations[4] = "Building crops is an essential part of building a great society. Build often and keep them safe!";
            GameNormalConversations[5] = "Some people can give you very useful information, like how large your society is and how many cannons you've built. Just talk around and you'll find a nerd like that!";
            GameNormalConversations[6] = "Placing Summons Posts, like the one you used to get me here, is very important! Doctors, scholars, and many other types of people will show up!";
            GameNormalConversations[7] = "I'm what you call a NORMAL CITIZEN. Dull, eh? Basically, I don't really do much other than give some insightful tips into how to better use this world! Other people range in moods. Some help you! Others inslut you. . . hey, it's life!";
            GameNormalConversations[8] = "Gathering money by mining isn't the way to go in the long run. What you want to do is build lots of crops! Power plants are also essential. Confused? Click on the ? icon on your screen! In-game instructions read kind of like a book and make playing MicroTale fun and easy!";
            GameNormalConversations[9] = "Special resources like Coal, PureGel, and Terracite and be found in rock formations throughout the map. Each biome of the map has its own unique resource! Mine them to gather them into your inventory. Resources can be used to build special tiles and airships!";
            GameNormalConversations[10] = "Oi! Why are you on the ground what with such beautiful weather afoot? Gather some resources and take to the skies by building an airship! Don't know how to do it, you say? Why, use the in-game instructions by click on the ? icon on your screen! Bon voyage!";
            // This tip names the right mouse button for switching between mining and building, and
            // the TAB key for entering and leaving attack mode. The next entry repeats the TAB
            // binding, so a change to either control means editing both strings.
            GameNormalConversations[11] = "It's an enigma to me, but a book I read said that you can switch between MINING and BUILDING by clicking on the RIGHT MOUSE BUTTON. The same book also said you can enter the ATTACK MODE by pressing the TAB BUTTON on your keyboard. Same button will get you back out of attack mode, it said. Whatever!";
            GameNormalConversations[12] = "Pesky enemies getting on your nerves? Chill out, friend! Just flip into ATTACK MODE by pressing the TAB BUTTON on your keyboard! Then point, click, and hack n' slash!";
            GameNormalConversations[13] = "Did you know that you can put guns on your airship? That's right! Just build them into your design when working in the PREFAB MENU. Then, while flying the ship, point and click to release a deadly volley! But beware. . . those cannons can blow up the landscape, too!";
            GameNormalConversations[14] = "Ah. . . sunny skies, fresh air, and a cool cup of lemonade. This is the life!";
            GameNormalConversations[15] = "I've been an orphan ever since I was a young child, but I've made the best of life. How about you?";
            GameNormalConversations[16] = "You do know you can move icons around the screen, right? Just click and hold on the thick bar at the top of each icon or status bar, then move it around!";
            GameNormalConversations[17] = "It's common to find weapons and armor in treasure chests, but don't get too crazy opening chests! As you get stronger, the items you find in chests become proportionally stronger! Save some chests for later so you can get some proper gear. You can build chests, too, but for a steep price!";
            // The "1 in 60" chance quoted here is plain text. Nothing in this method sets or
            // checks that rate, so the string has to be updated by hand if the odds are meant to
            // match.
            GameNormalConversations[18] = "Doctors and Engineers are very special people that show up from time to time. You can make one appear by continuing to build Summons Posts like the one you made for me, but the chances of one showing up are about 1 in 60! When you find one make sure to remember his or her name, and leave some landmarks so you can find them easily! Doctors replenish health and Engineers restore Teknika. Nifty!";
            GameNormalConversations[19] = "Have you tried making any ladders? You can build them by opening the inventory menu by pressing the I icon on your screen! Click on CURRENTLY VIEWING until you find the FRONTINGS. You can find several ladders there! Climbing ladders is a great way to travel vertically in a hurry!";
            GameNormalConversations[20] = "I grew up in a rich family, always had what I wanted. It took quite a trip for me to get here, but I'm looking forward to starting a new life. My parents never quite seemed to catch on that love is more important than things. How about you? Do you understand?";
            GameNormalConversations[21] = "Some people you'll meet in MicroTale aren't quite. . .well, coherent. They may be making a joke you just don't understand. Others are, well, crazy. You can always take note of people's names and avoid folks you're not crazy about!";
            GameNormalConversations[22] = "Fighting in MicroTale is simple, but really quite dangerous! you can only level up by using your sword, so you'll need to do lots of combat that way. Teknika attacks are great for reducing larger numbers of enemies in a hurry, and Airships are useful for exploration and boss fights. Develop your strategies and find what works best for you!";
            GameNormalConversations[23] = "Low on Teknika? Find an Engineer or wait for it to replenish!";
            GameNormalConversations[24] = "Terrible and wonderful mysteries lie deep at the bottom of the ocean, the greatest of which may well be Terracite. This valuable mineral allows you to build some of the most impressive structures and Airships possible in MicroTale!";
            GameNormalConversations[25] = "Got an umbrella I could borrow?";
            GameNormalConversations[26] = "I don't know about you, but I persoanlly like the rain. Kind of soothing!";
            GameNormalConversations[27] = "MicroTale is a huge game with plenty to do! Always make sure your healt is totally regenerated before heading off on adventure!";
            GameNormalConversations[28] = "Maybe it's just rumor, but I hear there's a Teknika ability that uses rain to unleash a volley of mayhem on your opponents. They also say it's a bit dangerous to use, so be careful if you find it!";
            GameNormalConversations[29] = "Did you know you can build a special tile that will change your respawning point if you perish in battle? Sounds nifty!";
            GameNormalConversations[30] = "Uh oh! The rain have started to move!";
            GameNormalConversations[31] = "Sorry, but all your rain are belong to us.";
            GameNormalConversations[32] = "Weather and seasons are constantly changing in MicroTale. Keep your eyes peeled!";
            GameNormalConversations[33] = "Airships can fly anytime, anywhere. Use the PREFAB MENU to build one! You can access the PREFAB MENU by pressing the M icon on your screen! Be careful, though. You'll want to read the in-game instructions before trying to build your first airship!";
            GameNormalConversations[34] = "Rain has never set right with me. Must be all those silly MicroTale rumors about ACIDUS, the mighty Teknika ability that can bring an apocalypse from above.";
            GameNormalConversations[35] = "My Aunt always told me to smother pancakes in syrup. Yup. Downright smother them bad boys!";
            // States that a Respawn Hourglass can only be built at full health. This method only
            // stores the sentence, so the wording has to be kept in step with the actual building
            // rule.
            GameNormalConversations[36] = "Trying to build a Respawn Hourglass but can't seem to? Have all the resources, you say? Check your health! You can't build a Respawn Hourglass unless your health is completely full!";
            GameNormalConversations[37] = "The Teknika ability MOMENTUM allows you to fly through the air, but is kind of Teknika expensive! Watch your levels closely if you intend to fly any great distance with it.";
            GameNormalConversations[38] = "You'll meet all sorts of people throughout the world. Some happy, some sad, some dull. Did you know many of use have our own little story? Yup, just approach us and we'll tell our tale!";
            GameNormalConversations[39] = "Them be fearsome rains, matey!";
            GameNormalConversations[40] = "It was a rainy day like this when my parents died. Sometimes I still hear their voices in the wind. Those who love you change you greatly. Never underestimate that!";
            GameNormalConversations[41] = "You can call a rainstorm by using the Raincast Teknika ability, and you can stop it by using the Clarify Teknika ability. This may seem trite, but it's a necessary step if you're ever going to use Acidus, an ability rumored to lie deep in the bottom of the ocean.";
            GameNormalConversations[42] = "Rain like this reminds me of the ancient tales of Apocalypse, a dark time which can be summoned by building an Orb of Destiny. They say you need loads of Terracite to do it, but it calls a massive wave of enemies which will not end unless the Orb is destroyed. They say only great warriors can build such things, and that they often do it in their own private worlds devoid of all other life. Sounds both terrifying and glorious!";
            GameNormalConversations[43] = "I care not the weather. Life is good!";
            GameNormalConversations[44] = "Build smart, build fast, and build often! The key to playing MicroTale well is making sure you have plenty of roads, landmarks, and buildings to get you around the world quickly!";
            GameNormalConversations[45] = "Airships can be specially designed to integrate or dock with buildings on the ground. The possibilities really are limitless. I recommend building a vertical tunnel large enough for your Airships to fly down to lower levels of the world map easily!";
            GameNormalConversations[46] = "Once lost a fine burrito on a rainy day like this. Really was a shame!";
            // Names the left ALT key as the control for skipping to the next song. Like the other
            // control tips, the text is fixed and will not follow a change of key on its own.
            GameNormalConversations[47] = "Tired of the music you're hearing? No problemo! Push the left ALT key on your keyboard to progress to the next song! You can pick some appropriate jams using this method.";
            GameNormalConversations[48] = "The dark forces of this world are strong, but we shall overcome!";
            GameNormalConversations[49] = "DURRR! ! ! ! Easter Egg time! This is Marcus, the GUY THAT MADE THIS GAME. You'll find me pop up from time to time, evidently possessing these poor people and making them say what I like. Anywho, if you're having trouble with MicroTale why not head over to WWW.GAMESTUDIO.EXAMPLE to see the latest videos, news, hints, and tips? MicroTale is a one man team dealio, so I do what I can to make the game better, but can't always meet every demand. BY THE BY, if you've got some thoughts or comments stop by the website and CONTACT me using dem' thar' online forms! I actually try to respond, believe it or not!";

            // Dialogue for happy citizens at indices 0 through 29, so GameHappyConversations needs
            // a length of at least 30. Some lines describe clear skies and others describe rain,
            // so the text alone does not fit every weather state.
            GameHappyConversations[0] = "FRIED CHICKEN! Tellin' ya, it's some good stuff! Got a few pieces if you're interested.";
            GameHappyConversations[1] = "Just got married and lovin' every minute of it! Beautiful days like this remind me how blessed I am!";
            GameHappyConversations[2] = "It's a gorgeous day out here, I tell ya'! What are your feelings on weather? In my opinion, this is as good as it gets!";
            GameHappyConversations[3] = "Moved here, landed my dream job, found someone special. . . things are lookin' up!";
            GameHappyConversations[4] = "My brother passed away recently, but I've decided to live in the light of his life rather than the tragedy of his death. Today is wide and open - let's conquer it!";
            GameHappyConversations[5] = "Got a fine tune humming around in my mind. Love days like this!";
            GameHappyConversations[6] = "The forces of evil are upon us, but we shall prevail! I believe in you!";
            GameHappyConversations[7] = "You've done a fantastic job building our world, you know it? I really am impressed, and look forward to seeing more!";
            GameHappyConversations[8] = "Had some good chow for breakfast this morning. Looking forward to a fine day!";
            GameHappyConversations[9] = "Never underestimate the power of positive thinking!";
            GameHappyConversations[10] = "Look at those clear skies. Plenty to be thankful for today!";
            GameHappyConversations[11] = "Just want to say I really admire your hard work for our world. you can overcome the forces of evil, you are our hero!";
            GameHappyConversations[12] = "Today is the day to live your life to its fullest. Let's do this thing!";
            GameHappyConversations[13] = "Just. . . so. . . HAPPY!";
            GameHappyConversations[14] = "Ever been in love? I used to think it'd never happen for me. But I'm telling you, this is the one!";
            GameHappyConversations[15] = "Rain, shine, snow, sleet, or hail. . . life is life, live it to the max!";
            GameHappyConversations[16] = "Let's run outside and dodge the rain!";
            GameHappyConversations[17] = "Came into a large sum of money recently. It doesn't bring happiness, but it sure does have its perks!";
            GameHappyConversations[18] = "Wipe those frowns away and put on a happy face - it's time for some games!";
            GameHappyConversations[19] = "A nice day to sit inside and listen to the rain. I'm loving every minute of it!";
            GameHappyConversations[20] = "I HAZ CHEEZBURGER!";
            GameHappyConversations[21] = "I used to live in a rainy, war-torn place. Glad to be here instead, in spite of the rain!";
            GameHappyConversations[22] = "Pitter-patter on the rooftop. Love this weather!";
            GameHappyConversations[23] = "Don't let the rain get you down! There's plenty to do!";
            GameHappyConversations[24] = "Things have taken an upward turn ever since I moved here. Thanks for making it possible!";
            GameHappyConversations[25] = "It's a good day to be alive!";
            GameHappyConversations[26] = "Been a lot of positive energy floating around latley. Think I'll share some with you!";
            GameHappyConversations[27] = "Having some tea a little later on. Care to join me?";
            GameHappyConversations[28] = "Great day for getting things done!";
            GameHappyConversations[29] = "YEAAARGGGHIBLE! ! ! ! Easter Egg time! It's Marcus, the GUY THAT MADE THIS GAME! I pop up from time to time, inhabiting the thoughts of the citizen you're talking to. Yo, have you noticed I generally only show up when it's raining? I'm funky that way. If you find bugs, report em' at WWW.GAMESTUDIO.EXAMPLE! MicroTale is being updated, revised, and expanded! Got big plans for the future, so stick around and buy the game for your friends! Y'know, as a gift! Thanks for being part of the MicroTale REVOLUTION!";


            // Doctor lines at indices 0 through 4, so GameDoctorConversations needs a length of at
            // least 5. The text says healing has already happened when the doctor speaks, but this
            // method stores only the words and does no healing itself.
            GameDoctorConversations[0] = "As a DOCTOR, I can heal you any time you speak to me. See? I just did! Now take note of my name and be on your merry way!";
            GameDoctorConversations[1] = "Need some healing? It's done! I'm your friendly neighborhood DOCTOR! Come back any time you need some patching up!";
            GameDoctorConversations[2] = "It's the DOC here! I've patched you up good as new. Come back when you need some healing!";
            GameDoctorConversations[3] = "Remember my name and don't lose track of me! As a DOCTOR I can give you heling in times of need! Come back when you need it again.";
            GameDoctorConversations[4] = "Been throguh some troubles, eh? I'm a DOCTOR, let me patch you up!";


            // Engineer lines at indices 0 through 4, so GameEngineerConversations needs a length
            // of at least 5. The text promises a refill of Teknika, but no Teknika value is
            // changed here; the strings are only stored for display.
            GameEngineerConversations[0] = "Many think us ENGINGEERS a bit eccentric, probably because we hand out free Teknika! Here, take what you need and come back when you want more!";
            GameEngineerConversations[1] = "I'm your local ENGINEER, here for all your Teknika needs! Talk to me any time you need to load up!";
            GameEngineerConversations[2] = "Use that Teknika wisely! As an ENGINGEER I can give you more whenever you need it!";
            GameEngineerConversations[3] = "Just a lowly ENGINGEER here! Take some Teknika, remember my name, and come back later!";
            GameEngineerConversations[4] = "Teknika is valuable stuff! Don't go wasting it, and visit an ENGINEER like me when you need more!";



            // Wise Man lines. Index 0 holds the opening speech that introduces the quest and the
            // in-game tutorials. The highest index written is 2, so GameOldManConversations needs
            // a length of at least 3.
            GameOldManConversations[0] = "Welcome, friend. I am the Wise Man. I will guide you in the journey ahead. Our world, once peaceful and kind, has been filled with evil since the evil demon Tal Moreth awoke from his thousand year slumber. Lands which were once peaceful are now filled with wicked monsters. We call upon you, hero, to end this plague! You had best adjust yourself to the controls using the in-game tutorials. When you think you're ready for more, come back and see me. Long live the hero!";
            // This is the last assignment in the method. It only runs if every earlier block wrote
            // without throwing, so it is a quick check that all eleven arrays were sized well
            // enough.
            GameOldManConversations[2] = "Ahoy there! Well done. That's as far as the script is written. Well junkety doo da, loser.";
        }
    }
}
