/*
 * Plays the engine's part for a text-driven host: Start clears leftover singletons, resets the
 * engine loop with a data directory, names the layers, registers the five scene builders by index
 * and loads scene 0. Run then carries out one command line at a time and writes all results to
 * Console.Out. The show command dumps objects through Show and Fmt, and userdata prints the saved
 * player data as JSON. Start must come before any Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

// Plays Unity's part: sets up the engine stand-in, registers the scene builders and carries out one typed
// command at a time (tests call Start and Run in-process and read Console.Out).
public static class HostSession
{
    public static void Start(string _dataDir)
    {
        // Plain singletons (static field of their own type) would outlive a restart in the same process.
        foreach (Type t in typeof(UserDataManager).Assembly.GetTypes().Append(typeof(GooglePlayGames.PlayGamesPlatform)))
            if (!t.ContainsGenericParameters)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.FieldType == t && !f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);

        EngineLoop.Reset(_dataDir);
        // Names go to layer indices in order, so "Obstacle" is 8 and speedup, speeddown, sizeup
        // and sizedown are 9 to 12. These are the numbers PlayScene passes directly and the names
        // ProtoScene looks up.
        LayerMask.SetLayerNames("Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "",
            "Obstacle", "speedup", "speeddown", "sizeup", "sizedown");
        // These indices are the ones Application.LoadLevel(n) and "load N" take. All five are
        // registered before the first load.
        EngineLoop.RegisterScene(0, "Splash", SplashScene.Build);
        EngineLoop.RegisterScene(1, "Main", MainScene.Build);
        EngineLoop.RegisterScene(2, "Play", PlayScene.Build);
        EngineLoop.RegisterScene(3, "Proto", ProtoScene.Build);
        EngineLoop.RegisterScene(4, "Update", UpdateScene.Build);
        EngineLoop.LoadScene(0);
    }

    public static void Run(string _line)
    {
        // Splits at the first space: "frames 30" gives cmd "frames" and arg "30", while "quit"
        // gives arg "". A command whose argument fails to parse, such as "frames x" or "key
        // nosuchkey", falls through to "unknown command".
        string line = _line.Trim();
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp);
        string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        int n;
        KeyCode key;
        // Blank lines produce no output at all.
        if (cmd == "") return;
        else if (cmd == "frames" && int.TryParse(arg, out n))
        {
            // Stops early once a frame has started quitting, so "frames 1000" may run fewer
            // frames.
            for (int i = 0; i < n && !Application.IsQuitting; i++) EngineLoop.Frame();
        }
        else if (cmd == "press" || cmd == "release") Input.SetMouseButton(cmd == "press");
        else if (cmd == "key" && Enum.TryParse(arg, true, out key)) Input.PressKey(key);
        else if (cmd == "click")
        {
            // When Find returns null, the message is printed and nothing is sent.
            GameObject go = GameObject.Find(arg);
            if (go == null) Console.WriteLine("no active object " + arg);
            else go.SendMessage("OnClick");
        }
        else if (cmd == "show") Show(arg);
        else if (cmd == "userdata") Console.WriteLine(UserDataJson());
        else if (cmd == "load" && arg != "")
        {
            // A numeric argument loads by registered index and anything else loads by name. In
            // both cases one frame is run right after the request.
            if (int.TryParse(arg, out n)) Application.LoadLevel(n);
            else Application.LoadLevel(arg);
            EngineLoop.Frame();
        }
        else if (cmd == "quit") Application.Quit();
        else Console.WriteLine("unknown command");
    }

    // Every object named _name (active ones first; "A/B/C" goes down from each A to its child B/C), each as
    // "NAME active=.. inHierarchy=.. pos=.. local=.. scale=.. layer=..", then each component as "  Type" followed
    // by "  Type.member = value" for its public fields and own properties of simple types.
    static void Show(string _name)
    {
        // For "GameMainUI/PlayButton", root is "GameMainUI" and "PlayButton" is looked up under
        // each object with that name.
        int slash = _name.IndexOf('/');
        string root = slash < 0 ? _name : _name.Substring(0, slash);
        // OrderBy is stable, so active matches come first and keep their order among themselves.
        // Roots lacking the child path drop out, and if none remain "no object" is printed.
        List<GameObject> found = EngineLoop.AllObjects.Where(o => o.name == root).OrderBy(o => o.activeInHierarchy ? 0 : 1)
            .Select(o => slash < 0 ? o.transform : o.transform.Find(_name.Substring(slash + 1)))
            .Where(t => t != null).Select(t => t.gameObject).ToList();
        if (found.Count == 0) Console.WriteLine("no object " + _name);
        foreach (GameObject go in found) Show(go);
    }

    static void Show(GameObject go)
    {
        Transform tr = go.transform;
        Console.WriteLine(go.name + " active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy + " pos=" + Fmt(tr.position)
            + " local=" + Fmt(tr.localPosition) + " scale=" + Fmt(tr.localScale) + " layer=" + go.layer);
        // Transform is skipped because its values are already in the header line.
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform) continue;
            Type t = c.GetType();
            Behaviour b = c as Behaviour;
            Console.WriteLine("  " + t.Name + (b != null && !b.enabled ? " (disabled)" : ""));
            // Members of Object/Component/Behaviour/MonoBehaviour themselves (name, enabled, ...) are left out.
            var members = t.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => !f.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)))
                .Select(f => (f.Name, (Func<object>)(() => f.GetValue(c))))
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !p.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)))
                    .Select(p => (p.Name, (Func<object>)(() => p.GetValue(c)))));
            foreach (var m in members)
            {
                string v;
                // A getter that throws is skipped. A null from Fmt also leaves the member out,
                // which is how complex values are hidden.
                try { v = Fmt(m.Item2()); } catch (Exception) { continue; }
                if (v != null) Console.WriteLine("  " + t.Name + "." + m.Item1 + " = " + v);
            }
            // Points are read by reflection from the non-public m_Positions field.
            if (c is LineRenderer) Console.WriteLine("  LineRenderer.points = " + Fmt(typeof(LineRenderer).GetField("m_Positions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c)));
        }
    }

    // Text of a simple value; null for values show leaves out.
    static string Fmt(object _v)
    {
        // Uses at most three decimals with a '.' point: 1.23456f prints "1.235" and 2f prints "2".
        if (_v is float || _v is double) return Convert.ToDouble(_v).ToString("0.###", CultureInfo.InvariantCulture);
        if (_v is Vector3) { Vector3 v = (Vector3)_v; return "(" + Fmt(v.x) + ", " + Fmt(v.y) + ", " + Fmt(v.z) + ")"; }
        if (_v is Vector2) { Vector2 v = (Vector2)_v; return "(" + Fmt(v.x) + ", " + Fmt(v.y) + ")"; }
        if (_v is Color) { Color c = (Color)_v; return "RGBA(" + Fmt(c.r) + ", " + Fmt(c.g) + ", " + Fmt(c.b) + ", " + Fmt(c.a) + ")"; }
        if (_v is Mesh) return Fmt(((Mesh)_v).vertices);
        // A Unity object prints its name, or "null" when it compares equal to null.
        if (_v is UnityEngine.Object) { UnityEngine.Object o = (UnityEngine.Object)_v; return o == null ? "null" : o.name; }
        if (_v is string || _v is bool || _v is Enum || (_v != null && _v.GetType().IsPrimitive)) return _v.ToString();
        // If any element cannot be formatted, the whole list is left out.
        if (_v is IList)
        {
            List<string> items = ((IList)_v).Cast<object>().Select(Fmt).ToList();
            return items.Contains(null) ? null : "[" + string.Join(", ", items) + "]";
        }
        // As a last resort, any object with a string "name" property prints that name, and
        // everything else returns null so it is hidden.
        PropertyInfo name = _v == null ? null : _v.GetType().GetProperty("name");
        return _v == null ? "null" : name != null && name.PropertyType == typeof(string) ? (string)name.GetValue(_v) : null;
    }

    static string UserDataJson()
    {
        UserDataManager u = UserDataManager.Instance;
        var d = new Dictionary<string, object>();
        d["GamePlayCount"] = u.GamePlayCount;
        d["MaxScore"] = u.MaxScore;
        d["TotalScore"] = u.TotalScore;
        d["GameJewel"] = u.GameJewel;
        d["SoundFlag"] = u.SoundFlag;
        d["UserID"] = u.UserID;
        d["CheckGooglePlayLogin"] = u.CheckGooglePlayLogin;
        // The index of the first equipped character, or -1 when none is equipped.
        d["EquippedCharacter"] = u.m_CharacterInfoList.Where(c => c.Equip).Select(c => c.Index).DefaultIfEmpty(-1).First();
        d["UnlockedCharacters"] = u.m_CharacterInfoList.Where(c => c.Unlocked).Select(c => c.Index).ToList();
        // Values are serialized by runtime type, so each mission becomes
        // {"Index":..,"Count":..,"Unlocked":..}.
        d["Missions"] = u.m_MissionUserInfoList.Select(m => new { m.Index, Count = m.CurCount, m.Unlocked }).ToList();
        return JsonSerializer.Serialize(d);
    }
}
