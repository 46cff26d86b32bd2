using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: does Unity's part (GameHost), loads the login scene, runs frames printing the log, then takes commands:
//   frames N | call <object> <Component> <method> [args...] | click <object> | show <path> | touch <object> | drag <object> <dx> <dy> | log | quit
public static class Program
{
    static int printed;
    static TextWriter output;

    public static int Main(string[] args)
    {
        string dataDir = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "GameHost_" + Guid.NewGuid().ToString("N"));
        string sqlPath = args.Length > 1 ? args[1] : FindSql();
        output = Console.Out;
        Console.SetOut(TextWriter.Null);
        GameHost.Setup(dataDir, sqlPath);
        output.WriteLine("data folder: " + dataDir);
        GameHost.StartLogin();
        Frames(600);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                switch (w[0])
                {
                    case "frames": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
                    case "call": Call(w); break;
                    case "click": Click(w[1]); break;
                    case "show": AtPath(w[1]).SetActive(true); break;
                    case "touch": Touch(Target(w[1])); break;
                    case "drag": Drag(Target(w[1]), float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture)); break;
                    case "log": break;
                    default: output.WriteLine("commands: frames N | call <object> <Component> <method> [args] | click <object> | show <path> | touch <object> | drag <object> <dx> <dy> | log | quit"); break;
                }
            }
            catch (Exception e) { output.WriteLine("! " + string.Join("\n", (e.InnerException ?? e).ToString().Split('\n').Take(4))); }
            PrintLog();
        }
        return 0;
    }

    // Each frame waits for the game server's reply in flight (EngineHost), so replies land in the next frame.
    static void Frames(int n)
    {
        for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
        {
            EngineHost.RunFrames(1);
            PrintLog();
        }
    }

    static void PrintLog()
    {
        lock (EngineHost.Log)
            for (; printed < EngineHost.Log.Count; printed++) output.WriteLine(EngineHost.Log[printed]);
    }

    static GameObject Target(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null) throw new ArgumentException("no active object '" + path + "'");
        return go;
    }

    // The object at a full path from its scene root, active or not.
    static GameObject AtPath(string path)
    {
        string[] p = path.Split('/', 2);
        GameObject root = GameObject.Find("/" + p[0]);
        Transform t = root == null || p.Length == 1 ? root?.transform : root.transform.Find(p[1]);
        if (t == null) throw new ArgumentException("no object '" + path + "'");
        return t.gameObject;
    }

    // As NGUI's camera: an inactive object, or one whose collider is off, is not hit.
    static void Click(string path)
    {
        GameObject go = GameObject.Find(path) ?? AtPath(path);
        Collider c = go.GetComponent<Collider>();
        if (!go.activeInHierarchy || (c != null && !c.enabled)) output.WriteLine("click: nothing hit (" + path + " is inactive or its collider is off)");
        else UICamera.Notify(go, "OnClick", null);
    }

    // A finger put down on the object and lifted: EasyTouch hands the object it picked to the game's touch handlers.
    static void Touch(GameObject go)
    {
        Gesture g = new Gesture { fingerIndex = 0, pickObject = go, position = Camera.main.WorldToScreenPoint(go.transform.position) };
        EasyTouch.RaiseTouchStart(g);
        EasyTouch.RaiseTouchUp(g);
    }

    // A finger put down on the object, moved by dx,dy world units over a few frames, and lifted: on the joystick, EasyJoystick reports
    // the stick's axis each frame (an offset of a unit is full tilt); else EasyTouch reports the finger's screen points with the object it picked.
    static void Drag(GameObject go, float dx, float dy)
    {
        const int steps = 10;
        if (go.GetComponent<UJoystick>() != null)
        {
            for (int i = 1; i <= steps; i++)
            {
                EasyJoystick.RaiseJoystickMove(new MovingJoystick { joystickAxis = new Vector2(Mathf.Clamp(dx * i / steps, -1f, 1f), Mathf.Clamp(dy * i / steps, -1f, 1f)) });
                Frames(1);
            }
            EasyJoystick.RaiseJoystickMove(new MovingJoystick());
            return;
        }
        Vector3 from = Camera.main.WorldToScreenPoint(go.transform.position), to = Camera.main.WorldToScreenPoint(go.transform.position + new Vector3(dx, dy, 0)), at = from;
        EasyTouch.SwipeType swipe = dx < 0 ? EasyTouch.SwipeType.Left : dx > 0 ? EasyTouch.SwipeType.Right : EasyTouch.SwipeType.None;
        Gesture g = new Gesture { fingerIndex = 0, pickObject = go, position = from };
        EasyTouch.RaiseTouchStart(g);
        for (int i = 1; i <= steps; i++)
        {
            Frames(1);
            Vector3 p = Vector3.Lerp(from, to, (float)i / steps);
            g = new Gesture { fingerIndex = 0, pickObject = go, position = p, deltaPosition = p - at, swipe = swipe };
            at = p;
            EasyTouch.RaiseTouchDown(g);
        }
        EasyTouch.RaiseTouchUp(g);
    }

    static void Call(string[] w)
    {
        Component c = Target(w[1]).GetComponent(w[2]);
        if (c == null) throw new ArgumentException("no component " + w[2] + " on " + w[1]);
        string[] a = w.Skip(4).ToArray();
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(x => x.Name == w[3] && x.GetParameters().Length == a.Length);
        if (m == null) throw new ArgumentException("no public " + w[2] + "." + w[3] + " taking " + a.Length + " arguments");
        object r = m.Invoke(c, m.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? AtPath(a[i]) : GameHost.Arg(a[i], p.ParameterType)).ToArray());
        if (r is System.Collections.IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
        else if (r != null) output.WriteLine("= " + r);
    }

    static string FindSql()
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "src", "Resources", "DesignData.sql");
                if (File.Exists(p)) return p;
            }
        throw new FileNotFoundException("src/Resources/DesignData.sql not found; give its path as the second argument");
    }
}
