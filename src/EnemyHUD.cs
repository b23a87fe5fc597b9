/*
 * Per-enemy HUD that builds a follow widget with an HP bar and optional damage text. The bar shows
 * for two seconds after DisplayHP(true), and the HUD shows damage numbers.
 */
using UnityEngine;

public class EnemyHUD : CharacterHUD {

	float timeParam;

	public override void InitHUD ()
	{
		// The component removes itself only when both the HUD root and hudCtrl are missing.
		if (HUDRoot.go == null && hudCtrl == null)
		{
			print("hud not find");
			Destroy(this);
			return;
		}
		if (GetComponent<LifeBody>() != null)
		{
			mChar = GetComponent<LifeBody> ();
		}
		if (HUDPos != null)
		{
			followChar = hudCtrl.AddFollow();
			followChar.Init(HUDPos);
			followChar.gameObject.name = "hud_" + gameObject.name;
			grid = followChar.grid;
			HPBar = hudCtrl.AddHPBar(grid.gameObject).GetComponent<UISlider>();
			
			if (isAddHUD)
			{
				mText = hudCtrl.AddTxtHUD(grid.gameObject).mText;
			}
		}
		else
		{
			Debug.LogError("hudpos is null",gameObject);
		}
		isInit = true;
	}

	/// <summary>
	/// Ignored before InitHUD. Each call with true restarts the two-second display window.
	/// </summary>
	public override void DisplayHP(bool isDisplay = true)
	{
		if (isInit)
		{
			isDisplayHP = isDisplay;
			if (isDisplayHP)
			{
				timeParam = Time.time;
			}
		}
	}

	/// <summary>
	/// Hides the bar when display is off. Otherwise it sets the bar to HPPercent and turns display
	/// off once two seconds have passed since timeParam.
	/// </summary>
	protected override void ChangeHP ()
	{
		if (!isDisplayHP)
		{
			if (HPBar.gameObject.activeSelf)
			{
				KMTools.SetActive(HPBar.gameObject, false);
			}
			return;
		}
		if (!HPBar.gameObject.activeSelf)
		{
			KMTools.SetActive(HPBar.gameObject, true);
		}
		
		HPBar.sliderValue = mChar.baseStat.HPPercent;
		
		if (Time.time > timeParam + 2)
		{
			isDisplayHP = false;
		}
	}

	public override void ShowUnderAttackHUD (float atk)
	{	
		if (mText == null)
			return;

		// The value is negated, so positive damage shows as a negative number in the parsed
		// colour, while zero or negative input shows in green.
		atk = -atk;		

		if (atk < 0)
		{
			mText.Add(atk, NGUITools.ParseColor("FFD39B", 0), 0);		
		}
		else
		{			
			mText.Add(atk, Color.green, 0);	
		}
	}
}
