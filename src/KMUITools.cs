using UnityEngine;

/// <summary>
/// Shows the scene's message box. Its OK button sends BtnOK here and its cancel button BtnCancel;
/// the callback gets true for OK and false for cancel.
/// </summary>
public class KMUITools : MonoBehaviour {
    public GameObject messageBox;
    public UILabel labTitle;
    public UILabel labMessage;
    public UILabel labOK;
    public UILabel labCancel;
    public GameObject btnCancel;

    private static KMUITools instance;
    private System.Action<bool> callback;

    public static KMUITools Instance { get { return instance; } }

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// A null cancel text shows the box with the OK button only.
    /// </summary>
    public void ShowMessageBox(string title, string message, string ok, string cancel, System.Action<bool> callback = null) {
        labTitle.text = title;
        labMessage.text = message;
        labOK.text = ok;
        KMTools.SetActive(btnCancel, cancel != null);
        if (cancel != null) labCancel.text = cancel;
        this.callback = callback;
        KMTools.SetActive(messageBox, true);
        // The box is re-fitted to the new message, as UIMessage.ChangeMessage does.
        UIScaleToWidget scaler = messageBox.GetComponentInChildren<UIScaleToWidget>();
        if (scaler != null) scaler.Init();
    }

    void BtnOK() {
        Close(true);
    }

    void BtnCancel() {
        Close(false);
    }

    // The box closes before the callback runs, so the callback may open it again.
    void Close(bool isSure) {
        KMTools.SetActive(messageBox, false);
        System.Action<bool> cb = callback;
        callback = null;
        if (cb != null) cb(isSure);
    }
}
