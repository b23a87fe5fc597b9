using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: plays the pointer and the app's life on the engine stand-in, one command a line.
/// </summary>
public static class Host {
    public static void Start(string scene = "Menu") {
        Scenes.Register();
        Engine.LoadScene(scene);
        for (int i = 0; i < 5; i++) Engine.Step();
    }

    /// <summary>
    /// Runs one command and returns all that was printed while it ran (the host's lines and the game's).
    /// </summary>
    public static string Run(string commandLine) {
        TextWriter console = System.Console.Out;
        StringWriter printed = new StringWriter();
        System.Console.SetOut(printed);
        try {
            Command(commandLine.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
        } finally {
            System.Console.SetOut(console);
        }
        return printed.ToString();
    }

    static void Command(string[] a) {
        if (a.Length == 0) return;
        GameObject go;
        float f, x, z;
        int n = 1;
        switch (a[0] + " " + a.Length) {
            case "click 3":
                if (!int.TryParse(a[2], out n)) break;
                goto case "click 2";
            case "click 2":
                if ((go = Pointable(a[1], n)) == null) return;
                go.SendMessage("OnClick");
                Engine.Step();
                return;
            case "tap 3":
                if (!Number(a[1], out x) || !Number(a[2], out z)) break;
                Input.mousePosition = new Vector3(x, z, 0);
                Input.SetButton("Fire1", true);
                Engine.Step();
                Input.SetButton("Fire1", false);
                Engine.Step();
                return;
            case "send 3":
                if ((go = Find(a[1])) == null) return;
                go.SendMessage(a[2]);
                Engine.Step();
                return;
            case "drag 4":
                if (!Number(a[2], out x) || !Number(a[3], out z)) break;
                if ((go = Pointable(a[1])) == null) return;
                Drag(go, x, z);
                return;
            case "wait 2":
                if (!Number(a[1], out f)) break;
                Engine.Run(f);
                return;
            case "pause 1":
                Engine.SendToAll("OnApplicationPause", true);
                return;
            case "resume 1":
                Engine.SendToAll("OnApplicationPause", false);
                return;
            case "show 1":
                foreach (GameObject root in Engine.SceneObjects) {
                    if (root.transform.parent == null) Show(root.transform, 0);
                }
                return;
            case "show 2":
                if ((go = Find(a[1])) != null) Show(go.transform, 0);
                return;
        }
        System.Console.WriteLine("unknown command: " + string.Join(" ", a));
    }

    static bool Number(string s, out float f) {
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
    }

    /// <summary>
    /// The n-th active object with that name in show's order, or else the n-th clone of a prefab
    /// with that name.
    /// </summary>
    static GameObject Find(string name, int n = 1) {
        List<GameObject> found = Named(name);
        if (found.Count == 0) found = Named(name + "(Clone)");
        if (n >= 1 && n <= found.Count) return found[n - 1];
        System.Console.WriteLine("no active object named " + name + (n == 1 ? "" : " number " + n));
        return null;
    }

    static List<GameObject> Named(string name) {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Engine.SceneObjects) {
            if (root.transform.parent == null) Collect(root.transform, name, found);
        }
        return found;
    }

    static void Collect(Transform t, string name, List<GameObject> found) {
        if (!t.gameObject.activeSelf) return;
        if (t.name == name) found.Add(t.gameObject);
        foreach (Transform child in t) Collect(child, name, found);
    }

    /// <summary>
    /// An object the pointer can hit: NGUI's camera only finds enabled colliders.
    /// </summary>
    static GameObject Pointable(string name, int n = 1) {
        GameObject go = Find(name, n);
        if (go == null) return null;
        Collider c = go.GetComponent<Collider>();
        if (c != null && c.enabled) return go;
        System.Console.WriteLine(name + " takes no pointer now (no enabled collider)");
        return null;
    }

    /// <summary>
    /// Press on the widget, move the pointer in a few frames to the screen point over world (x, 0, z),
    /// release there: what NGUI and the Fire1 button give TowerIcon and TowerCtrl when a tower is built.
    /// Each move is also the mouse axes' value for its frame (Unity's default sensitivity, 0.1 a
    /// screen unit), as OrbitCam reads them.
    /// </summary>
    static void Drag(GameObject go, float x, float z) {
        Vector3 from = go.transform.position;
        Input.mousePosition = new Vector3(from.x, from.y, 0);
        Input.SetButton("Fire1", true);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        Engine.Step();
        const int moves = 5;
        for (int i = 1; i <= moves; i++) {
            Vector3 last = Input.mousePosition;
            Vector3 p = new Vector3(from.x + (x - from.x) * i / moves, from.y + (z - from.y) * i / moves, 0);
            Input.mousePosition = p;
            Input.SetAxis("Mouse X", (p.x - last.x) * 0.1f);
            Input.SetAxis("Mouse Y", (p.y - last.y) * 0.1f);
            go.SendMessage("OnDrag", new Vector2(p.x - last.x, p.y - last.y), SendMessageOptions.DontRequireReceiver);
            Engine.Step();
        }
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        Input.SetButton("Fire1", false);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        Engine.Step();
    }

    static string Point(Vector3 v) {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", v.x, v.y, v.z);
    }

    /// <summary>
    /// One line an active object, indented by depth, with what its widget shows, or where its camera
    /// stands and looks.
    /// </summary>
    static void Show(Transform t, int depth) {
        GameObject go = t.gameObject;
        if (!go.activeSelf) return;
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
        UILabel label = go.GetComponent<UILabel>();
        if (label != null) line.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"').Append(label.enabled ? "" : " (hidden)");
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null) line.Append(" [").Append(sprite.spriteName).Append(']').Append(sprite.enabled ? "" : " (hidden)");
        UIFilledSprite filled = go.GetComponent<UIFilledSprite>();
        if (filled != null) line.Append(" fill ").Append(filled.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        UISlider slider = go.GetComponent<UISlider>();
        if (slider != null) line.Append(" slider ").Append(slider.sliderValue.ToString("0.##", CultureInfo.InvariantCulture));
        if (go.GetComponent<Camera>() != null) line.Append(" camera at ").Append(Point(t.position)).Append(" turned ").Append(Point(t.eulerAngles));
        System.Console.WriteLine(line);
        foreach (Transform child in t) Show(child, depth + 1);
    }
}
