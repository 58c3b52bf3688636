// Job of the S-Bahn game: jump into the passing train's door; earlier trains give more points.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SBahnTests
    {
        // Pads 1 (Film, spawned at x -4.5) and 2 (CA, at x -1.5) on the platform of S-Bahn.
        [Fact]
        public void JumpIntoTheDoorBoardsAndScoresByTrain()
        {
            var run = MenuTests.ToGame("S-Bahn");
            var start = run.Do("wait 4.5", "axis DPadX2 1", "wait 0.3", "axis DPadX2 0");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(start, "StartTimer"));
            Assert.Contains("anim CA(Clone) run=true", start);
            Assert.Contains("sound walking2 play", start);
            Assert.True(GameObject.FindWithTag("Player_CA").transform.position.x > -1);

            // Film jumps as the door comes; CA jumps too early, is caught by the train's front and
            // presses A again in the air: no second jump.
            var first = run.Do("wait 2.3", "press Joystick1Button0", "wait 0.26", "press Joystick2Button0", "wait 0.2", "press Joystick2Button0", "wait 0.1");
            Assert.Contains("sound TrainDoor play", first);
            Assert.Contains("sound TrainFront play", first);
            Assert.Equal(2, first.Count(l => l == "sound JumpSound(Clone) play"));
            Assert.Null(GameObject.FindWithTag("Player_Film"));
            Assert.Equal(5, GameManager.player[0].temporaryScore);

            var reset = run.Do("wait 2.6");
            Assert.Contains("sound Concrete play", reset);
            Assert.Contains("text TrainsLeft: 4", reset);
            var back = GameObject.FindWithTag("Player_CA").transform.position;
            Assert.Equal((-1.5f, 0f), (back.x, back.z));
            Assert.Equal("S-Bahn", Engine.SceneName);

            // CA boards the second train: everyone is in, the game ends at once.
            var end = run.Do("wait 3.4", "press Joystick2Button0", "wait 0.2");
            Assert.Contains("scene PastMinigameRanking", end);
            Assert.Equal(4, GameManager.player[1].temporaryScore);
            Assert.True(GameManager.trainLevelPlayed);
        }

        [Fact]
        public void AfterTheFifthTrainTheGameEndsWithoutPoints()
        {
            var run = MenuTests.ToGame("S-Bahn");
            // Film jumps after the door has passed and hits the train's side.
            Assert.Contains("sound TrainSide play", run.Do("wait 7.4", "press Joystick1Button0", "wait 0.4"));
            var lines = run.Until("text TrainsLeft: 0", 37);
            Assert.Equal(new[] { "4", "3", "2", "1", "0" }, Run.Texts(lines, "TrainsLeft"));
            // The ranking is made once and stays put while the screen fades.
            run.Do("wait 0.02");
            var ranked = RankingManager.playerObjectRankList.ToList();
            run.Do("wait 0.02");
            Assert.Equal(ranked, RankingManager.playerObjectRankList);
            lines = run.Do("wait 5");
            Assert.Equal(new[] { "anim FadePanel isReady=true", "scene PastMinigameRanking" }, lines.Where(l => l.StartsWith("anim FadePanel") || l.StartsWith("scene")));
            Assert.Equal(new[] { "Player_Film", "Player_CA" }, RankingManager.playerObjectRankList);
            Assert.All(GameManager.player, p => Assert.Equal(0, p.temporaryScore));
        }
    }
}
