// Small loose components (ranks, timers, blinking, decoration that moves or sounds), each held by a
// scene built in the test and run as its code says.
using System.Linq;
using FMODUnity;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.LooseScriptTests;

namespace Tests
{
    public class LooseDecorationTests
    {
        [Fact]
        public void FindRanksListsTheScoresHighestFirstAndOnlyTheLeaderIsFirst()
        {
            // The three players are added after a first frame, each with its list index (0, 1, 2)
            // as tagIndex.
            new Run().Do("wait 0.02");
            foreach (int score in new[] { 3, 7, 5 }) GameManager.player.Add(new Player { score = score, tagIndex = GameManager.player.Count });
            ScoreManager.findRanks();
            // findRanks is called twice, yet the list asserted has three entries, so a second call
            // must not add to it.
            ScoreManager.findRanks();
            Assert.Equal(new[] { 7, 5, 3 }, ScoreManager.rankList);
            // Only the player at index 1, the one with 7, counts as first.
            Assert.Equal(new[] { false, true, false }, GameManager.player.Select(GameManager.IsFirst));
        }

        [Fact]
        public void MakePlayersBiggerScalesTheSpawnedBodies()
        {
            Scene(() =>
            {
                // Four bodies, Player1..Player4, fill SpawnPlayers.rb before the scaling script is
                // added.
                for (int i = 0; i < 4; i++) SpawnPlayers.rb[i] = Body("Player" + (i + 1));
                Obj("MakePlayersBigger").AddComponent<MakePlayersBigger>();
            }).Do("wait 0.02");
            Assert.All(SpawnPlayers.rb, b => Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), b.transform.localScale));
        }

        [Fact]
        public void TimerShowsHoursMinutesSecondsHundredths()
        {
            var run = Scene(() => Obj("Record").AddComponent<Text>().gameObject.AddComponent<TimerScript>());
            // After one 0.02 s frame the hundredths field reads 02.
            Assert.Equal("text Record: 00:00:00:02", run.Do("wait 0.02").Single());
            // 0.02 + 61.5 s is 1 min 1.52 s, so hours, minutes and seconds are 00:01:01 while the
            // hundredths are left unchecked.
            Assert.StartsWith("text Record: 00:01:01:", run.Do("wait 61.5").Last());
        }

        [Fact]
        public void DotBlinksEverySecond()
        {
            Image dot = null;
            var run = Scene(() => (dot = Obj("Dot").AddComponent<Image>()).gameObject.AddComponent<DotScript>());
            // Select is lazy, so the waits only run when ToArray enumerates it, in order. Each
            // sample is taken half a second into a second, away from the switch: seconds 0 and 2
            // are on, 1 and 3 off.
            var shown = Enumerable.Range(0, 4).Select(_ => { run.Do("wait 0.5"); bool on = dot.enabled; run.Do("wait 0.5"); return on; });
            Assert.Equal(new[] { true, false, true, false }, shown.ToArray());
        }

        [Fact]
        public void RandomRotationTurnsToAWholeDegreeEachPeriod()
        {
            Transform turner = null;
            // The period is set to 1 s in the same frame the component is added.
            var run = Scene(() => (turner = Obj("Turner").transform).gameObject.AddComponent<RandomRotation>().timerForNewPath = 1);
            run.Do("wait 0.9");
            // Before the first period ends there is no turn.
            Assert.Equal(Quaternion.identity, turner.rotation);
            var yaws = Enumerable.Range(0, 5).Select(_ => { run.Do("wait 1"); return turner.eulerAngles; }).ToArray();
            // Only the yaw changes: a whole degree from 0 to 49, checked to two places.
            Assert.All(yaws, e => { Assert.Equal(0, e.x, 3); Assert.Equal(0, e.z, 3); Assert.InRange(e.y, 0, 49.001f); Assert.Equal(Mathf.Round(e.y), e.y, 2); });
            // The five yaws must not all be the same whole degree.
            Assert.True(yaws.Select(e => Mathf.Round(e.y)).Distinct().Count() > 1);
        }

        [Fact]
        public void WiestGoesAfterAThousandSeconds()
        {
            // The Animator sits on its own object, which the WiestControl is given.
            var run = Scene(() => Obj("Wiest").AddComponent<WiestControl>().anim = Obj("WiestFigure").AddComponent<Animator>());
            Assert.Empty(run.Do("wait 999"));
            // The trigger comes between 999 and 1001 s.
            Assert.Equal(new[] { "anim WiestFigure goWiest=true" }, run.Do("wait 2"));
        }

        [Fact]
        public void TheFifthObjectSlidesInAfterTwoSeconds()
        {
            GameObject[] objects = null;
            var run = Scene(() =>
            {
                // Objekt1..Objekt5 start at x = 5, each at height y = i.
                objects = Enumerable.Range(1, 5).Select(i => Obj("Objekt" + i, new Vector3(5, i, 0))).ToArray();
                var slide = Obj("VfxZeug").AddComponent<VfxZeugFliegtRein>();
                (slide.objekt1, slide.objekt2, slide.objekt3, slide.objekt4, slide.objekt5) = (objects[0], objects[1], objects[2], objects[3], objects[4]);
            });
            run.Do("wait 1.9");
            // At 1.9 s the fifth object has not moved.
            Near(new Vector3(5, 5, 0), objects[4].transform.position);
            // 10 units a second along its own -x.
            run.Do("wait 1.1");
            // The slide starts at 2 s, so 1 s later, at 3.0 s, x is 5 - 10 = -5, give or take 0.3.
            Assert.InRange(objects[4].transform.position.x, -5.3f, -4.7f);
            // The other four objects never move.
            Assert.All(objects.Take(4), o => Assert.Equal(5, o.transform.position.x));
        }

        [Fact]
        public void MovementSoundsTurnUpWithTheBodysSpeed()
        {
            Rigidbody body = null;
            var run = Scene(() =>
            {
                StudioGlobalParameterTrigger Trigger(string name)
                {
                    var trigger = Obj(name).AddComponent<StudioGlobalParameterTrigger>();
                    trigger.enabled = false;
                    return trigger;
                }
                body = Body("Chair");
                var car = body.gameObject.AddComponent<carMovementSound>();
                (car.volumeUp, car.volumeDown) = (Trigger("CarUp"), Trigger("CarDown"));
                var chair = body.gameObject.AddComponent<chairMovemenetSound>();
                (chair.volumeUp, chair.volumeDown) = (Trigger("ChairUp"), Trigger("ChairDown"));
            });
            // At rest, both scripts set their Down parameter within 0.1 s.
            Assert.Equal(new[] { "param CarDown", "param ChairDown" }, run.Do("wait 0.1"));
            // The car listens after 1 s from 1 unit/s, the chair after 2 s from 0.5.
            body.velocity = new Vector3(0.6f, 0, 0);
            // At 0.6 units/s the car stays below its 1 unit/s and the chair has not yet had its 2
            // s, so nothing is printed until the chair turns up between 1.6 and 2.1 s.
            Assert.Empty(run.Do("wait 1.5"));
            Assert.Equal(new[] { "param ChairUp" }, run.Do("wait 0.5"));
            body.velocity = new Vector3(0, 0, -1.2f);
            // At 1.2 units/s the car turns up at once, since its 1 s has passed; the chair is
            // already up and prints nothing.
            Assert.Equal(new[] { "param CarUp" }, run.Do("wait 0.1"));
            body.velocity = Vector3.zero;
            Assert.Equal(new[] { "param CarDown", "param ChairDown" }, run.Do("wait 0.1"));
        }
        [Fact]
        public void CloudCirclesAPointBesideItAtItsSpeed()
        {
            Transform cloud = null;
            // The cloud starts at (0, 8, 5) with speed and start set to 2.
            var run = Scene(() => (cloud = Obj("Cloud", new Vector3(0, 8, 5)).transform).gameObject.AddComponent<randomCloudMovement>().randomMovementSpeedAndStart = 2);
            run.Do("wait 9");
            // The pivot is (2, 10, 8): 2 degrees a second about the vertical through it.
            Vector3 from = new Vector3(-2, 0, -3), to = cloud.position - new Vector3(2, 8, 8);
            Assert.Equal(0, to.y, 3);
            Assert.Equal(from.magnitude, to.magnitude, 3);
            // The magnitudes are equal, so the dot product over the squared magnitude is the
            // cosine: 9 s at 2 degrees a second gives 18.
            Assert.Equal(18, System.Math.Acos(Vector3.Dot(from, to) / from.sqrMagnitude) * 180 / System.Math.PI, 1);
        }

        [Fact]
        public void SpotlightSwingsWithinItsRanges()
        {
            Transform spot = null;
            var run = Scene(() => spot = Obj("Spotlight").AddComponent<SpotlightMovement>().transform);
            run.Do("wait 0.9");
            // Before the first swing there is no rotation.
            Assert.Equal(Quaternion.identity, spot.rotation);
            var angles = Enumerable.Range(0, 40).Select(_ => { run.Do("wait 0.25"); return spot.eulerAngles; }).ToArray();
            // Maps Euler angles from 0..360 to -180..180, so 350 reads as -10.
            float Signed(float a) => a > 180 ? a - 360 : a;
            Assert.All(angles, e => { Assert.InRange(Signed(e.x), -10, 10); Assert.InRange(Signed(e.y), -10, 10); });
            // At least one yaw beyond 1 degree shows that it does swing.
            Assert.Contains(angles, e => System.Math.Abs(Signed(e.y)) > 1);
        }

        [Fact]
        public void LightsStartOutAndBlinkAtRandomEveryQuarterSecond()
        {
            var run = Scene(() =>
            {
                var lights = Obj("Lights");
                // The four lights are children of Lights, which carries the script.
                for (int i = 1; i <= 4; i++) Obj("Light" + i, parent: lights);
                lights.AddComponent<blinkingLights>();
            });
            // The first frame hides all four lights.
            Assert.Equal(new[] { "hide Light1", "hide Light2", "hide Light3", "hide Light4" }, run.Do("wait 0.02"));
            Assert.Empty(run.Do("wait 0.22"));
            // Nothing changes up to 0.24 s and something by 0.26 s, so the first blink falls
            // between them.
            Assert.NotEmpty(run.Do("wait 0.02"));
            var later = run.Do("wait 5");
            Assert.Contains("show Light1", later);
            // Over the next 5 s every line is a show or hide of the four lights, and Light1 is
            // shown at least once.
            Assert.All(later, l => Assert.Matches("^(show|hide) Light[1-4]$", l));
        }

        [Fact]
        public void VisitorStartsAtItsCornerAndWalksItsFirstLeg()
        {
            Transform visitor = null;
            var run = Scene(() =>
            {
                // Turned so that its local y, along which it walks, runs along +x.
                visitor = Obj("Visitor").transform;
                visitor.rotation = Quaternion.Euler(90, 0, -90);
                visitor.gameObject.AddComponent<visitorWalking>();
            });
            run.Do("wait 0.02");
            // One 0.02 s frame moves it 0.06 from its corner at (-5.29, 3.19, -3.68).
            Near(new Vector3(-5.29f + 0.06f, 3.19f, -3.68f), visitor.position);
            run.Do("wait 1");
            // 50 more frames add 3.0, so it moves at 3 units a second.
            Near(new Vector3(-5.29f + 3.06f, 3.19f, -3.68f), visitor.position);
            // A step (0.06) is wider than a corner's window, yet it turns at each corner and comes round.
            run.Do("wait 1");
            // A straight walk would reach -5.29 + 6.06 = 0.77; the lower x shows it has turned at
            // a corner.
            Assert.InRange(visitor.position.x, 0.65f, 0.72f);
            run.Do("wait 4.2");
            // After 6.22 s it is back within 0.1 of its corner.
            Assert.InRange((visitor.position - new Vector3(-5.29f, 3.19f, -3.68f)).magnitude, 0, 0.1f);
        }

        [Fact]
        public void BrickLosesItsBodyAfterSixSeconds()
        {
            Transform brick = null;
            var run = Scene(() =>
            {
                // The brick starts at height 20 with nothing below it.
                brick = Obj("Brick", new Vector3(0, 20, 0)).transform;
                brick.gameObject.AddComponent<Rigidbody>();
                brick.gameObject.AddComponent<BoxCollider>();
                brick.gameObject.AddComponent<calmDown>();
            });
            run.Do("wait 5.9");
            Assert.NotNull(brick.GetComponent<Rigidbody>());
            run.Do("wait 0.2");
            // The Rigidbody is removed between 5.9 and 6.1 s.
            Assert.Null(brick.GetComponent<Rigidbody>());
            float y = brick.position.y;
            run.Do("wait 1");
            Assert.True(y < 0);
            // Having fallen freely from 20, the brick is below 0, and once its Rigidbody is gone
            // it no longer moves.
            Assert.Equal(y, brick.position.y);
        }
    }
}
