// Stand-in for the Unity engine (not the engine): the player's frame loop and clock, a GUI and gizmos
// that record what they show instead of drawing, and level loading. Engine is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scene: every object made and not destroyed, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What the screen showed in the last frame: labels, and buttons in brackets.</summary>
        public static readonly List<string> screen = new List<string>();
        /// <summary>What the last DrawGizmos drew.</summary>
        public static readonly List<string> gizmos = new List<string>();
        /// <summary>The level that Application.LoadLevel loaded, which ended the scene; null while it runs.</summary>
        public static string level;
        internal static string click;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new();
        static HashSet<(Collider, Collider)> touching = new();

        public static void NewScene()
        {
            objects.Clear();
            screen.Clear();
            gizmos.Clear();
            routines.Clear();
            touching.Clear();
            level = click = null;
            Time.time = 0;
        }

        /// <summary>Clicks the on-screen button with this text: GUI.Button returns true for it in the next frame.</summary>
        public static void Click(string text) => click = text;

        /// <summary>One frame: Start, Update, trigger messages, coroutines, then OnGUI.</summary>
        public static void Frame()
        {
            var behaviours = Behaviours();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.live))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started))
                Send(b, "Update");

            var colliders = objects.Where(o => o.live).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject
                        && Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
                Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)))
                Touch(pair, "OnTriggerExit");
            touching = now;

            foreach (var routine in routines.Where(r => r.resumeAt <= Time.time).ToList())
            {
                routines.Remove(routine);
                Resume(routine.owner, routine.routine);
            }

            screen.Clear();
            foreach (var b in Behaviours().Where(b => b.started))
                Send(b, "OnGUI");
            click = null;
            Time.time += Time.deltaTime;
        }

        /// <summary>Draws the gizmos once, as the editor's scene view does.</summary>
        public static void DrawGizmos()
        {
            gizmos.Clear();
            foreach (var b in Behaviours())
                Send(b, "OnDrawGizmos");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (level == null && owner.gameObject.live && routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Touch((Collider a, Collider b) pair, string message)
        {
            foreach (var b in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, pair.b);
            foreach (var b in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, pair.a);
        }

        /// <summary>Calls the behaviour's method of that name, whatever its access, as Unity does.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (level != null || !behaviour.gameObject.live)
                return;
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public static class Time
    {
        /// <summary>The fixed step of every frame, in seconds.</summary>
        public static float deltaTime = 0.02f;
        /// <summary>The game time at the start of this frame.</summary>
        public static float time;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) => Engine.screen.Add(Shown(text));

        /// <summary>True in the frame after the host clicked the button with this text.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.screen.Add("[" + Shown(text) + "]");
            if (Engine.click != text)
                return false;
            Engine.click = null;
            return true;
        }

        // Rich-text tags such as <size=25> style the text; the screen shows the text alone.
        static string Shown(string text) => Regex.Replace(text, "<[^>]*>", "");
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) => Engine.gizmos.Add($"line {from} {to}");
        public static void DrawWireSphere(Vector3 center, float radius) => Engine.gizmos.Add(FormattableString.Invariant($"sphere {center} {radius}"));
    }

    public static class Application
    {
        /// <summary>Loads the level, which ends the current scene: its objects get no more messages.</summary>
        public static void LoadLevel(string name) => Engine.level = name;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
