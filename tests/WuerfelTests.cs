// Random game Wuerfel: push the others off the platform into the water.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class WuerfelTests
    {
        [Fact]
        public void PushedIntoTheWaterIsOutAndTheLastDryOneWins()
        {
            var run = MenuTests.ToGame("Wuerfel");
            var countdown = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, Run.Texts(countdown, "StartTimer"));
            var film = GameObject.FindWithTag("Player_Film").transform;
            var ca = GameObject.FindWithTag("Player_CA").transform;

            // The two walk toward each other and meet; the platform under their hand hitboxes is no player and passes without an error.
            var log = Run.CaptureLog();
            var walk = run.Do("axis DPadX1 -1", "axis DPadX2 1", "wait 1", "axis DPadX1 0", "axis DPadX2 0", "wait 0.5");
            Assert.Contains("anim Film(Clone) run=true", walk);
            Assert.Contains("sound walking1 play", walk);
            Assert.InRange(ca.position.x - film.position.x, 0.9f, 1.1f);
            Assert.Equal(90, film.eulerAngles.y, 0);
            Assert.DoesNotContain("NullReferenceException", log.ToString());

            // Pad 2 pushes: Film, touching CA's hitbox, is knocked away, once for one press.
            float before = film.position.x;
            var push = run.Do("press Joystick2Button0", "wait 0.2");
            Assert.Contains("anim CA(Clone) push=true", push);
            Assert.Equal(1, push.Count(l => l == "sound PunchSound(Clone) play"));
            Assert.True(film.position.x < before - 0.2f);

            // CA follows and pushes again: Film goes off the platform into the water, and CA, the last one dry, wins.
            var end = run.Do("axis DPadX2 1", "wait 0.4", "axis DPadX2 0", "press Joystick2Button0", "wait 3");
            Assert.Contains("anim CA(Clone) winner=true", end);
            Assert.Contains("sound Winner play", end);
            Assert.Contains(end, l => l.StartsWith("text Fertig: "));
            // The hand-off to the podium is scheduled once, not once a frame.
            Assert.Equal(1, Run.Waiting("invokes"));
            run.Until("scene PastMinigameRanking", 3.5f);
            Assert.Equal(new[] { "Player_Film", "Player_CA" }, RankingManager.playerObjectRankList);
        }
    }
}
