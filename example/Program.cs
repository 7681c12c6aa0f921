// The start: plays the player's part. It loads the Garage scene, then reads one command a line from
// standard input and prints what the game logs (see README.md for the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public const float Step = 0.02f;
    public static TextWriter Out = Console.Out;

    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>A fresh engine with the build's scenes; scene 0 is loaded and its first frame run.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Engine.OnLog = line => Out.WriteLine(line);
        Scenes.Register();
        Engine.LoadNow(0);
        Engine.Tick(Step);
    }

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                case "click": Pointer(words, true, true); break;
                case "press": Pointer(words, true, false); break;
                case "release": Pointer(words, false, true); break;
                case "wait": Wait(Number(words[1])); break;
                case "drag": Drag(Number(words[1]), Number(words[2])); break;
                case "tilt": Engine.SetTilt(Number(words[1])); break;
                case "pick": Find<Dropdown>(words[1], 1).value = (int)Number(words[2]); break;
                case "slide": Find<Slider>(words[1], 1).value = Number(words[2]); break;
                case "show": Show(); break;
                case "call": Call(words[1], words.Skip(2).Select(int.Parse).Cast<object>().ToArray()); break;
                default: Out.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Out.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// A public call a caller makes where no button reaches, e.g. `call LevelViewPresenter.ShowPanel`:
    /// the method on that class's static Instance (a presenter, or GameMgr), with whole-number arguments.
    /// </summary>
    static void Call(string target, object[] args)
    {
        var parts = target.Split('.');
        var type = typeof(GameMgr).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no " + parts[0]);
        const BindingFlags statics = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        var instance = type.GetProperty("Instance", statics)?.GetValue(null) ?? type.GetField("Instance", statics)?.GetValue(null);
        if (instance == null || instance is UnityEngine.Object o && !o) throw new ArgumentException("no " + parts[0] + " in this scene");
        var method = type.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length >= args.Length)
            ?? throw new ArgumentException("no " + target);
        var all = method.GetParameters().Select((p, i) => i < args.Length ? args[i] : p.DefaultValue).ToArray();
        Guard(() => method.Invoke(instance, all));
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Tick(Step);
    }

    /// <summary>Pointer down and/or up on a shown button, then a click if it is interactable.</summary>
    static void Pointer(string[] words, bool down, bool up)
    {
        var button = Find<Button>(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
        var triggers = button.gameObject.GetComponents<EventTrigger>();
        Guard(() =>
        {
            if (down) foreach (var t in triggers) t.OnPointerDown(new PointerEventData());
            if (up) foreach (var t in triggers) t.OnPointerUp(new PointerEventData());
            if (down && up && button.interactable) button.onClick.Invoke();
        });
    }

    static void Guard(Action action)
    {
        try { action(); }
        catch (Exception e) { Debug.LogError("Exception: " + e); }
    }

    static void Drag(float dx, float dy)
    {
        const int frames = 10;
        var start = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        for (int i = 0; i <= frames; i++)
        {
            Engine.SetMouse(true, start + new Vector3(dx, dy, 0) * ((float)i / frames));
            Engine.Tick(Step);
        }
        Engine.SetMouse(false, start + new Vector3(dx, dy, 0));
        Engine.Tick(Step);
    }

    /// <summary>The n-th shown component named "View/name" (a name under the root object View).</summary>
    public static T Find<T>(string path, int n) where T : Component
    {
        var parts = path.Split('/');
        if (parts.Length != 2) throw new ArgumentException("use View/name: " + path);
        var root = Engine.Objects.FirstOrDefault(o => o.transform.parent == null && o.name == parts[0])
            ?? throw new ArgumentException("no " + parts[0] + " in this scene");
        var all = root.GetComponentsInChildren<T>(true).Where(c => c.name == parts[1]).ToList();
        if (all.Count == 0) throw new ArgumentException("no " + path);
        var shown = all.Where(c => c.gameObject.activeInHierarchy).ToList();
        if (shown.Count < n) throw new ArgumentException(path + " is not shown");
        return shown[n - 1];
    }

    static bool OnScreen(Component c) => c.gameObject.activeInHierarchy && c.transform.position.y >= 0 && c.transform.position.y <= Screen.height;

    static string At(Transform t) => t.position + (t.parent ? " in " + t.parent.name : "");

    /// <summary>
    /// The scene, the time scale, every shown text as View/txtName: text, the shown buttons, images and
    /// controls of each view with a shown text, the cameras on, the sounds playing, the car and the traffic.
    /// </summary>
    public static void Show()
    {
        Out.WriteLine("scene " + Engine.ActiveSceneName + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        var objects = Engine.Objects.ToList();
        foreach (var root in objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
        {
            var texts = root.GetComponentsInChildren<Text>().Where(t => t.text != "" && OnScreen(t)).ToList();
            if (texts.Count == 0) continue;
            foreach (var t in texts) Out.WriteLine(root.name + "/" + t.name + ": " + t.text);
            var buttons = root.GetComponentsInChildren<Button>().Where(OnScreen)
                .Select(b => b.name + (b.interactable ? "" : " (off)"));
            Out.WriteLine(root.name + " buttons: " + string.Join(", ", buttons));
            var images = root.GetComponentsInChildren<Image>().Where(i => i.name.StartsWith("img") && OnScreen(i))
                .Select(i => i.name + " " + i.rectTransform.position + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
                    + (i.sprite ? " sprite " + i.sprite.name : ""));
            Out.WriteLine(root.name + " images: " + string.Join(", ", images));
            foreach (var d in root.GetComponentsInChildren<Dropdown>().Where(OnScreen)) Out.WriteLine(root.name + "/" + d.name + ": " + d.value);
            foreach (var s in root.GetComponentsInChildren<Slider>().Where(OnScreen))
                Out.WriteLine(root.name + "/" + s.name + ": " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
        }
        var cameras = objects.SelectMany(o => o.GetComponents<Camera>()).Where(c => c.enabled && c.gameObject.activeInHierarchy);
        Out.WriteLine("cameras on: " + string.Join(", ", cameras.Select(c => c.name + " " + At(c.transform) + " facing " + c.transform.eulerAngles)));
        var sounds = objects.SelectMany(o => o.GetComponents<AudioSource>()).Where(s => s.isPlaying);
        Out.WriteLine("sounds playing: " + string.Join(", ", sounds.Select(s => s.clip.name + (s.loop ? " (loop, volume " + s.volume.ToString("0.00", CultureInfo.InvariantCulture) + ")" : ""))));
        foreach (var car in objects.Where(o => o.tag == "Player" && o.activeInHierarchy).Select(o => o.GetComponent<LineCarControl>()))
        {
            var lights = new[] { car.flame, car.rearLight }.Where(l => l.activeSelf).Select(l => l.name);
            Out.WriteLine("car " + car.name + " at " + At(car.transform) + ", colour " + car.bodyMaterial.GetColor("_DiffuseColor")
                + ", lights on: " + string.Join(" ", lights) + ", camera container at " + At(car.cameraContnier));
        }
        var traffic = objects.Where(o => o.tag == "AI" && o.activeInHierarchy).Select(o => o.name + " " + o.transform.position);
        Out.WriteLine("traffic: " + string.Join(", ", traffic));
    }
}
