using UnityEngine;

/// <summary>
/// 链接到一个 URL
/// </summary>
[ExecuteInEditMode]
public class UrlLabel : MonoBehaviour {

	public string url = string.Empty;
	
	void Start () {
		
		UILabel label = this.GetComponent<UILabel>();
		if (label == null)
		{
			label = gameObject.AddComponent<UILabel>();
		}
		
		if (this.collider == null)
		{
			NGUITools.AddWidgetCollider(this.gameObject);
		}
		// With ExecuteInEditMode this also runs in the editor and rewrites the label text there.
		if(!label.text.Contains("http://"))
		{
			label.text = "http://" + label.text;
		}
		
		// Taken after the scheme is added, so the address opened is the one the label shows.
		if (string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(label.text))
		{
			url = label.text;
		}
		
	}
	void OnClick()
	{
		Application.OpenURL(url);
	}
}
