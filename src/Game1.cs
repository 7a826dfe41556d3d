/*
 * Holds the shared state of an XNA-style game and drives its frame loop: the constructor applies
 * stored display options, LoadContent loads assets once, and each frame runs Update and then Draw.
 * Both dispatch on GameMode, where values below 20 are menu screens (over which a naming prompt
 * can take control) and 20 is the play state. Update advances play through a fixed sequence of
 * world, AI, input, physics and camera steps. Input is read into the Current states at the start
 * of Update and copied into the Previous states at the end, so handlers can detect changes. Draw
 * renders the matching screen, then overlays, the cursor and a fade.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
namespace MicroTale
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Fixed capacities used to size the arrays below; the update loop walks all
        /// NumOfGameObjects slots of GameObjects every frame, so raising that count raises
        /// per-frame work in step.
        /// </summary>
        private const Int32
            NumOfBGMusic = 6,
            NumOfMakeableCharacters = 20,
            NumOfMakeableWorlds = 20,
            NumOfHairTypes = 20,
            NumOfArmorTypes = 30,
            NumOfPantsTypes = 20,
            NumOfShoeTypes = 10,
            NumOfCoreTypes = 3,
            NumOfColors = 23,
            NumOfBackingTypes = 40,
            NumOfTileTypes = 100,
            NumOfLandscapeTypes = 20,
            NumOfFrontingTypes = 10,
            NumOfGameObjects = 2000,
            NumOfGameInstructions = 50,
            NumOfPrefabs = 20,
            NumOfAirships = 100;
        private const Single
            TerminalVelocity = 16,
            GravityStrength = .1f;
        private const Int32
            NameDataBaseSize = 15,
            NumOfMonsterTypes = 6,
            MapWidth = 3000,
            MapHeight = 3000,
            WaterLevel = 500,
            TileSize = 32;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Mutable state shared across the class: ScreenWidth and ScreenHeight set the back buffer
        /// in the constructor and position the centered overlays in Draw, and GameMode picks which
        /// branch Update and Draw take.
        /// </summary>
        Int32
            ScreenWidth = 800,
            ScreenHeight = 600,
            GeneralTimer = 500,
            MenuMouseSelection = 0,
            NewScreenWidth = 800,
            NewScreenHeight = 600,
            GameMode = 0,
            CurrentCursor = 0,
            MenuCharacterToEdit = 0,
            MenuSelectedCharacterPart = 0,
            MenuCharacterAnimation = 0,
            MenuColor = 0,
            MenuRC = 255,
            MenuGC = 255,
            MenuBC = 255,
            GameMenuNumber = 0,
            CurrentBGSongNumber = 0,
            CropCheckIndex = 0,
            GameGlobalAnimation = 0,
            PlayerObjectNumber = 0,
            GameUnlockedHelmets = 0,
            GameNumOfAirshipFactories = 1,
            GameAirshipBoarded = 0,
            GameAISpawnSetting = 1,
            GameSelectedPrefab = 0,
            GameSelectedAirship = 0,
            GameRespawnTimer = -1,
            GameGlobalRechargeTimer = 0,
            GameAutosaveTimer = 0,
            GameSelectedTileType = 0,
            GameSelectedTileLayer = 1,
            GameSelectedTileLife = 0,
            GameSelectedTileReference = 0,
            SelectedColorReference = 0,
            GameEnemyTarget = -1,
            GameGlobalGunTimer = 100,
            GameSeason = 0,
            GameRespawnTile = 0,
            GameBuiltCitizens = 0,
            GameBuiltTiles = 0,
            BGAnimationTimer = 0,
            CurrentGameMap = 0,
            ColorHoveringSelection = 0;
        Single
            BGFadeLevel = 0,
            GameNightAndDayTime = 0,
            GameNormalInfoPosition = -300f,
            GameBattleInfoPosition = 300f,
            TekFlashTimer = 0.0f,
            MMRotationSpeed = 0.0f,
            MMRotation = 0.0f,
            GameRainFade = 0.0f,
            GeneralFade = 1.0f,
            ValsarixBannerFade = 1.0f;
        Boolean
            FullScreen = false,
            GlobalNaming = false,
            CharacterDeleteMode = false,
            WorldDeleteMode = false,
            MusicLoopOnceCheck = true,
            GameInventoryMode = false,
            GameBattleMode = false,
            GameFreeze = false,
            GameApocalypse = false,
            GameRaining = false,
            GameAirshipMode = false,
            GamePrefabBuildMode = false,
            GamePrefabEditMode = false,
            GameNightDirection = true,
            MMRotateDirection = false,
            ColorHovering = false;

        Single
            BGMVolume = 1,
            SFXVolume = 1;
        String
            GameCitizenSpeak = "",
            GameCitizenName = "";
        /// <summary>
        /// Update fills the Current states at the start of each frame and copies them into the
        /// Previous states at the end, so code in between can tell a fresh press from a held key or
        /// button by comparing the two.
        /// </summary>
        MouseState
            CurrentMouseState,
            PreviousMouseState;
        KeyboardState
            CurrentKeyboardState,
            PreviousKeyboardState;
        /// <summary>
        /// While true, Update skips ProcessPlayerMouseInput; it is cleared only on a frame where
        /// the left button is released.
        /// </summary>
        Boolean
            GameMenuFailSafe = false;
        Int32[]
            MenuR = new Int32[6],
            MenuG = new Int32[6],
            MenuB = new Int32[6];
        /// <summary>
        /// Several art arrays hold a fixed number of slots per type: MonsterArt has 6 per monster
        /// type (6 × 6 = 36), ArmorArt 6 per armor type (180) and HairArt 2 per hair type (40).
        /// </summary>
        Texture2D[]
            Colors = new Texture2D[NumOfColors],
            Cursors = new Texture2D[4],
            ParticleArt = new Texture2D[20],
            MonsterArt = new Texture2D[NumOfMonsterTypes * 6],
            AttackingIcon = new Texture2D[3],
            ColorTextures = new Texture2D[NumOfColors],
            AchievementMTArt = new Texture2D[30],
            GameTileArt = new Texture2D[120],
            GameBackingArt = new Texture2D[90],
            GameFrontingArt = new Texture2D[NumOfFrontingTypes],
            GameLandscapeArt = new Texture2D[NumOfLandscapeTypes],
            HairArt = new Texture2D[NumOfHairTypes * 2],
            ArmorArt = new Texture2D[NumOfArmorTypes * 6],
            ShoeArt = new Texture2D[NumOfShoeTypes * 6],
            CoreArt = new Texture2D[NumOfCoreTypes * 6],
            PantsArt = new Texture2D[NumOfPantsTypes * 6],
            GameMenuArt = new Texture2D[10],
            BattleInterfaceArt = new Texture2D[7],
            BGs = new Texture2D[8],
            ProjectileTextures = new Texture2D[4];
        Texture2D
            NamerTexture,
            BGSky,
            ValsarixBanner,
            MicroTaleBanner,
            MainMenuBG,
            OptionBox,
            Chimney,
            DoctorSign,
            EngineerSign,
            PWhite,
            PBlack,
            WaterTexture,
            XButton,
            FogTexture,
            RightArrow,
            LeftArrow,
            UpArrow,
            DownArrow,
            LightTexture;

        SpriteFont
            GameFont1,
            GameFont2,
            GameFont3,
            GameFont4;

        Color
            SelectedColor = Color.White;
        Single[]
            BGFades = new Single[5];
        Color[]
            ColorArray = new Color[NumOfColors];
        Color
            GameBG = Color.SkyBlue,
            GameBGTarget = Color.SkyBlue,
            GameSeasonColor = new Color(0, 200, 40),
            GameSeasonTargetColor = new Color(0, 200, 40),
            TekFlashColor = Color.White;

        GameCameraClass GameCamera = new GameCameraClass();

        Song[] BGMusicSongs = new Song[NumOfBGMusic];

        GameTile[] GameTiles = new GameTile[NumOfBackingTypes],
                   GameTilesMain = new GameTile[NumOfTileTypes],
                   GameTilesFronting = new GameTile[NumOfFrontingTypes];

        Particle[] Particles = new Particle[1000];
        ParticleEmitter[] ParticleEmitters = new ParticleEmitter[100];
        AchievementMT[] AchievementsMT = new AchievementMT[30];
        GameMap GameMaps = new GameMap();
        GamePlayer[] AllCharacters = new GamePlayer[NumOfMakeableCharacters],
                    GameObjects = new GamePlayer[NumOfGameObjects];
        MenuBox[] MenuBoxes = new MenuBox[20];
        String[]
            GameInstructionTitles = new String[NumOfGameInstructions],
            GameInstructionContents = new String[NumOfGameInstructions],
            MapNames = new String[NumOfMakeableWorlds];

        Boolean[] MapCreated = new Boolean[NumOfMakeableWorlds];

        SoundEffect[] SoundEffects = new SoundEffect[20];

        Boolean
            GameInstructionMode = true;
        Byte
            GameQuestReference = 0;
        Int32
            CurrentGameInstruction = 0;

        ScreenNotice[] ScreenNotices = new ScreenNotice[5];
        Single ScreenNoticeBGTimer = 0;
        String[] WeaponNames1 = new String[NameDataBaseSize],
                 WeaponNames2 = new String[NameDataBaseSize],
                 ArmorNames1 = new String[NameDataBaseSize],
                 ArmorNames2 = new String[NameDataBaseSize];
        Prefab[]
            Prefabs = new Prefab[NumOfPrefabs];
        Airship[]
            AirshipPrefabs = new Airship[NumOfPrefabs],
            Airships = new Airship[NumOfAirships];
        Projectile[]
            Projectiles = new Projectile[500],
            ProjectileClasses = new Projectile[6];

        String[]
            GameFirstNames = new String[100],
            GameLastNames = new String[33],
            GameNormalConversations = new String[50],
            GameHappyConversations = new String[30],
            GameDoctorConversations = new String[5],
            GameEngineerConversations = new String[5],
            GameOldManConversations = new String[50];

        /// <summary>
        /// Options are loaded before the graphics device manager is configured, so whatever
        /// LoadOptions leaves in ScreenWidth, ScreenHeight and FullScreen is what the back buffer
        /// and full-screen preference start with; left unchanged, the defaults give a windowed 800
        /// by 600.
        /// </summary>
        public Game1() {
            graphics = new GraphicsDeviceManager( this );
            Content.RootDirectory = "Content";

            LoadOptions();
            graphics.PreferredBackBufferWidth = ScreenWidth;
            graphics.PreferredBackBufferHeight = ScreenHeight;
            graphics.IsFullScreen = FullScreen;
        }

        protected override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// Creates the sprite batch that Draw uses, then runs the loaders in a fixed order with
        /// InitializeArrays ahead of the music, art, font, character, sound effect and map data
        /// loaders.
        /// </summary>
        protected override void LoadContent() {
            spriteBatch = new SpriteBatch( GraphicsDevice );
            LightTexture = Content.Load<Texture2D>("Art/white2");
            InitializeArrays();
            LoadGameMusic();
            LoadMainMenuArt();
            LoadGameArt();
            LoadCharacterArt();
            LoadAchievementMTArt();
            LoadFonts();
            LoadMenuCharacters();
            LoadSoundEffects();
            LoadMenuMapData();
        }

        protected override void UnloadContent() { }

        protected override void Update( GameTime gameTime ) {
            // While the window is not active nothing advances: no input is read, the previous
            // input states keep their old values, and base.Update is not called.
            if(!IsActive)
                return;
            CurrentMouseState = Mouse.GetState();
            CurrentKeyboardState = Keyboard.GetState();

            RunBGMusic();

            // Below 20 an active naming prompt replaces ProcessMenu, with mode 5 passing 0 to
            // RunGlobalNaming and any other menu mode passing 1. Mode 20 is play, and modes above
            // 20 update nothing here apart from the fade and input bookkeeping at the end.
            if(GameMode < 20) {
                if(!GlobalNaming) {
                    ProcessMenu();
                } else {
                    if(GameMode == 5)
                        RunGlobalNaming( 0 );
                    else
                        RunGlobalNaming( 1 );
                }
            } else {
                if(GameMode == 20) {
                    // One Random per frame is shared by CheckCrops, CitizenAI and
                    // CheckCameraPosition.
                    Random ThisRandom = new Random();
                    // The flash timer drops by 0.04 per update and is clamped at zero; starting
                    // from 1.0 it reaches zero after 25 updates.
                    if(TekFlashTimer > 0.0f) {
                        TekFlashTimer -= 0.04f;
                        if(TekFlashTimer <= 0.0f) {
                            TekFlashTimer = 0.0f;
                        }
                    }

                    // EstablishObjectPreviousPositions is called before any AI or physics in the
                    // frame, and FindSpawnSettings and MasterAI run before the per-object loop
                    // below.
                    RunAutosave();
                    EstablishObjectPreviousPositions();
                    ChangeGameBG();
                    RunClouds();
                    RunGlobalAnimation();
                    RunNightAndDay();
                    ProcessParticleTiles();
                    ProcessGameRain();
                    ProcessGameSeasons();
                    CheckCrops( ThisRandom );
                    RunScreenNotices();
                    SetAttackToFalse();
                    RunGeneralGuns();
                    RunAirshipGuns();
                    RunProjectiles();
                    RunQuestUpdatesAndChecks();
                    FindSpawnSettings();
                    MasterAI();
                    // Every slot is visited, and only Created ones act. For a monster, HairStyle
                    // works as a wait counter: a value of 3 is counted down through 2, 1 and 0
                    // over three frames, and LocalAI runs from the fourth frame on unless
                    // GameFreeze is set.
                    for(Int32 Cnt = 0; Cnt < NumOfGameObjects; Cnt++) {
                        if(GameObjects[Cnt].Monster && GameObjects[Cnt].Created) {
                            if(GameObjects[Cnt].HairStyle == 0) {
                                if(GameFreeze == false)
                                    LocalAI( Cnt );
                            } else
                                GameObjects[Cnt].HairStyle--;
                        }
                        // Objects whose Type is at or above 50 run the
                        // citizen AI, whether or not they are monsters.
                        if(GameObjects[Cnt].Type >= 50 && GameObjects[Cnt].Created)
                            CitizenAI( Cnt, ThisRandom );
                    }
                    // Interface and summoning update before player input, which is read only while
                    // GameMenuNumber is 0.
                    RunGameInterface();
                    RunSummoning();
                    if(GameMenuNumber == 0) { // The game menu is not activated.
                        ProcessPlayerKeyboardInput();
                        // Releasing the left button clears the fail-safe, so a press that was held
                        // when the flag was set cannot reach ProcessPlayerMouseInput until it is
                        // let go.
                        if(CurrentMouseState.LeftButton == ButtonState.Released) {
                            GameMenuFailSafe = false;
                        }
                        if(GameMenuFailSafe == false)
                            ProcessPlayerMouseInput();
                    }
                    // Aboard an airship the player skips gravity and collision and is placed each
                    // frame at the airship's X and Y plus its XObjectPosition and YObjectPosition
                    // offsets; for example, an airship at (400, 200) with offsets (32, -16) puts
                    // the player at (432, 184).
                    if(GameAirshipMode == false) {
                        GravityAndCollisionCheck();
                    } else {
                        GameObjects[PlayerObjectNumber].Position = new Vector2( Airships[ GameAirshipBoarded ].X + Airships[ GameAirshipBoarded ].XObjectPosition, Airships[ GameAirshipBoarded ].Y + Airships[ GameAirshipBoarded ].YObjectPosition );
                    }
                    // Death, leveling, camera and particles run after the player's position is
                    // settled for the frame.
                    ProcessDeathAndRespawn();
                    ProcessLevelingAndRecharge();
                    CheckCameraPosition( ThisRandom );
                    RunParticles();
                }
            }
            // GeneralFade drops by 0.01 per update in every mode; from its starting 1.0, the white
            // overlay Draw shows lasts about 100 updates.
            if(GeneralFade > 0.0f) {
                GeneralFade -= 0.01f;
            }
            // Saved last, after all handlers have read the Current states.
            PreviousMouseState = CurrentMouseState;
            PreviousKeyboardState = CurrentKeyboardState;
            base.Update( gameTime );
        }

        protected override void Draw( GameTime gameTime ) {
            // Skips drawing while the window is inactive, matching Update.
            if(!IsActive)
                return;
            if(GameMode < 20) {
                GraphicsDevice.Clear( Color.White );
            } else
                GraphicsDevice.Clear( GameBG );

            // Everything is drawn in one sprite batch in painter's order: screen content, then the
            // naming prompt, then the cursor, then the fade overlay, so each later item covers
            // earlier ones.
            spriteBatch.Begin();
            if(GameMode < 20) {
                DrawMenu();
            } else {
                if(GameMode == 20) {
                    DrawGameWorld();
                    DrawBattleInterface();
                    DrawGameInterface();
                    DrawScreenNotices();
                }
            }
            // The naming prompt is placed 200 left and 75 up from screen center; at 800×600 the
            // box is drawn at (200, 225) and the text at (233, 310). Mode 5 shows the name of the
            // character being edited, mode 6 the current map's name, and other modes show only the
            // box.
            if(GlobalNaming) {
                spriteBatch.Draw( NamerTexture, new Vector2( ScreenWidth / 2 - 200, ScreenHeight / 2 - 75 ), Color.White );
                if(GameMode == 5) {
                    spriteBatch.DrawString( GameFont3, AllCharacters[MenuCharacterToEdit].Name, new Vector2( ScreenWidth / 2 - 200 + 33, ScreenHeight / 2 + 10 ), Color.LightGreen );
                } else {
                    if(GameMode == 6)
                        spriteBatch.DrawString( GameFont3, MapNames[CurrentGameMap], new Vector2( ScreenWidth / 2 - 200 + 33, ScreenHeight / 2 + 10 ), Color.LightGreen );
                }
            }

            // The cursor is drawn at the mouse position in every mode except 0.
            if(GameMode > 0) {
                spriteBatch.Draw( Cursors[CurrentCursor], new Vector2( CurrentMouseState.X, CurrentMouseState.Y ), Color.White );
            }

            // Color.White scaled by GeneralFade ties the overlay's opacity to the fade value, so
            // it thins out as Update lowers it.
            if(GameMode > 0 && GeneralFade > 0.0f) {
                spriteBatch.Draw( PWhite, new Rectangle( 0, 0, ScreenWidth, ScreenHeight ), Color.White * GeneralFade );
            }
            // Both modes show the loading text, and Draw moves mode 18 on to 19 right after
            // putting it on screen, so the text has been drawn at least once before Update next
            // sees the mode.
            if(GameMode == 18 || GameMode == 19) {
                spriteBatch.DrawString( GameFont1, "Loading Map", new Vector2( ScreenWidth / 2 - 100, ScreenHeight / 2 - 20 ), Color.Black );
                GameMode = 19;
            }
            spriteBatch.End();

            base.Draw( gameTime );
        }
    }
}
