using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static fields, as they do in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static readonly Vector3[] Straight = { new Vector3(0, 0, 100), new Vector3(0, 0, 200) };

    /// <summary>
    /// xUnit makes a new instance for each test, so each one starts with no objects, no pending
    /// coroutines and the clock at zero. NewScene does not reset the scripts' static fields.
    /// </summary>
    public JobTests() => Engine.NewScene();

    static GameObject Make(string name, Vector3 at, string tag = "Untagged", float radius = 0)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = at;
        if (radius > 0)
            made.AddComponent<Collider>().radius = radius;
        return made;
    }

    // Train3 as the scene holds it, standing at the origin, after its first frame.
    static TrainMove Train(params Vector3[] route)
    {
        var group = new GameObject("Route");
        foreach (var point in route)
            Make("Waypoint", point).transform.parent = group.transform;
        var train = Make("Train3", new Vector3(0, 0, 0), "Finish", 1);
        var move = train.AddComponent<TrainMove>();
        move.pathGroup = group.transform;
        move.audio1 = new GameObject("Engine sound");
        move.minWaypointDistance = 3;
        train.AddComponent<GameOver>();
        train.AddComponent<GameOver1>();
        // The first frame sends Start, which is what fills move.path before any test reads it.
        Engine.Frame();
        return move;
    }

    // Holds an on-screen button for some frames, then lets it go.
    static void Hold(Action press, Action release, int frames)
    {
        for (var i = 0; i < frames; i++)
        {
            // The press is repeated before every frame, so the button counts as held throughout,
            // and the release comes once after the last frame.
            press();
            Engine.Frame();
        }
        release();
    }

    // Runs frames and returns all that the screen showed in them.
    static List<string> Run(int frames)
    {
        var seen = new List<string>();
        for (var i = 0; i < frames; i++)
        {
            Engine.Frame();
            // Engine.screen is cleared in each frame's OnGUI, so it is copied every frame to catch
            // text that shows only briefly.
            seen.AddRange(Engine.screen);
        }
        return seen;
    }

    static void Until(Func<bool> done)
    {
        // The cap of 2000 frames is 40 seconds of game time at 0.02 s each. The final assert turns
        // a condition that never came true into a failure instead of an endless loop.
        for (var i = 0; i < 2000 && !done(); i++)
            Engine.Frame();
        Assert.True(done());
    }

    /// <summary>
    /// Instantiate names its copies "name(Clone)", so this lists the passengers that stations have
    /// spawned.
    /// </summary>
    static IEnumerable<string> Clones() => Engine.objects.Select(o => o.name).Where(n => n.EndsWith("(Clone)"));

    [Fact]
    public void TheTrainDrivesItsRouteAndStartsAgain()
    {
        var route = new[] { new Vector3(0, 0, 20), new Vector3(20, 0, 20), new Vector3(20, 0, 0), new Vector3(0, 0, -5) };
        var move = Train(route);
        Assert.Equal(route, move.path.Select(p => p.position));
        Hold(move.btnPress, move.btnUp, 20);
        var at = move.transform.position;
        Engine.Frame();
        // Read after the frame, moveSpeed gives that frame's step. The distance must match it to 4
        // decimals.
        Assert.Equal(TrainMove.moveSpeed * Time.deltaTime, Vector3.Distance(at, move.transform.position), 4);
        var targets = new List<int> { move.curWaypoint };
        // The iterator both counts and runs a frame, and a target is recorded only when it
        // changes.
        for (var i = 0; i < 2000; i++, Engine.Frame())
            if (targets.Last() != move.curWaypoint)
                targets.Add(move.curWaypoint);
        // The expected sequence shows the target index reaching 4, one past the last of the four
        // waypoints, before it wraps to 0.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 0, 1, 2, 3, 4, 0 }, targets.Take(11));
    }

    [Fact]
    public void AcceleratingStartsTheEngineAndRaisesTheSpeedToItsCaps()
    {
        var move = Train(Straight);
        Assert.False(move.audio1.activeSelf);
        Hold(move.btnPress, move.btnUp, 1);
        // The sound object starts inactive and turns active with the first accelerating frame.
        Assert.Equal(12.05f, TrainMove.moveSpeed, 4);
        Assert.True(move.audio1.activeSelf);
        Hold(move.btnPress, move.btnUp, 9);
        Assert.Equal(3, move.speedo);
        Hold(move.btnPress, move.btnUp, 300);
        Assert.InRange(TrainMove.moveSpeed, 25f, 25.05f);
        Assert.Equal(80, move.speedo);
    }

    [Fact]
    public void BrakingSlowsTheTrainAndStopsItDead()
    {
        var move = Train(Straight);
        Hold(move.btnPress, move.btnUp, 20);
        Hold(move.btnPress1, move.btnUp1, 1);
        Assert.Equal(12.95f, TrainMove.moveSpeed, 4);
        Hold(move.btnPress1, move.btnUp1, 19);
        Assert.Equal(0, TrainMove.moveSpeed);
        Assert.False(move.audio1.activeSelf);
        Assert.Equal(0, move.speedo);

        // This sets the speed directly to check that letting go of the brake at 11.5 brings the
        // train to a full stop.
        TrainMove.moveSpeed = 11.5f;
        move.btnUp1();
        Assert.Equal(0, TrainMove.moveSpeed);
    }

    [Fact]
    public void TheHudShowsScoreAndSpeedometer()
    {
        var move = Train(Straight);
        Hold(move.btnPress, move.btnUp, 10);
        // Only labels are shown, with no bracketed buttons.
        Assert.Equal(new[] { "Score:0", "Speed : 3" }, Engine.screen);
    }

    [Fact]
    public void ACoachMovesAtTheTrainsSpeedAndTurnsTowardIt()
    {
        var move = Train(Straight);
        // The coach starts 5 units to the side and 10 behind. After 70 frames it should be back
        // within 3 of the train's line, x = 0.
        var coach = Make("Coach", new Vector3(5, 0, -10), "Respawn", 1).AddComponent<DabbaMove>();
        coach.train = move.transform;
        Hold(move.btnPress, move.btnUp, 20);
        var at = coach.transform.position;
        Engine.Frame();
        Assert.Equal(TrainMove.moveSpeed * Time.deltaTime, Vector3.Distance(at, coach.transform.position), 4);
        Run(50);
        Assert.InRange(coach.transform.position.x, 0f, 3f);
    }

    [Fact]
    public void RouteGizmosJoinTheWaypointsAlone()
    {
        // The group stands at (50, 0, 50), and the expected path leaves out that point. The path
        // is complete after DrawGizmos alone, with no frame run.
        var group = Make("Route", new Vector3(50, 0, 50));
        var route = group.AddComponent<AIPath>();
        var points = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10) };
        foreach (var point in points)
            Make("Waypoint", point).transform.parent = group.transform;
        Engine.DrawGizmos();
        Assert.Equal(points, route.path.Select(p => p.position));
        // There is a line from each waypoint to the next and a 0.3 sphere at every waypoint after
        // the first. There is no closing line back to the start.
        Assert.Equal(new[] { $"line {points[0]} {points[1]}", $"sphere {points[1]} 0.3", $"line {points[1]} {points[2]}", $"sphere {points[2]} 0.3" }, Engine.gizmos);
    }

    [Fact]
    public void EveryStationSpawnsBoardsAndClearsItsPassengers()
    {
        Station<station1>();
        Station<station2>();
        Station<station3>();
        Station<station4>();
        Station<station5>();
        Station<station6>();
        Station<station7>();
        Station<station8>();
    }

    static void Station<T>() where T : MonoBehaviour, new()
    {
        // Each station gets its own scene, since one test checks all eight.
        Engine.NewScene();
        var station = Make("Station", new Vector3(0, 0, 0), "Finish", 5).AddComponent<T>();
        var waypoint = new GameObject("Waypoint");
        // The station classes share no base type, so their fields are set by name through
        // reflection.
        typeof(T).GetField("waypoint").SetValue(station, waypoint);
        // Each joan field holds the passenger prefab that the station's Find calls name.
        var passengers = new List<string>();
        foreach (var field in typeof(T).GetFields().Where(f => f.Name.StartsWith("joan")))
        {
            // For example, field "joan" gives "Joan " trimmed to "Joan", and "joan3" gives "Joan
            // 3".
            passengers.Add(("Joan " + field.Name[4..]).Trim());
            field.SetValue(station, new GameObject(passengers.Last()));
        }
        // The coach at z = 2 is within 5 + 1 of the station, so it touches from the first frame.
        // The train at z = 50 does not.
        Make("Coach", new Vector3(0, 0, 2), "Respawn", 1);
        var train = Make("Train3", new Vector3(0, 0, 50), "Finish", 1);
        Engine.Frame();
        Assert.False(waypoint.activeSelf);
        Assert.Empty(Clones());
        Assert.DoesNotContain("[Pessanger]", Engine.screen);

        // The statics outlive NewScene, so they are set to a known state here.
        GameOver.inStation = false;
        EnemyCollision.enemy = true;
        // At z = 3 the train is inside 5 + 1 = 6 units, so the next frame sends OnTriggerEnter.
        train.transform.position = new Vector3(0, 0, 3);
        Run(3);
        Assert.True(GameOver.inStation);
        Assert.Equal(passengers.Select(n => n + "(Clone)").OrderBy(n => n), Clones().OrderBy(n => n));
        Assert.DoesNotContain("[Pessanger]", Engine.screen);

        EnemyCollision.enemy = false;
        // Brackets mark a button, and it appears only while enemy is false.
        Assert.Contains("[Pessanger]", Run(1));
        Engine.Click("Pessanger");
        Engine.Frame();
        Assert.True(waypoint.activeSelf);
        // Reading with a null target works because pass is static.
        Assert.True((bool)typeof(T).GetField("pass").GetValue(null));

        EnemyCollision.enemy = true;
        // A distance of 50 exceeds 6, so this frame sends OnTriggerExit. Every clone should be
        // gone, and pass, enemy and the instance field a reset.
        train.transform.position = new Vector3(0, 0, 50);
        Engine.Frame();
        Assert.Empty(Clones());
        Assert.False(waypoint.activeSelf);
        Assert.False((bool)typeof(T).GetField("pass").GetValue(null));
        Assert.False(EnemyCollision.enemy);
        Assert.Equal(0, typeof(T).GetField("a").GetValue(station));
    }

    [Fact]
    public void LeavingAStationWithoutStoppingIsGameOver()
    {
        var move = Train(Straight);
        Make("Station", new Vector3(0, 0, 10), "Finish", 3);
        Hold(move.btnPress, move.btnUp, 20);
        Until(() => Engine.screen.Contains("Game Over"));
        var speed = TrainMove.moveSpeed;
        Engine.Frame();
        // After Game Over the speed falls by 2 × 0.02 = 0.04 each frame.
        Assert.Equal(speed - 2 * Time.deltaTime, TrainMove.moveSpeed, 4);
        Assert.Equal(0, move.speedo);
        Run(30);
        Assert.Equal(0, TrainMove.moveSpeed);
        Assert.False(move.audio1.activeSelf);
        Assert.Null(Engine.level);
        Run(20);
        Assert.Equal("MainPage", Engine.level);

        Engine.NewScene();
        move = Train(Straight);
        // Here the station is where the train starts, and it stops there for two frames before
        // leaving, which should not end the game.
        Make("Station", new Vector3(0, 0, 0), "Finish", 3);
        Run(2);
        Hold(move.btnPress, move.btnUp, 20);
        Assert.DoesNotContain("Game Over", Run(100));
        Assert.Null(Engine.level);
    }

    [Fact]
    public void EnteringAStationTooFastIsGameOver()
    {
        var move = Train(Straight);
        Make("Station", new Vector3(0, 0, 90), "Finish", 3);
        Hold(move.btnPress, move.btnUp, 180);
        Assert.Equal(55, move.speedo);
        Until(() => Engine.screen.Contains("Speed fast"));
        Run(45);
        Assert.Null(Engine.level);
        Run(6);
        // The level loads between 46 and 51 frames after "Speed fast" first shows.
        Assert.Equal("MainPage", Engine.level);

        Engine.NewScene();
        move = Train(Straight);
        // A slow arrival after 20 frames of acceleration ends the game without the speed warning.
        Make("Station", new Vector3(0, 0, 10), "Finish", 3);
        Hold(move.btnPress, move.btnUp, 20);
        var seen = Run(60);
        Assert.Contains("Game Over", seen);
        Assert.DoesNotContain("Speed fast", seen);
    }

    [Fact]
    public void TheSpeedLimitSignShowsBetweenItsZones()
    {
        var move = Train(Straight);
        Make("Limit", new Vector3(0, 0, 10), radius: 3).AddComponent<Speedlimit>();
        Make("Limit end", new Vector3(0, 0, 30), radius: 3).AddComponent<SpeedLeft>();
        Hold(move.btnPress, move.btnUp, 20);
        Assert.DoesNotContain("Speed Limit : 50", Engine.screen);
        Until(() => Engine.screen.Contains("Speed Limit : 50"));
        // The train's radius of 1 plus the zone's 3 makes them touch 4 before z = 10, at about z =
        // 6. The sign then goes away about 4 before the end zone at z = 30.
        Assert.InRange(move.transform.position.z, 6f, 7f);
        Until(() => !Engine.screen.Contains("Speed Limit : 50"));
        Assert.InRange(move.transform.position.z, 26f, 27f);
    }
}
