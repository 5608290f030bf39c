// The example: plays the Unity host's part for the game's scripts in the stand-in engine
// (stubs/UnityEngine). It builds the scene in code, as a Unity scene file would hold it, then reads the
// player's button presses from standard input, one command a line:
//   a N  hold accelerate for N frames     b N  hold brake for N frames     w N  N frames with no input
//   p TEXT  click the on-screen button TEXT     g  draw the gizmos once and print them
// Each time what the player sees changes, it prints the game time and the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The eight stations, where their passengers stand, in the order of the route.
Vector3[] stations =
{
    new Vector3(113, 0, 76), new Vector3(-80, 0, 268), new Vector3(-182, 0, 267), new Vector3(-362, 0, 179),
    new Vector3(-263, 0, 107), new Vector3(-213, 0, 172), new Vector3(-107, 0, 74), new Vector3(-107, 0, 11),
};

GameObject Place(string name, Vector3 at, string tag = "Untagged", float radius = 0)
{
    var placed = new GameObject(name) { tag = tag };
    placed.transform.position = at;
    if (radius > 0)
        placed.AddComponent<Collider>().radius = radius;
    return placed;
}

// The route: one closed loop through the stations.
var route = Place("Route", stations[0]);
route.AddComponent<AIPath>();
foreach (var station in stations)
    Place("Waypoint", station).transform.parent = route.transform;

var train = Place("Train3", stations[0], "Finish", 2);
var move = train.AddComponent<TrainMove>();
move.pathGroup = route.transform;
move.audio1 = new GameObject("Engine sound");
move.minWaypointDistance = 8;
train.AddComponent<GameOver>();
train.AddComponent<GameOver1>();
Place("Coach", stations[0] - new Vector3(0, 0, 6), "Respawn", 2).AddComponent<DabbaMove>().train = train.transform;

// Passenger prefabs, named as the stations' Find calls expect: "Joan", "Joan 1" ... "Joan 6".
var passengers = Enumerable.Range(0, 7).Select(i => new GameObject(i == 0 ? "Joan" : "Joan " + i)).ToArray();
GameObject Zone(int number) => Place("Station " + number, stations[number - 1], "Finish", 15);
foreach (MonoBehaviour station in new MonoBehaviour[] { Zone(1).AddComponent<station1>(), Zone(2).AddComponent<station2>(),
    Zone(3).AddComponent<station3>(), Zone(4).AddComponent<station4>(), Zone(5).AddComponent<station5>(),
    Zone(6).AddComponent<station6>(), Zone(7).AddComponent<station7>(), Zone(8).AddComponent<station8>() })
{
    station.GetType().GetField("waypoint").SetValue(station, new GameObject(station.gameObject.name + " waypoint"));
    foreach (var field in station.GetType().GetFields().Where(f => f.Name.StartsWith("joan")))
        field.SetValue(station, passengers[field.Name.Length > 4 ? field.Name[4] - '0' : 0]);
}

// The speed-limit stretch, a third and two thirds of the way from station 1 to station 2.
Place("Speed limit", stations[0] + (stations[1] - stations[0]) * (1 / 3f), radius: 10).AddComponent<Speedlimit>();
Place("Speed limit end", stations[0] + (stations[1] - stations[0]) * (2 / 3f), radius: 10).AddComponent<SpeedLeft>();

var buttons = new Dictionary<string, (Action press, Action release)>
{
    ["a"] = (move.btnPress, move.btnUp),
    ["b"] = (move.btnPress1, move.btnUp1),
    ["w"] = (() => { }, () => { }),
};
var shown = "";

void Step()
{
    var time = Time.time;
    Engine.Frame();
    if (Engine.level != null)
    {
        Console.WriteLine($"{time,6:F2}s level {Engine.level} loaded");
        Environment.Exit(0);
    }
    var clones = Engine.objects.Select(o => o.name).Where(n => n.EndsWith("(Clone)"));
    var view = string.Join(" | ", Engine.screen.Append("passengers: " + string.Join(", ", clones)));
    if (view != shown)
        Console.WriteLine($"{time,6:F2}s {shown = view}");
}

// The scene loads and the train stands in station 1.
Step();
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    var argument = words.Length > 1 ? words[1] : "";
    if (words[0] == "g")
    {
        Engine.DrawGizmos();
        Engine.gizmos.ForEach(Console.WriteLine);
    }
    else if (words[0] == "p")
    {
        Engine.Click(argument);
        Step();
    }
    else if (!buttons.TryGetValue(words[0], out var button))
        Console.WriteLine("unknown command: " + line);
    else if (!int.TryParse(argument, out var frames))
        Console.WriteLine("missing number: " + line);
    else
    {
        for (var i = 0; i < frames; i++)
        {
            button.press();
            Step();
        }
        button.release();
    }
}
