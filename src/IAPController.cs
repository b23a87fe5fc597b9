using UnityEngine;

public class IAPController : MonoBehaviour 
{
	private const string IAP_PREV = "com.prilabex.DungeonCrisis.";

	//for CMCC MM
	private const string SKU_FEWGEMS 			= "30000819349601";
	private const string SKU_SOMEGEMS 			= "30000819349602";
	private const string SKU_LotsOfGems 		= "30000819349603";
	private const string SKU_FewSkillPoints 	= "30000819349604";
	private const string SKU_SomeSkillPoints 	= "30000819349605";
	private const string SKU_LotsOfSkillPoints 	= "30000819349606";

	
	private const int fewCoppersNeedGolds = 10;
	private const int fewCoppers 		  = 2000;
	private const int someCoppersNeedGolds= 50;
	private const int someCoppers 		  = 12000;
	
	private GameObject iapPanelMain;
	private GameObject iapPanelDialog;
	private GameObject[] iapDialogContents;
	
	private string curIAPName;
	private string curIAPString;
	
	private static IAPController mInstance;
	
	public static IAPController instance
	{
		get
		{
			if (mInstance == null)
				mInstance = FindObjectOfType(typeof(IAPController)) as IAPController;
			return mInstance;
		}
	}
	
	void Awake()
	{
		if (mInstance == null) mInstance = this;
		Init();
	}
	
	public void Init()
	{
		iapPanelMain 			= MenuCtrl.self.iapPanelMain;
		iapPanelDialog 			= MenuCtrl.self.iapPanelDialog;
		iapDialogContents 		= MenuCtrl.self.iapDialogContents;
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	//some descriptions of those items with the designated numbers.
	private int fewGolds 	 	= 55;
	private int someGolds  	 	= 115;
	private int moreGolds 	 	= 250;
	private int lotOfGolds 	 	= 900;
	
	private int fewSkillPoints	= 5000;
	private int someSkillPoints = 11000;
	private int moreSkillPoints = 25000;
	private int lotOfSkillPoints= 90000;

	
	
	public bool CheckProductData(string productIdentifier)
	{
		bool flag = false;

		#if UNITY_ANDROID

		flag = true;

		#endif

		return flag;
	}

	public void DoBuyIAPItems(IAPItemEnum iap_item)
	{
		curIAPName   = iap_item.ToString();
		curIAPString = IAP_PREV + curIAPName;
		Debug.Log("Buying product: " + curIAPString);

		if (CheckProductData(curIAPString))
		{
		}
		else
		{
			PurchaseFailed();
		}

	}

	/// <summary>
	/// 处理Android的支付
	/// </summary>
	/// <param name="iap_item">Iap item.</param>
	public void DoBuyIAPItemsByAndroid(IAPChinaMobilMMItem iap_item)
	{
		curIAPName   = iap_item.ToString();
		curIAPString = IAP_PREV + curIAPName;
		Debug.Log("item sku : " + SkuByIAPItem(iap_item));
		ChinamobileIAP.Instance().Purchase(SkuByIAPItem(iap_item));
	}
	/// <summary>
	/// 转换sku号
	/// </summary>
	/// <returns>The by IAP item.</returns>
	/// <param name="iap_item">Iap item.</param>
	private string SkuByIAPItem(IAPChinaMobilMMItem iap_item)
	{
	    string sku = string.Empty;
		switch (iap_item)
		{        
		case IAPChinaMobilMMItem.FewGems:
		    sku = SKU_FEWGEMS;
			break;
		case IAPChinaMobilMMItem.SomeGems:
			sku = SKU_SOMEGEMS;  
			break;
		case IAPChinaMobilMMItem.LotsOfGems:
		    sku = SKU_LotsOfGems; 
			break;
		case IAPChinaMobilMMItem.FewSkillPoints:
		    sku = SKU_FewSkillPoints; 
			break;
		case IAPChinaMobilMMItem.SomeSkillPoints:
		    sku = SKU_SomeSkillPoints; 
			break;
		case IAPChinaMobilMMItem.LotsOfSkillPoints:
		    sku = SKU_LotsOfSkillPoints; 
			break;
		}

	    return sku;
	}
	
	public void ShowConvertGoldsToFewCoppersWin()
	{
		KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipExchangeSomeCoppers"), Localization.instance.Get("OK"), Localization.instance.Get("cancel"), DoConvertGoldsToFewCoppers);
	}
	public void DoConvertGoldsToFewCoppers(bool isSure)
	{
		if (!isSure) return;
		if(GM.IsHasGold(fewCoppersNeedGolds))
		{
			GM.AddCopper(fewCoppers);
			GM.PayCash(0, fewCoppersNeedGolds);
			GM.SavePlayerData();
		}
		else
		{
			KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipLackGold"), Localization.instance.Get("OK"), null);
		}
		
	}
	public void ShowConvertGoldsToSomeCoppersWin()
	{
		KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipExchangeMoreCoppers"), Localization.instance.Get("OK"), Localization.instance.Get("cancel"), DoConvertGoldsToSomeCoppers);
	}
	public void DoConvertGoldsToSomeCoppers(bool isSure)
	{
		if (!isSure) return;
		if(GM.IsHasGold(someCoppersNeedGolds))
		{
			GM.AddCopper(someCoppers);
			GM.PayCash(0, someCoppersNeedGolds);
			GM.SavePlayerData();
		}
		else
		{
			KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipLackGold"), Localization.instance.Get("OK"), null);
		}
	}
	
	public void ShowRemoveADWin()
	{
		KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipRemoveAD"), Localization.instance.Get("OK"), Localization.instance.Get("cancel"), DoRemoveAD);
	}
	public void DoRemoveAD(bool isSure)
	{
		if (!isSure) return;
		if (PlayerPrefs.GetInt("isRemoveAd", 0) == 1) return;
		if(GM.IsHasGold(100))
		{
            KMADManager.RemoveAD();
			GM.PayCash(0, 100);
			GM.SavePlayerData();
		}
		else
		{
			KMUITools.Instance.ShowMessageBox(string.Empty, Localization.instance.Get("tipLackGold"), Localization.instance.Get("OK"), null);
		}
	}
	
	
	public void PurchaseSucceed(string productIdentifier)
	{
        switch (productIdentifier)
        {
            case IAP_PREV + "FewGems":
                GM.IncomeCash(0, fewGolds);
                break;
            case IAP_PREV + "SomeGems":
                GM.IncomeCash(0, someGolds);
                break;
            case IAP_PREV + "MoreGems":
                GM.IncomeCash(0, moreGolds);
                break;
            case IAP_PREV + "LotsOfGems":
                GM.IncomeCash(0, lotOfGolds);
                break;
            case IAP_PREV + "FewSkillPoints":
                GM.ObtainEXP(fewSkillPoints);
                break;
            case IAP_PREV + "SomeSkillPoints":
                GM.ObtainEXP(someSkillPoints);
                break;
            case IAP_PREV + "MoreSkillPoints":
                GM.ObtainEXP(moreSkillPoints);
                break;
            case IAP_PREV + "LotsOfSkillPoints":
                GM.ObtainEXP(lotOfSkillPoints);
                break;
        }
		GM.SavePlayerData();
		ShowIAPDialog(1);


	}

	/// <summary>
	/// 处理CMCC支付成功
	/// </summary>
	/// <param name="sku">Sku.</param>
	public void PurchaseSucceedForCNMM(string sku)
	{
        Debug.Log("IAP   Succeed::::::::::::::::;;      " + sku);
		switch (sku)
		{
		case SKU_FEWGEMS:
			GM.IncomeCash(0, 20);
			break;
		case SKU_SOMEGEMS:
			GM.IncomeCash(0, 50);
			break;
		case SKU_LotsOfGems:
			GM.IncomeCash(0, 200);
			break;
		case SKU_FewSkillPoints:
			GM.ObtainEXP(5000);
			break;
		case SKU_SomeSkillPoints:
			GM.ObtainEXP(11000);
			break;
		case SKU_LotsOfSkillPoints:
			GM.ObtainEXP(30000);
			break;		

		}
		
		GM.SavePlayerData();
		ShowIAPDialog(1);
	}
	public void PurchaseFailed()
	{
		ShowIAPDialog(2);
	}
	public void PurchaseCancled()
	{
		BringOutPanel(iapPanelDialog);
	}

	
	public void ShowIAPMainPanel()
	{
		Debug.Log("show main panel...");
		BringInPanel(iapPanelMain);
	}
	public void ShowIAPDialog(int contentID = 0)
	{
		BringInPanel(iapPanelDialog);
		foreach (GameObject go in iapDialogContents)
		{
			KMTools.SetActive(go, false);
		}
		KMTools.SetActive(iapDialogContents[contentID], true);
	}
	
	
	private void BringInPanel(GameObject pnl)
	{
		KMTools.SetActive(pnl, true);
		pnl.transform.localPosition = new Vector3(0, 0, pnl.transform.position.z);
	}
	
	private void BringOutPanel(GameObject pnl)
	{
		KMTools.SetActive(pnl, false);
	}
	
	private void purchaseFailed(string error)
	{
		Debug.Log("purchase failed with error: " + error);
		PurchaseFailed();
	}
	
	private void purchaseCancelled (string error)
	{
		Debug.Log("purchase cancelled with error: " + error);
		PurchaseCancled();
	}


}
