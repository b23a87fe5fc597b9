// Stand-in for NGUI's Localization (NGUI 2.x), for running the game's scripts without Unity.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour {
    static Localization mInst;

    string mLanguage;
    Dictionary<string, string> mDictionary = new Dictionary<string, string>();

    // Made on first use and kept across scenes.
    public static Localization instance {
        get {
            if (mInst == null) {
                GameObject go = new GameObject("_Localization");
                DontDestroyOnLoad(go);
                mInst = go.AddComponent<Localization>();
            }
            return mInst;
        }
    }

    // Starts in NGUI's default starting language.
    void Awake() {
        mInst = this;
        if (mLanguage == null) currentLanguage = "English";
    }

    // Loads Resources/<language>.txt ('key = value' lines) and tells the localized labels.
    public string currentLanguage {
        get { return mLanguage; }
        set {
            mLanguage = value;
            mDictionary.Clear();
            TextAsset asset = Resources.Load(value) as TextAsset;
            if (asset != null) {
                foreach (string line in asset.text.Split('\n')) {
                    int eq = line.IndexOf('=');
                    if (eq < 0 || line.StartsWith("//")) continue;
                    mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
                }
            }
            Engine.SendToAll("OnLocalize");
        }
    }

    public string Get(string key) {
        string val;
        return mDictionary.TryGetValue(key, out val) ? val : key;
    }
}
