// The host of the engine's stand-in: loads the scene named by its argument (logo when none) and runs the
// input script read from standard input, one step a line:
//   N [held ...]         N frames holding buttons (pouse, z, x), axes (Horizontal=1) and contacts (a+b)
//   show                 the scene's active objects: name, position, and what each shows
//   send OBJECT METHOD [ARG]   SendMessage on that object, as a scene event would
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "logo");
        string line;
        while ((line = Console.ReadLine()) != null) Step(line);
    }

    public static void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "show")
        {
            Show();
        }
        else if (words[0] == "send" && words.Length > 2)
        {
            GameObject target = GameObject.Find(words[1]);
            if (target) target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
            else Console.WriteLine("no object named " + words[1]);
        }
        else if (int.TryParse(words[0], out int frames))
        {
            var buttons = new List<string>();
            var axes = new Dictionary<string, float>();
            var contacts = new List<(string, string)>();
            foreach (string held in words.Skip(1))
            {
                string[] axis = held.Split('='), pair = held.Split('+');
                if (axis.Length == 2) axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                else if (pair.Length == 2) contacts.Add((pair[0], pair[1]));
                else buttons.Add(held);
            }
            for (int i = 0; i < frames; i++) Engine.Frame(buttons, axes, contacts);
        }
        else
        {
            Console.WriteLine("unknown step: " + line);
        }
    }

    static void Show()
    {
        Console.WriteLine("[" + Application.loadedLevelName + "] timeScale " + Time.timeScale + ", frame rate " + Application.targetFrameRate);
        foreach (GameObject go in Engine.ActiveObjects)
        {
            var shown = new StringBuilder(go.name + " " + (Vector2)go.transform.position);
            if (go.transform.eulerAngles.z != 0) shown.Append(" rotation " + go.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture));
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Text text) shown.Append(" text \"" + text.text.Replace("\r\n", "/") + "\"");
                if (c is Graphic graphic) shown.Append(" colour " + graphic.color);
                if (c is SpriteRenderer sprite) shown.Append(" sprite " + (sprite.sprite ? sprite.sprite.name : "none") + " colour " + sprite.color);
                if (c is Rigidbody2D body) shown.Append(" velocity " + body.velocity);
            }
            Console.WriteLine(shown);
        }
    }
}
