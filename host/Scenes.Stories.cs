// The story games 1979_Bewerbung (typing race), 1981_ErsteFilmstupro (stay in the camera frame)
// and 1998_AnbauValvivo (button-mash building), as shared/SCENES.md says.
using System.Collections.Generic;
using FMODUnity;
using StandIn;
using UnityEngine;
using static Host.Build;
using Image = UnityEngine.UI.Image;

namespace Host
{
    internal static partial class Scenes
    {
        /// <summary>Where the four slots stand on a floor whose top is at y = 0.</summary>
        private static readonly Vector3[] storySpawns = { new Vector3(-3, 0, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(3, 0, 0) };

        /// <summary>A floor and the SpawnPlayers on it, made before the scene's controller.</summary>
        private static void StoryFloorAndPlayers(float rotation)
        {
            Floor("Floor", Vector3.zero, new Vector3(12, 1, 8));
            Spawn("SpawnPlayers", rotation, 1, storySpawns);
        }

        private static void Bewerbung()
        {
            StoryFloorAndPlayers(180);
            var writers = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // One application letter a player: three rows of text, each under a mask that the presses drain.
                var writing = Add<Writing>("Image" + (i + 1));
                writing.playerIndex = i;
                writing.masks = new Image[3];
                for (int row = 0; row < 3; row++) writing.masks[row] = Obj("Mask" + (i + 1) + "_" + (row + 1), parent: writing.gameObject).AddComponent<Image>();
                writers[i] = writing.gameObject;
            }
            var control = Add<Player_Control>("Player_Control");
            control.player1 = writers[0];
            control.player2 = writers[1];
            control.player3 = writers[2];
            control.player4 = writers[3];
            control.hitsPerRow = 15;
            control.countdown = Text("Countdown");
            var controller = Add<Minigame_Controller>("Minigame_Controller");
            controller.fertigText = Text("FertigText");
            controller.FadePanelAnim = Fade();
            controller.counter = new List<int>();
            Emitter("Clockwork_Object").gameObject.AddComponent<StudioGlobalParameterTrigger>().enabled = false;
            Emitters("TypeWriter", 4);
            Emitter("Yippie");
            Add<bewerbungsSound>("bewerbungsSound");
            ExitGame();
        }

        private static void ErsteFilmstupro()
        {
            StoryFloorAndPlayers(0);
            var film = Add<FilmController>("FilmController");
            film.FadePanelAnim = Fade();
            film.countdown = Text("Countdown");
            film.fertigText = Text("FertigText");
            // Behind the players, tilted down onto the floor: all four in view at the start.
            var camera = Obj("Main Camera", new Vector3(0, 3, -10), tag: "MainCamera");
            camera.transform.rotation = Quaternion.Euler(10, 0, 0);
            camera.AddComponent<Camera>();
            camera.AddComponent<RotateRandomly>();
            Emitters("WalkingPlayer", 4);
            Emitter("CutOut");
            Emitter("Yippie");
            Emitter("FilmSoundtrack");
            Trigger("SoundtrackPara");
            ExitGame();
        }

        private static void AnbauValvivo()
        {
            StoryFloorAndPlayers(180);
            var cubes = Add<ramdomFallingCubes>("ramdomFallingCubes");
            Engine.MakingAssets = true;
            var brick = Brick();
            cubes.ziegelsteine = new[] { brick, brick, brick };
            Engine.MakingAssets = false;
            // Each player's part of the building hangs above its place behind the player; the bricks drop in between.
            cubes.part1 = Obj("Part1", storySpawns[0] + new Vector3(0, 6, 2));
            cubes.part2 = Obj("Part2", storySpawns[1] + new Vector3(0, 6, 2));
            cubes.part3 = Obj("Part3", storySpawns[2] + new Vector3(0, 6, 2));
            cubes.part4 = Obj("Part4", storySpawns[3] + new Vector3(0, 6, 2));
            cubes.spawnPlayer1 = Obj("SpawnPlayer1", storySpawns[0] + new Vector3(0, 3, 1)).transform;
            cubes.spawnPlayer2 = Obj("SpawnPlayer2", storySpawns[1] + new Vector3(0, 3, 1)).transform;
            cubes.spawnPlayer3 = Obj("SpawnPlayer3", storySpawns[2] + new Vector3(0, 3, 1)).transform;
            cubes.spawnPlayer4 = Obj("SpawnPlayer4", storySpawns[3] + new Vector3(0, 3, 1)).transform;
            cubes.startTimerText = Text("StartTimer");
            cubes.fertigText = Text("FertigText");
            cubes.FadePanelAnim = Fade();
            Emitters("SoundPlayer", 4);
            Emitters("Yippie", 4);
            Emitter("AnbauValviVoTrack");
            Trigger("AnbauValviVoTrackPara");
            ExitGame();
        }

        /// <summary>A brick prefab: a body with a box collider; calmDown takes the body away after 6 s.</summary>
        private static GameObject Brick()
        {
            var brick = Obj("Ziegel");
            brick.AddComponent<Rigidbody>();
            brick.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.2f, 0.2f);
            brick.AddComponent<calmDown>();
            return brick;
        }
    }
}
