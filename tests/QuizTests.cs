// Jobs of the AM quiz: countdown, four timed questions answered with the D-pad, reveal, end screen.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class QuizTests
    {
        private static readonly string[] panels = { "PanelOben", "PanelRechts", "PanelUnten", "PanelLinks" };

        /// <summary>A D-pad press of the pad toward answer slot 1..4 (top, right, bottom, left).</summary>
        private static string[] DPad(int pad, int slot)
        {
            string axis = (slot % 2 == 1 ? "DPadY" : "DPadX") + pad;
            return new[] { "axis " + axis + " " + (slot <= 2 ? 1 : -1), "wait 0.1", "axis " + axis + " 0" };
        }

        /// <summary>Menus with pads 1 and 2, then the quiz.</summary>
        private static (Run, QuizGame) ToQuiz()
        {
            var run = MenuTests.ToGame("AMQuiz");
            return (run, Object.FindObjectOfType<QuizGame>());
        }

        [Fact]
        public void FourQuestionsScoreEachRightAnswerThenTheBoardLoads()
        {
            var (run, quiz) = ToQuiz();
            var all = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(all, "StartTimer"));
            // The round's clock starts the quiz sound and the standard music.
            Assert.Equal(new[] { "sound Sound play", "param Standard" }, all.SkipWhile(l => l != "text StartTimer: START").Skip(1).Take(2));
            string green = Color.green.ToString(), red = Color.red.ToString();
            for (int question = 1; question <= 4; question++)
            {
                // Pad 1 locks the right answer, then presses another: nothing changes. Pad 2 is right on the first question only.
                int right = quiz.randomTrueAnswerId, wrong = right % 4 + 1;
                var locked = run.Do(DPad(1, right));
                Assert.Equal(new[] { "show PlayerLight1", "sound Log1 play" }, locked.Where(l => !l.StartsWith("text Time") && !l.StartsWith("param")));
                Assert.Equal("param Standard", locked.Last(l => l.StartsWith("param")));
                Assert.DoesNotContain(run.Do(DPad(1, wrong)), l => !l.StartsWith("text Time"));
                Assert.Equal(right, quiz.player1Selection);
                run.Do(DPad(2, question == 1 ? right : wrong));

                var reveal = run.Do("wait 9.8");
                for (int slot = 1; slot <= 4; slot++)
                    Assert.Contains("color " + panels[slot - 1] + ": " + (slot == right ? green : red), reveal);
                Assert.Contains("color PlayerLight1: " + green, reveal);
                Assert.Contains("color PlayerLight2: " + (question == 1 ? green : red), reveal);
                all.AddRange(locked.Concat(reveal).Concat(run.Do("wait 2")));
            }
            var countdown = new[] { "9", "8", "7", "6", "5", "4", "3", "2", "1", "" };
            Assert.Equal(Enumerable.Repeat(countdown, 4).SelectMany(c => c), Run.Texts(all, "Time").Take(40));

            all.AddRange(run.Do("wait 5.5"));
            int endstand = all.IndexOf("text Question: Endstand"), fade = all.IndexOf("anim FadePanel isReady=true");
            Assert.True(endstand >= 0 && endstand < fade && fade < all.IndexOf("scene Gameboard"));
            Assert.Contains("text Score1: Spieler 1: +4", all);
            Assert.Contains("text Score2: Spieler 2: +1", all);
            Assert.Contains(GameManager.endTexte, t => all.Contains("text FertigText: " + t));
            Assert.Equal(new[] { 4, 1 }, GameManager.player.Select(p => p.score));
        }

        [Fact]
        public void RightAnswerAlsoLandsOnTheLeft()
        {
            // Each quiz load draws the slot of the right answer; the left one (4) must come up too.
            var (run, quiz) = ToQuiz();
            run.Do("wait 0.02");
            for (int load = 1; quiz.randomTrueAnswerId != 4; load++)
            {
                Assert.True(load < 20, "the right answer never landed on the left");
                Engine.LoadNow("AMQuiz");
                quiz = Object.FindObjectOfType<QuizGame>();
                run.Do("wait 0.02");
            }
            Assert.Equal(quiz.trueAnswerArray[quiz.id], quiz.antwortLinks.text);
        }

        [Fact]
        public void QuestionsComeRoundAgainOnceAllWereAsked()
        {
            // Each quiz of a long session asks new questions; after the last one the first come back.
            var (run, quiz) = ToQuiz();
            for (int load = 0; load < 50; load++)
            {
                Engine.LoadNow("AMQuiz");
                run.Do("wait 0.02");
            }
            quiz = Object.FindObjectOfType<QuizGame>();
            Assert.Equal(quiz.questionArray[quiz.id], quiz.question.text);
        }
    }
}
