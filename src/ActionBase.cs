using UnityEngine;

/// <summary>
/// The plot at a level's start, played until the save slot has read it. Each line puts the
/// speaker's name and head on UIMessage and types its text in DisplayDialog; each continue shows
/// the next line, and after the last the dialogue closes and the slot's isRead key is set.
/// </summary>
public class ActionBase : MonoBehaviour {
    public GameObject plotRoot;
    public UIMessage message;
    public DisplayDialog dialog;

    // Speaker name, head sprite and localization key of each line.
    private static readonly string[] names = { "Elder", "Hero", "Elder", "Hero" };
    private static readonly string[] heads = { "head_elder", "head_hero", "head_elder", "head_hero" };
    private static readonly string[] keys = { "PlotLine1", "PlotLine2", "PlotLine3", "PlotLine4" };

    private static ActionBase instance;
    private int line;

    public static ActionBase Instance { get { return instance; } }

    void Awake() {
        instance = this;
    }

    void Start() {
        KMTools.SetActive(plotRoot, !GM.isReadPlot);
        if (!GM.isReadPlot) {
            line = 0;
            ShowLine();
        }
    }

    /// <summary>
    /// The continue button acts as a click on the dialogue: a line still typing is shown whole
    /// first.
    /// </summary>
    public void BtnContinueByClick() {
        dialog.SendMessage("OnClick");
    }

    public void BtnContinueByDialog() {
        line++;
        if (line < keys.Length) {
            ShowLine();
        } else {
            KMTools.SetActive(plotRoot, false);
            PlayerPrefs.SetInt(GM.PlayerName() + "isRead", 1);
        }
    }

    void ShowLine() {
        message.ChangeHead(heads[line]);
        message.ChangeName(names[line]);
        message.ChangeMessage(keys[line]);
        dialog.DisplayText(Localization.instance.Get(keys[line]));
    }
}
