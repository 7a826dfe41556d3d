/*
 * Loads character sprite textures, background songs and fonts through the content manager into
 * Game1's arrays and fields. It also rotates the background music and saves and loads a one-line
 * options file. Each clothing and body art array stores six frames per variant, three left-facing
 * then three right-facing, while hair stores two per variant, left then right. RunBGMusic works
 * across repeated calls through the shared MusicLoopOnceCheck flag. SaveOptions and LoadOptions
 * must agree on the '*'-separated field order: BGM volume, SFX volume, width, height, full screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void LoadCharacterArt()
        {
            int I;
            // Three core variants fill slots I*6 through I*6+5, so I = 1 fills slots 6 to 11 with
            // the files ending "-2"; CoreArt needs at least 18 slots.
            for (I = 0; I <= (3) - 1; I++)
            {
                CoreArt[(I) * 6] = Content.Load<Texture2D>("Art/Characters/Cores/coreleft1-" + (I + 1));
                CoreArt[(I) * 6 + 1] = Content.Load<Texture2D>("Art/Characters/Cores/coreleft2-" + (I + 1));
                CoreArt[(I) * 6 + 2] = Content.Load<Texture2D>("Art/Characters/Cores/coreleft3-" + (I + 1));
                CoreArt[(I) * 6 + 3] = Content.Load<Texture2D>("Art/Characters/Cores/coreright1-" + (I + 1));
                CoreArt[(I) * 6 + 4] = Content.Load<Texture2D>("Art/Characters/Cores/coreright2-" + (I + 1));
                CoreArt[(I) * 6 + 5] = Content.Load<Texture2D>("Art/Characters/Cores/coreright3-" + (I + 1));
            }
            // Every armor type gets the same six shirt textures, so ArmorArt needs NumOfArmorTypes
            // * 6 slots.
            for (I = 0; I <= NumOfArmorTypes - 1; I++)
            {
                ArmorArt[I * 6] = Content.Load<Texture2D>("Art/Characters/Shirts/shirtleft1");
                ArmorArt[I * 6 + 1] = Content.Load<Texture2D>("Art/Characters/Shirts/shirtleft2");
                ArmorArt[I * 6 + 2] = Content.Load<Texture2D>("Art/Characters/Shirts/shirtleft3");
                ArmorArt[I * 6 + 3] = Content.Load<Texture2D>("Art/Characters/Shirts/shirtright1");
                ArmorArt[I * 6 + 4] = Content.Load<Texture2D>("Art/Characters/Shirts/shirtright2");
                ArmorArt[I * 6 + 5] = Content.Load<Texture2D>("Art/Characters/Shirts/shirtright3");
            }
            // Twenty pants variants fill 120 slots, all sharing the same six images.
            for (I = 0; I <= (20) - 1; I++)
            {
                PantsArt[I * 6] = Content.Load<Texture2D>("Art/Characters/Pants/pantsleft1");
                PantsArt[I * 6 + 1] = Content.Load<Texture2D>("Art/Characters/Pants/pantsleft2");
                PantsArt[I * 6 + 2] = Content.Load<Texture2D>("Art/Characters/Pants/pantsleft3");
                PantsArt[I * 6 + 3] = Content.Load<Texture2D>("Art/Characters/Pants/pantsright1");
                PantsArt[I * 6 + 4] = Content.Load<Texture2D>("Art/Characters/Pants/pantsright2");
                PantsArt[I * 6 + 5] = Content.Load<Texture2D>("Art/Characters/Pants/pantsright3");
            }
            // Ten shoe variants fill 60 slots with the same six images.
            for (I = 0; I <= (10) - 1; I++)
            {
                ShoeArt[I * 6] = Content.Load<Texture2D>("Art/Characters/Shoes/shoesleft1");
                ShoeArt[I * 6 + 1] = Content.Load<Texture2D>("Art/Characters/Shoes/shoesleft2");
                ShoeArt[I * 6 + 2] = Content.Load<Texture2D>("Art/Characters/Shoes/shoesleft3");
                ShoeArt[I * 6 + 3] = Content.Load<Texture2D>("Art/Characters/Shoes/shoesright1");
                ShoeArt[I * 6 + 4] = Content.Load<Texture2D>("Art/Characters/Shoes/shoesright2");
                ShoeArt[I * 6 + 5] = Content.Load<Texture2D>("Art/Characters/Shoes/shoesright3");
            }
            // This loop first fills all 40 hair slots with hair1. The lines after it then
            // overwrite slots 2 to 21 with hair2 through hair11, leaving slots 22 to 39 as hair1.
            // The loop must run first, or it would replace those overrides.
            for (I = 0; I <= (20) - 1; I++)
            {
                HairArt[I * 2] = Content.Load<Texture2D>("Art/Characters/Hair/hair1left");
                HairArt[I * 2 + 1] = Content.Load<Texture2D>("Art/Characters/Hair/hair1right");
            }
            HairArt[2] = Content.Load<Texture2D>("Art/Characters/Hair/hair2left");
            HairArt[3] = Content.Load<Texture2D>("Art/Characters/Hair/hair2right");
            HairArt[4] = Content.Load<Texture2D>("Art/Characters/Hair/hair3left");
            HairArt[5] = Content.Load<Texture2D>("Art/Characters/Hair/hair3right");
            HairArt[6] = Content.Load<Texture2D>("Art/Characters/Hair/hair4left");
            HairArt[7] = Content.Load<Texture2D>("Art/Characters/Hair/hair4right");
            HairArt[8] = Content.Load<Texture2D>("Art/Characters/Hair/hair5left");
            HairArt[9] = Content.Load<Texture2D>("Art/Characters/Hair/hair5right");
            HairArt[10] = Content.Load<Texture2D>("Art/Characters/Hair/hair6left");
            HairArt[11] = Content.Load<Texture2D>("Art/Characters/Hair/hair6right");
            HairArt[12] = Content.Load<Texture2D>("Art/Characters/Hair/hair7left");
            HairArt[13] = Content.Load<Texture2D>("Art/Characters/Hair/hair7right");
            HairArt[14] = Content.Load<Texture2D>("Art/Characters/Hair/hair8left");
            HairArt[15] = Content.Load<Texture2D>("Art/Characters/Hair/hair8right");
            HairArt[16] = Content.Load<Texture2D>("Art/Characters/Hair/hair9left");
            HairArt[17] = Content.Load<Texture2D>("Art/Characters/Hair/hair9right");
            HairArt[18] = Content.Load<Texture2D>("Art/Characters/Hair/hair10left");
            HairArt[19] = Content.Load<Texture2D>("Art/Characters/Hair/hair10right");
            HairArt[20] = Content.Load<Texture2D>("Art/Characters/Hair/hair11left");
            HairArt[21] = Content.Load<Texture2D>("Art/Characters/Hair/hair11right");
        }
        private void LoadGameMusic()
        {
            // Six songs at indices 0 to 5 match the wrap-around check in RunBGMusic.
            BGMusicSongs[0] = Content.Load<Song>("Music/SP2");
            BGMusicSongs[1] = Content.Load<Song>("Music/song2");
            BGMusicSongs[2] = Content.Load<Song>("Music/MTS1");
            BGMusicSongs[3] = Content.Load<Song>("Music/song1");
            BGMusicSongs[4] = Content.Load<Song>("Music/SP1");
            BGMusicSongs[5] = Content.Load<Song>("Music/PJ1");
        }
        private void LoadFonts()
        {
            GameFont1 = Content.Load<SpriteFont>("Fonts/Kootenay1");
            GameFont2 = Content.Load<SpriteFont>("Fonts/Kootenay2");
            GameFont3 = Content.Load<SpriteFont>("Fonts/Kootenay3");
            GameFont4 = Content.Load<SpriteFont>("Fonts/Kootenay4");
        }
        private void RunBGMusic()
        {
            // The player only advances to the next track when it is not playing and playback has
            // been seen since the last Play call. This moves the index once per finished song, not
            // on every call made before Play takes effect.
            if ((MediaPlayer.State != MediaState.Playing))
            {
                if ((MusicLoopOnceCheck))
                {
                    MusicLoopOnceCheck = false;
                    // The index steps forward and wraps, so 5 becomes 6 and is then reset to 0.
                    CurrentBGSongNumber++;
                    if (CurrentBGSongNumber > 5)
                    {
                        CurrentBGSongNumber = 0;
                    }
                    // Volume is applied before each Play, so a changed BGMVolume takes effect from
                    // the next track.
                    MediaPlayer.Volume = BGMVolume;
                    MediaPlayer.Play(BGMusicSongs[CurrentBGSongNumber]);
                }
            }
            // This check runs after any Play in the same call, so the flag is set at once if
            // playback has already started.
            if ((MediaPlayer.State == MediaState.Playing))
            {
                MusicLoopOnceCheck = true;
            }
        }
        private void SaveOptions()
        {
            // The options file is named options.sav and sits under SavedData, relative to the
            // content root directory.
            string Path = (Content.RootDirectory + "/SavedData/options");
            using (StreamWriter writer = new StreamWriter(Path + ".sav"))
            {
                // The trailing '*' makes Split return a sixth, empty element, which LoadOptions
                // ignores because it reads only indices 0 to 4.
                writer.WriteLine(BGMVolume + "*" + SFXVolume + "*" + NewScreenWidth + "*" + NewScreenHeight + "*" + FullScreen + "*");
            }
        }
        private void LoadOptions()
        {
            string Path = (Content.RootDirectory + "/SavedData/options");
            // StreamReader throws if options.sav does not exist; this method does not catch it.
            using (StreamReader reader = new StreamReader(Path + ".sav"))
            {
                string line;
                string[] Variables;
                // Each line overwrites all five settings, so if the file has several lines the
                // last one wins.
                while ((line = reader.ReadLine()) != null)
                {
                    Variables = line.Split('*');
                    BGMVolume = float.Parse(Variables[0]);
                    SFXVolume = float.Parse(Variables[1]);
                    ScreenWidth = Convert.ToInt32(Variables[2]);
                    ScreenHeight = Convert.ToInt32(Variables[3]);
                    // Convert.ToBoolean accepts the "True" or "False" text that bool concatenation
                    // writes in SaveOptions.
                    FullScreen = Convert.ToBoolean(Variables[4]);
                }
            }
            // Copying the loaded size into the New* fields makes a following SaveOptions write the
            // same size back.
            NewScreenHeight = ScreenHeight;
            NewScreenWidth = ScreenWidth;
        }
    }
}
