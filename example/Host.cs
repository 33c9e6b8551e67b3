// The start: the engine's part for src/. Builds the scenes in code, runs the frame loop and takes
// the player's input as typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using N = System.Numerics;

/// <summary>
/// All state lives in static fields here and in the engine classes, so one process holds one game
/// at a time and Load must reset it.
/// </summary>
public static class Host
{
    /// <summary>
    /// Index of the scene Load built last; Run puts it at the start of every report.
    /// </summary>
    public static int scene;

    public static void Main()
    {
        Load(0);
        // Reads one command per line until input ends or a script calls Application.Quit, and
        // prints the report that Run returns for each.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    /// <summary>
    /// Rebuilds a scene from nothing: it drops any pending level request, every object and every
    /// queued Invoke, so nothing from the old scene survives, then it creates the objects and sends
    /// Start.
    /// </summary>
    public static void Load(int index)
    {
        scene = index;
        Application.level = null;
        GameObject.scene.Clear();
        MonoBehaviour.invokes.Clear();
        var rules = new GameObject("rules");
        if (index == 0)
        {
            rules.AddComponent<Load1lvl>();
            rules.AddComponent<ExitMM>();
        }
        else rules.AddComponent<Exit>();
        // Stages 1 to 10 share one layout and differ only in the win script: 1 to 3 get win, 4 to
        // 6 win2lvl and 7 to 10 win3lvl. An index of 11 or more gets only the rules object.
        if (index > 0 && index < 11)
        {
            if (index < 4) rules.AddComponent<win>();
            else if (index < 7) rules.AddComponent<win2lvl>();
            else rules.AddComponent<win3lvl>();
            var ball = new GameObject("ball");
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<Collider>();
            var tilt = ball.AddComponent<PlayerControllerCalibrated>();
            // Run reads these two Text objects back as count and time.
            tilt.countText = new GameObject("count").AddComponent<Text>();
            tilt.livesText = new GameObject("time").AddComponent<Text>();
            ball.AddComponent<PlayerController>();
            // The pickups at x = 2, 4 and 6 and the coin at z = 3 lie on different axes, which the
            // tests use to tell tilt from key movement.
            for (int k = 1; k <= 3; k++)
            {
                new GameObject("pickup", "Pickup").AddComponent<Collider>().transform.position = new Vector3(2 * k, 0, 0);
            }
            new GameObject("coin", "Coin").AddComponent<Collider>().transform.position = new Vector3(0, 0, 3);
            var camera = new GameObject("camera").AddComponent<CameraController>().transform;
            camera.position = new Vector3(0, 5, -5);
            // The angle between (0,0,1) and (0,-1,1) has cosine 1/√2, so the camera looks 45
            // degrees down.
            camera.rotation = Quaternion.FromToRotation(new Vector3(0, 0, 1), new Vector3(0, -1, 1));
            var lao = new GameObject("MasterLao");
            lao.AddComponent<MasterLao>();
            var body = new GameObject("body");
            body.AddComponent<Animator>();
            // Parenting the body lets GetComponentInChildren<Animator> called on MasterLao find
            // this Animator.
            body.transform.parent = lao.transform;
        }
        // Start goes out only once every object exists, so a script's Start can find the others.
        Send("Start");
    }

    /// <summary>
    /// Runs one step of Time.deltaTime (0.02 s) in the order FixedUpdate, movement and touches,
    /// Update, LateUpdate, OnGUI and due Invokes, then advances the clock and performs any level
    /// request.
    /// </summary>
    static void Frame()
    {
        Send("FixedUpdate");
        foreach (var body in Active<Rigidbody>())
        {
            // For example, a velocity of 5 units per second moves the body 0.1 units in one frame.
            body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            var ball = body.gameObject;
            // Any active collider within 1 unit of a body's centre counts as a trigger, and
            // OnTriggerEnter is sent again on every frame the two stay that close.
            foreach (var other in Active<Collider>().Where(c => c.gameObject != ball && N.Vector3.Distance(c.transform.position, ball.transform.position) <= 1))
            {
                foreach (var script in ball.components.OfType<MonoBehaviour>()) Call(script, "OnTriggerEnter", other);
            }
        }
        Send("Update");
        Send("LateUpdate");
        // Cleared each frame, so Run shows only text drawn by the latest OnGUI.
        GUI.label = null;
        Send("OnGUI");
        // An Invoke fires on the frame whose time is within half a step of its due time, which
        // absorbs float drift: Invoke("x", 1) at time 0 fires at time 1.0. ToList copies the
        // matches so the list can change during the loop.
        foreach (var due in MonoBehaviour.invokes.Where(i => i.due < Time.time + Time.deltaTime / 2).ToList())
        {
            MonoBehaviour.invokes.Remove(due);
            Call(due.target, due.method);
        }
        Time.time += Time.deltaTime;
        // The escape press lasts one frame, like a key-down event.
        Input.escape = false;
        if (Application.level is int level) Load(level);
    }

    /// <summary>
    /// Applies one command, then reports the scene, ball position, camera height, the count and
    /// time texts, the pickups and coins left, and any GUI label.
    /// </summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parses with the invariant culture, so 0.5 reads the same everywhere. A missing argument
        // throws.
        float Number(int k) => float.Parse(words[k], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            // Does nothing outside the menu, where no Load1lvl is active.
            case "play": Active<Load1lvl>().FirstOrDefault()?.load(); break;
            // Also runs one frame, so scripts see the key down before it is reset.
            case "esc": Input.escape = true; Frame(); break;
            case "tilt": Input.acceleration = new Vector3(Number(1), Number(2), -1); break;
            case "keys": Input.horizontal = Number(1); Input.vertical = Number(2); break;
            case "wait":
                // Waits come in whole frames: wait 1 runs 50 frames, and the loop stops early if a
                // script quits.
                for (int n = (int)MathF.Round(Number(1) / Time.deltaTime); n > 0 && !Application.quit; n--) Frame();
                break;
            default: return "commands: play, esc, tilt X Y, keys H V, wait S";
        }
        // Picks up a load that play requested outside any frame.
        if (Application.level is int level) Load(level);
        if (Application.quit) return "quit";
        var shown = "scene " + scene;
        foreach (var ball in Active<PlayerControllerCalibrated>())
        {
            var p = ball.transform.position;
            shown += FormattableString.Invariant($" ball {p.x:0.0} {p.y:0.0} {p.z:0.0} camera {Active<CameraController>()[0].transform.position.y:0.0}")
                + $" count {ball.countText.text} time {ball.livesText.text} pickups {Left("Pickup")} coins {Left("Coin")}";
        }
        // Newlines are removed so the report stays on one line.
        return GUI.label == null ? shown : shown + " | " + GUI.label.Replace("\n", "");
    }

    static int Left(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// Collects components of type T from active objects in creation order.
    /// </summary>
    static T[] Active<T>() where T : Component =>
        GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();

    static void Send(string method)
    {
        // The active set is read once, so a script deactivated during the send still gets this
        // call.
        foreach (var script in Active<MonoBehaviour>()) Call(script, method);
    }

    /// <summary>
    /// Finds the method by name whether it is public or not and skips a script that lacks it. A
    /// method whose parameters do not match the arguments throws.
    /// </summary>
    static void Call(MonoBehaviour script, string method, params object[] args) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
}
