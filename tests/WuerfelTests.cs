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
        public void PushedAndFallenAreOutAndTheLastDryOneWins()
        {
            var run = MenuTests.ToAfterMenu();
            Engine.LoadNow("Wuerfel");
            var countdown = run.Do("wait 4.1");
            Assert.Equal(new[] { "3", "2", "1", "START", "" }, countdown.Where(l => l.StartsWith("text StartTimer")).Select(l => l.Substring(17).Trim()));
            var film = GameObject.FindWithTag("Player_Film").transform;
            var ca = GameObject.FindWithTag("Player_CA").transform;

            // The two walk toward each other and meet.
            var walk = run.Do("axis DPadX1 -1", "axis DPadX2 1", "wait 1", "axis DPadX1 0", "axis DPadX2 0", "wait 0.5");
            Assert.Contains("anim Film(Clone) run=true", walk);
            Assert.Contains("sound walking1 play", walk);
            Assert.InRange(ca.position.x - film.position.x, 0.3f, 0.5f);
            Assert.Equal(90, film.eulerAngles.y, 0);

            // Pad 2 pushes: Film, touching CA's hitbox, is knocked away.
            float before = film.position.x;
            var push = run.Do("press Joystick2Button0", "wait 0.6");
            Assert.Contains("anim CA(Clone) push=true", push);
            Assert.Contains("sound PunchSound(Clone) play", push);
            Assert.True(film.position.x < before - 0.5f);

            // CA walks off the platform into the water: Film is the last one dry.
            var end = run.Do("axis DPadY2 -1", "wait 3");
            Assert.Contains("anim Film(Clone) winner=true", end);
            Assert.Contains("sound Winner play", end);
            Assert.Contains(end, l => l.StartsWith("text Fertig: "));
            Assert.Equal(new[] { "Player_CA", "Player_Film" }, RankingManager.playerObjectRankList);
            Assert.Contains("scene PastMinigameRanking", run.Do("wait 3.5"));
        }
    }
}
