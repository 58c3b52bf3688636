// The scenes of the build, made in code: only the objects, names, tags, components and field
// values that the scripts look up or read (shared/SCENES.md). Scripts are created in the order
// that lets each find what it needs.
using System;
using UnityEngine;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        /// <summary>
        /// Matches the exact scene name, spaces included (as in "2019_40 Jahre AM"). Any name not
        /// listed gets Placeholder, so an unknown name still builds a scene with the quit check
        /// instead of failing.
        /// </summary>
        public static Action Builder(string name)
        {
            switch (name)
            {
                case "Main_Menu": return MainMenu;
                case "After_Menu": return AfterMenu;
                case "Gameboard": return Gameboard;
                case "Wuerfel": return Wuerfel;
                case "AMQuiz": return AMQuiz;
                case "S-Bahn": return SBahn;
                case "Before_Minigame": return BeforeMinigame;
                case "PastMinigameRanking": return PastMinigameRanking;
                case "FinalEndScore": return FinalEndScore;
                case "Endscreen": return Endscreen;
                case "1983_ErsteMedianight": return ErsteMedianight;
                case "2004_25_JahreAM": return FuenfundzwanzigJahreAM;
                case "2005_ErsteVFXStupro": return ErsteVfxStupro;
                case "2019_40 Jahre AM": return FortyYears;
                case "VFX_Random": return VfxRandom;
                case "1979_Bewerbung": return Bewerbung;
                case "1981_ErsteFilmstupro": return ErsteFilmstupro;
                case "1998_AnbauValvivo": return AnbauValvivo;
                default: return Placeholder;
            }
        }

        /// <summary>A scene whose game is not built yet: it only holds the quit check.</summary>
        private static void Placeholder() => ExitGame();

        private static void MainMenu()
        {
            var camera = Obj("Main Camera", new Vector3(0, 1, -10), tag: "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<Animator>();
            camera.AddComponent<CameraMovement>();
            Add<Animator>("Logo").gameObject.AddComponent<LogoMovement>();
            Add<Animator>("Press").gameObject.AddComponent<PressMovement>();
            Add<Animator>("Select").gameObject.AddComponent<SelectMovement>();
            Add<randomCloudMovement>("Cloud", new Vector3(0, 8, 5)).randomMovementSpeedAndStart = 2;

            var cloth = Add<ClothMovement>("Curtain");
            cloth.cloth1 = Obj("CurtainLeft", new Vector3(-5, 0, 0));
            // Turned about y, so the shared direction carries the right half back towards the stop point.
            cloth.cloth2 = Obj("CurtainRight", new Vector3(25, 0, 0));
            cloth.cloth2.transform.rotation = Quaternion.Euler(0, 180, 0);
            cloth.direction = 1;
            cloth.xPositionToHold = 10;
            cloth.clothSpeed = 20;
            Trigger("CrowdSound");
            Emitter("CurtainMoveL");
            Emitter("CurtainMoveR");
            Emitter("MainSoundtrack");

            // Two emitters per player, named Player1_Sound, Player1_Selected, and so on through
            // Player4_Selected.
            for (int i = 1; i <= 4; i++)
            {
                Emitter("Player" + i + "_Sound");
                Emitter("Player" + i + "_Selected");
            }
            Emitter("SechsFuenfVierStart");
            Floor("Stage", new Vector3(-5, -7.58f, 10), new Vector3(20, 1, 6));
            var selection = Add<CharacterSelection>("CharacterSelection");
            // The four players are plain objects made with new, not scene objects, so the
            // selection script starts with four fresh ones.
            selection.player1 = new Player();
            selection.player2 = new Player();
            selection.player3 = new Player();
            selection.player4 = new Player();
            selection.countdown = Text("Countdown", active: false);
            selection.FadePanelAnim = Fade();
            // The selection script gets an array holding only this one trigger.
            selection.paras = new[] { Trigger("SelectionParameter") };
            selection.countdownTime = 10;
            selection.delayBetweenScenes = 1;
            Add<GameManager>("GameManager");
            ExitGame();
        }

        private static void AfterMenu()
        {
            var menu = Add<After_Menu>("After_Menu");
            menu.counterLight = Obj("CounterLight", active: false);
            menu.FadePanelAnim = Fade();
            menu.countdown = Text("Countdown");
            var controller = Add<After_Menu_Controller>("After_Menu_Controller");
            controller.checkButtons = Objects("Check", 4, false);
            controller.lights = Objects("Light", 4, false);
            controller.bingSounds = Emitters("Bing", 4);
            Trigger("MainThemeParamter");
            ExitGame();
        }

        private static void Gameboard()
        {
            // The parent object of all the tiles carries the ObjectOfInterest tag; the tiles
            // themselves carry the game tags from TileTag.
            var tiles = Obj("Tiles", tag: "ObjectOfInterest");
            // The bounds are inclusive, so the board has 41 tiles, Tile0 to Tile40.
            for (int i = 0; i <= 40; i++)
            {
                // Ten tiles a row, rows snaking back and forth; stories on the years of the seven story games.
                int row = i / 10, col = row % 2 == 0 ? i % 10 : 9 - i % 10;
                // For example, tile 13 has row 1, which is odd, so col = 9 - 3 = 6 and it goes to
                // (-12, 0, -2). Tile 40 has row 4 and col 0 and goes to (0, 0, -8), alone on the
                // fifth row.
                Obj("Tile" + i, new Vector3(-2 * col, 0, -2 * row), tiles, TileTag(i));
            }
            Floor("Floor", new Vector3(-9, 0, -4), new Vector3(30, 1, 20));
            var board = Add<GameBoard>("GameBoard");
            board.countdownTime = 10;
            board.FadePanelAnim = Fade();
            board.howManyYearsLeftText = Text("YearsLeft");
            board.jahreszahl = Text("Jahreszahl");
            board.confetti1 = Obj("Confetti1", active: false);
            board.confetti2 = Obj("Confetti2", active: false);
            board.confetti3 = Obj("Confetti3", active: false);
            board.confetti4 = Obj("Confetti4", active: false);
            Emitter("GameBoardTheme");
            Emitter("Applause");
            Emitter("Konfetti");
            Trigger("GameBoardThemeResetZero");
            Trigger("ThemeLouder", true);
            Trigger("ThemeQuiet");

            var spawn = Add<SpawnGameboard>("SpawnGameboard");
            spawn.roationSpawn = 0;
            spawn.spawnScale = 1;
            Add<AddScript>("AddScript");
            var camera = Obj("Main Camera", new Vector3(13.39f, 6.12f, -2.11f), tag: "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<cameraGameboard>();
            Add<LightController>("LightController");
            // Makes twenty lights, Spot_0 to Spot_9 and Point_0 to Point_9.
            for (int i = 0; i < 10; i++)
            {
                Add<Light>("Spot_" + i);
                Add<Light>("Point_" + i);
            }
            Add<GameManager>("GameManager");
            ExitGame();
        }

        /// <summary>
        /// The seven story tiles are checked first, so tile 0 is a story tile even though it is a
        /// multiple of 3. Every other tile is a quiz when divisible by 3 and a random minigame
        /// otherwise. For example, 25 gives StoryGame, 27 gives QuizGame and 28 gives
        /// RandomMiniGame.
        /// </summary>
        private static string TileTag(int tile)
        {
            if (Array.IndexOf(new[] { 0, 2, 4, 19, 25, 26, 40 }, tile) >= 0) return "StoryGame";
            return tile % 3 == 0 ? "QuizGame" : "RandomMiniGame";
        }
    }
}
