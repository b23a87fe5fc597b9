using UnityEngine;

/// <summary>
/// 通过平台打开url
/// </summary>
public class BtnOpenURLNew : MonoBehaviour {
		
	public string url_IOS = string.Empty;
	public string url_Android = string.Empty;
	
	void OnClick()
	{	
		// The length and scheme rules match BtnOpenURL.
		string url = GlobalManager.isiOS ? url_IOS : url_Android;
		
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
