// The AM quiz: four questions, each answered with the D-pad (top, right, bottom, left).
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    internal static partial class Scenes
    {
        /// <summary>
        /// Builds the quiz around one QuizGame that holds every text, panel and light, with a
        /// separate controller and timer beside it.
        /// </summary>
        private static void AMQuiz()
        {
            Floor("Floor", Vector3.zero, new Vector3(12, 1, 4));
            // The same layout as the Endscreen: four places 2 apart on a floor whose top is at y
            // 0, turned 180 degrees.
            Spawn("SpawnPlayers", 180, 1, new Vector3(-3, 0, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(3, 0, 0));

            var quiz = Add<QuizGame>("QuizGame");
            quiz.questionSize = 50;
            quiz.questionsPerRound = 4;
            quiz.question = Text("Question");
            quiz.antwortOben = Text("AntwortOben");
            quiz.antwortUnten = Text("AntwortUnten");
            quiz.antwortRechts = Text("AntwortRechts");
            quiz.antwortLinks = Text("AntwortLinks");
            quiz.score1Text = Text("Score1");
            quiz.score2Text = Text("Score2");
            quiz.score3Text = Text("Score3");
            quiz.score4Text = Text("Score4");
            quiz.startTimerText = Text("StartTimer");
            // Each text is its own object, reached through the QuizGame field it is assigned to.
            quiz.fertigText = Text("FertigText");
            // Top, right, bottom, left: the order of the answer slots 1..4.
            quiz.panels = new[] { Add<Image>("PanelOben").gameObject, Add<Image>("PanelRechts").gameObject,
                Add<Image>("PanelUnten").gameObject, Add<Image>("PanelLinks").gameObject };
            quiz.defaultColor = Color.white;
            quiz.playerLights = new Light[4];
            // One light per player, PlayerLight1 to PlayerLight4, all hidden at first.
            for (int i = 0; i < 4; i++) quiz.playerLights[i] = Add<Light>("PlayerLight" + (i + 1), active: false);
            quiz.FadePanelAnim = Fade();
            quiz.kreuz = Obj("Kreuz");

            Add<Quiz_Controller>("Quiz_Controller");
            var timer = Add<Quiz_Timer>("Quiz_Timer");
            timer.time = Text("Time");
            // timePerRound is 10, shown through the Time text.
            timer.timePerRound = 10;
            // Five parameter triggers, all built disabled because Trigger leaves them off by
            // default.
            foreach (var name in new[] { "Standard", "AllWrong", "EndSound", "EndSoundReset", "GameBoardResetPara" }) Trigger(name);
            Emitter("Sound");
            // Log1 to Log4, one emitter per player, all off.
            Emitters("Log", 4);
            ExitGame();
        }
    }
}
