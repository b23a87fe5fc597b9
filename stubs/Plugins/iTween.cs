// Stand-in for the iTween tweening library's iTween, for running the game's scripts without Unity.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    Vector3[] path;
    float time;
    bool pingPong;
    float elapsed;

    public static Hashtable Hash(params object[] args) {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) table.Add(args[i], args[i + 1]);
        return table;
    }

    // Moves the object along args "path" (Vector3[]) in "time" seconds at an even pace; "looptype"
    // "pingPong" goes back and forth for ever. Keys are read in any case, as iTween does.
    public static void MoveTo(GameObject target, Hashtable args) {
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLower()] = e.Value;
        iTween tween = target.AddComponent<iTween>();
        tween.path = (Vector3[])a["path"];
        tween.time = System.Convert.ToSingle(a["time"]);
        tween.pingPong = a["looptype"] != null && a["looptype"].ToString().ToLower() == "pingpong";
    }

    void Update() {
        elapsed += Time.deltaTime;
        float t = elapsed / time;
        if (pingPong) {
            t = t % 2f;
            if (t > 1f) t = 2f - t;
        } else if (t >= 1f) {
            t = 1f;
            Destroy(this);
        }
        // Each leg of the path takes the same share of the time.
        float f = t * (path.Length - 1);
        int i = Mathf.Min((int)f, path.Length - 2);
        transform.position = Vector3.Lerp(path[i], path[i + 1], f - i);
    }
}
