// The start: a short host example for the scripts in src/. It loads the scene on the engine's
// stand-in (blank placeholders, no art), then reads commands, one a line: "type TEXT" (keys typed in
// one frame, \b a backspace), "return", "tap NAME", "wait SECONDS"; after each it prints every object
// on the scene with its position and text. It ends at the end of input or on Application.Quit.
using System.Globalization;
using UnityEngine;

Host.Load();
Host.Show();
string line;
while ((line = Console.ReadLine()) != null && Host.Do(line))
{
    Host.Show();
}

public static class Host
{
    const float Frame = 0.125f;

    public static void Load()
    {
        GameObject.scene.Clear();
        List<GameObject> prefabs = new List<GameObject>
        {
            Make("LabelPrefab", false, typeof(GUIText)),
            Make("ResultPrefab", false, typeof(RoundStartButton)),
            Make("SlotPrefab", false, typeof(SelectionButton), typeof(AudioSource)),
            Make("ScoreTextPrefab", false, typeof(TextMesh)),
            Make("TextPrefab", false, typeof(TextMesh)),
            Make("HofPrefab", false, typeof(ScoreSubmitButton)),
        };
        foreach (string plain in new[] { "SlidePrefab", "SidePrefab", "BonusPrefab", "FramePrefab", "CrownPrefab", "RowPrefab", "RightPrefab" })
        {
            prefabs.Add(Make(plain, false));
        }
        Make("Main Camera", true, typeof(Main));
        Make("0", true, typeof(NameInput));
        Make("-1", true, typeof(GUIText)).guiText.text = "Neved:";
        Make("-2", true, typeof(GUIText)).transform.position = new Vector3(0.5f, 0.5f, 0);
        foreach (int n in new[] { 1, 2, 3, 4, 5, 8 })
        {
            Make(n.ToString(), true, typeof(GUIText)).transform.position = new Vector3(0.5f, 1 - n / 10f, 0);
        }
        Make("6", true, typeof(GameStartButton));
        Make("7", true, typeof(QuitButton));
        Make("bg2", true).transform.position = new Vector3(0, 20, 1);
        // Every ...Prefab field of every script gets the prefab of that name.
        foreach (Component c in GameObject.scene.Concat(prefabs).SelectMany(g => g.comps).ToArray())
        {
            foreach (var field in c.GetType().GetFields().Where(f => f.Name.EndsWith("Prefab")))
            {
                GameObject prefab = prefabs.Find(p => p.name == field.Name);
                field.SetValue(c, field.FieldType == typeof(GameObject) ? prefab : prefab.comps.Find(field.FieldType.IsInstanceOfType));
            }
        }
        MonoBehaviour.Step(Frame);
    }

    // A prefab is kept off the scene, so it is neither woken nor stepped nor printed.
    static GameObject Make(string name, bool onScene, params Type[] parts)
    {
        GameObject g = new GameObject(name);
        if (!onScene) { GameObject.scene.Remove(g); }
        foreach (Type part in parts) { g.AddComponent(part); }
        return g;
    }

    // Runs one command; false once the game has quit.
    public static bool Do(string command)
    {
        string[] words = command.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "type": Input.inputString = arg.Replace("\\b", "\b"); break;
            case "return": Input.keys.Add(KeyCode.Return); break;
            case "tap": GameObject.Find(arg)?.SendMessage("OnMouseDown"); break;
            case "wait":
                for (float s = Frame; s < float.Parse(arg, CultureInfo.InvariantCulture); s += Frame) { MonoBehaviour.Step(Frame); }
                break;
        }
        MonoBehaviour.Step(Frame);
        return !Application.isQuit;
    }

    public static string Text(GameObject g)
    {
        return g.guiText != null ? g.guiText.text : g.GetComponent<TextMesh>()?.text;
    }

    public static void Show()
    {
        foreach (GameObject g in GameObject.scene)
        {
            Vector3 p = g.transform.position;
            string text = Text(g);
            Console.WriteLine(FormattableString.Invariant($"{g.name} ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})") + (text == null ? string.Empty : " \"" + text.Replace('\n', ' ') + "\""));
        }
        Console.WriteLine("--");
    }
}
