using UnityEngine;

public class IAPItemButton : MonoBehaviour 
{
	public IAPItemEnum iapItem;
    public IAPChinaMobilMMItem iapItemForAndroid;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick ()
	{
		// iOS平台,针对在线打包的适配
		#if UNITY_IOS
		IAPController.instance.DoBuyIAPItems(iapItem);
		#endif

        #if UNITY_ANDROID
        IAPController.instance.DoBuyIAPItemsByAndroid(iapItemForAndroid);
		#endif


	}	
}
