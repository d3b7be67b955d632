using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: click, key, drag, scroll, wait and look. Each acts, then runs the game: a
/// click or a key one frame, and one more where that frame loaded a scene.
/// </summary>
public static class Commands
{
    /// <summary>Starts at Main Menu and runs its first frame.</summary>
    public static void Start(int? seed)
    {
        Engine.Reset();
        if (seed != null) UnityEngine.Random.InitState(seed.Value);
        Scenes.Register();
        Engine.Load("Main Menu");
        Engine.Frame();
    }

    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "click": return Click(argument) ? "" : "no active button " + argument;
                case "key": Key(Enum.Parse<KeyCode>(argument)); return "";
                case "drag":
                    string[] d = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Drag(Number(d[0]), Number(d[1]));
                    return "";
                case "scroll": return Scroll(Number(argument)) ? "" : "no scroll view here";
                case "wait": Engine.Run(Number(argument)); return "";
                case "look": return Look();
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return "bad command: " + line;
        }
        return "unknown command: " + words[0] + " (click, key, drag, scroll, wait, look)";
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Frames()
    {
        Camera camera = Camera.main;
        Engine.Frame();
        if (Camera.main != camera) Engine.Frame();
    }

    /// <summary>Clicks the active button of that name.</summary>
    public static bool Click(string name)
    {
        Button button = Engine.Objects.Where(go => go.name == name && go.activeInHierarchy)
            .Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) return false;
        button.Click();
        Frames();
        return true;
    }

    public static void Key(KeyCode key)
    {
        Input.PressKey(key);
        Frames();
    }

    /// <summary>The left button goes down at the screen's centre, moves by dx, dy pixels over half a
    /// second, and is let go.</summary>
    public static void Drag(float dx, float dy)
    {
        var start = new Vector3(Screen.width / 2f, Screen.height / 2f);
        Input.mousePosition = start;
        Input.SetMouseButton(true);
        Engine.Frame();
        for (int i = 1; i <= 30; i++)
        {
            Input.mousePosition = start + new Vector3(dx, dy) * (i / 30f);
            Engine.Frame();
        }
        Input.SetMouseButton(false);
        Engine.Frame();
    }

    public static bool Scroll(float y)
    {
        ScrollRect scroll = Engine.Objects.Where(go => go.activeInHierarchy)
            .Select(go => go.GetComponent<ScrollRect>()).FirstOrDefault(s => s != null);
        if (scroll == null) return false;
        scroll.normalizedPosition = new Vector2(0, y);
        Engine.Frame();
        return true;
    }

    /// <summary>The win popup's stars and the shield, listed while they are active.</summary>
    static readonly string[] Shown = { "star1", "star2", "star3", "Shield" };

    /// <summary>The scene's name, its active Texts, Images with their sprite's name (led by their parent's
    /// name) or with a fill below full, Buttons, the shown objects, the level that the map's marker sits on,
    /// and tagged objects, counted where several share a name, with their positions where they are six at
    /// most.</summary>
    public static string Look()
    {
        var text = new StringBuilder("scene " + Engine.SceneName + "\n");
        var tagged = new List<GameObject>();
        foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy))
        {
            if (go.GetComponent<Text>() is Text label) text.Append("text " + go.name + ": " + label.text + "\n");
            if (go.GetComponent<Image>() is Image image)
            {
                if (image.sprite != null && image.sprite.name != "")
                    text.Append("image " + (go.transform.parent is Transform parent ? parent.name + "/" : "") + go.name + ": " + image.sprite.name + "\n");
                if (image.fillAmount < 1) text.Append("image " + go.name + ": " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
            }
            if (go.GetComponent<Button>() is Button button) text.Append("button " + go.name + (button.enabled ? "" : " (disabled)") + "\n");
            if (go.tag != "Untagged") tagged.Add(go);
            if (Shown.Contains(go.name)) text.Append("shown " + go.name + "\n");
            if (go.name == "planelv" && go.transform.parent != null) text.Append("planelv on level " + go.transform.parent.name + "\n");
        }
        foreach (IGrouping<string, GameObject> group in tagged.GroupBy(go => go.name))
        {
            text.Append($"{group.Key} [{group.First().tag}]" + (group.Count() > 1 ? " x" + group.Count() : ""));
            text.Append(group.Count() > 6 ? "\n" : " at " + string.Join(" ", group.Select(go => Position(go.transform.position))) + "\n");
        }
        return text.ToString();
    }

    static string Position(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", p.x, p.y);
}
