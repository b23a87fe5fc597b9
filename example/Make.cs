using UnityEngine;

/// <summary>
/// Small makers for what a scene file holds: objects, widgets, buttons, placeholder clips.
/// </summary>
public static class Make {
    public static GameObject Obj(GameObject parent, string name, float x = 0, float y = 0, float z = 0) {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.parent = parent.transform;
            go.layer = parent.layer;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// A child object carrying one component.
    /// </summary>
    public static T Add<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component {
        return Obj(parent, name, x, y).AddComponent<T>();
    }

    /// <summary>
    /// A child object that starts hidden.
    /// </summary>
    public static GameObject Hidden(GameObject parent, string name, float x = 0, float y = 0) {
        GameObject go = Obj(parent, name, x, y);
        go.SetActive(false);
        return go;
    }

    public static UILabel Label(GameObject parent, string name, string text = "", float x = 0, float y = 0) {
        UILabel l = Add<UILabel>(parent, name, x, y);
        l.text = text;
        l.transform.localScale = new Vector3(20, 20, 1);
        return l;
    }

    public static UISprite Sprite(GameObject parent, string name, string spriteName, float x = 0, float y = 0) {
        UISprite s = Add<UISprite>(parent, name, x, y);
        s.spriteName = spriteName;
        s.transform.localScale = new Vector3(40, 40, 1);
        return s;
    }

    public static UISlider Slider(GameObject parent, string name, float x = 0, float y = 0) {
        return Add<UISlider>(parent, name, x, y);
    }

    /// <summary>
    /// A button: the collider NGUI's camera hits, a background sprite, and the script given the
    /// clicks (a plain object for buttons whose message is wired to another object).
    /// </summary>
    public static GameObject Button(GameObject parent, string name, float x = 0, float y = 0) {
        GameObject go = Obj(parent, name, x, y);
        go.AddComponent<BoxCollider>().size = new Vector3(80, 40, 1);
        Sprite(go, "Background", "btn_box");
        return go;
    }

    public static T Button<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component {
        return Button(parent, name, x, y).AddComponent<T>();
    }

    /// <summary>
    /// A button's background sprite (found by name: the scene is not awake while it is built).
    /// </summary>
    public static UISprite Bg(Component button) {
        return button.transform.Find("Background").GetComponent<UISprite>();
    }

    /// <summary>
    /// A close button for a popup: shows panel again and hides the popup.
    /// </summary>
    public static void Close(GameObject popup, GameObject panel) {
        BtnGoToPanel b = Button<BtnGoToPanel>(popup, "BtnClose", 120, 80);
        b.toPanel = panel;
        b.hideLowPanel.Add(popup);
    }

    /// <summary>
    /// A silent placeholder sound (missing art).
    /// </summary>
    public static AudioClip Sound(string name) {
        AudioClip c = new AudioClip();
        c.name = name;
        c.length = 1f;
        return c;
    }

    /// <summary>
    /// An Animation with blank placeholder clips of these names, one second long.
    /// </summary>
    public static Animation Clips(GameObject go, params string[] names) {
        Animation anim = go.AddComponent<Animation>();
        foreach (string n in names) {
            AnimationClip clip = new AnimationClip();
            clip.name = n;
            clip.length = 1f;
            anim.AddClip(clip, n);
        }
        return anim;
    }

    /// <summary>
    /// Takes go out of the scene as a prefab.
    /// </summary>
    public static T Prefab<T>(T c) where T : Component {
        Engine.Prefab(c.gameObject);
        return c;
    }

    public static GameObject Prefab(GameObject go) {
        return Engine.Prefab(go);
    }
}
