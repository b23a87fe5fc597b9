using UnityEngine;

/// <summary>
/// 打开一个网址
/// </summary>
public class BtnOpenURL : MonoBehaviour {

	public string url = string.Empty;

	void OnClick()
	{
		// Addresses of six characters or fewer are ignored, so an empty url does nothing.
		if(url.Length > 6)
		{
			if(url.Contains("http://") || url.Contains("https://"))
			{
				Application.OpenURL(url);
			}
			else
			{
				Application.OpenURL("http://" + url);
			}
		}
	}
}
