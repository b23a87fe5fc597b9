/*
 * Shows the character's combined stats and weapon model in the menu. Every tenth frame, LateUpdate
 * rebuilds the weapon model when the weapon slot holds different props. Once MenuCtrl reports
 * isInit, it also recalculates stat from the base character stat plus every equipped item and
 * writes the results to the labels.
 */
using UnityEngine;

public class MenuChar : MonoBehaviour 
{
	private StatChar 			stat;
	
	public UILabel 				labHP;
	public UILabel 				labMP;
	public UILabel 				labATK;
	public UILabel 				labDEF;
	public UILabel 				labHitRecover;
	public UILabel 				labForce;
	public UILabel 				labMoveSpeed;
	public UILabel 				labMPRecover;
	
	public EquipSlot 			slotWeapon;
	
	protected Props 			previousWeapon;
	
	private GameObject 			currentWeapon;
	public GameObject 			weaponPos;

    public GameObject[]         weaponsPre;
	
	public static MenuChar 		self;
	
	private StatChar statChar
	{
		get { return GM.getStatChar; }
	}
	private StatEquip statWeapon
	{
		get	{ return GM.GetEquipped(EquipType.Weapon); }	
	}	
	private StatEquip statArmor
	{
		get	{ return GM.GetEquipped(EquipType.Cloth); }	
	}	
	private StatEquip statHelmet
	{
		get	{ return GM.GetEquipped(EquipType.Necklace); }	
	}	
	private StatEquip statNecklace
	{
		get	{ return GM.GetEquipped(EquipType.Helmet); }	
	}	
	private StatEquip statBoot
	{
		get	{ return GM.GetEquipped(EquipType.Boot); }	
	}	
	private StatEquip statRing
	{
		get	{ return GM.GetEquipped(EquipType.Ring); }	
	}
	
	
	void Awake ()
	{
		self = this;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// The check Time.frameCount % 10 limits both updates to every tenth frame, for example
		// frames 10, 20 and 30.
		if (Time.frameCount % 10 == 0)
		{
			// Compares references. previousWeapon starts null, so the first check with a filled
			// slot builds the model.
			if (slotWeapon.props != previousWeapon)
			{
				previousWeapon = slotWeapon.props;
				UpdateEquipped();
			}

			if (MenuCtrl.self.isInit) DisplayCharInfo();
		}
	}
	
	void OnEnable () 
	{
		if (MenuCtrl.self != null && MenuCtrl.self.isInit)
			DisplayCharInfo();
	}
	public GameObject FindWeaponByName(string name)
	{
		for (int i = 0;i < weaponsPre.Length;i++)
		{
			if (weaponsPre[i].name == name)
			{
				return weaponsPre[i];
			}
		}
		return null;
	}
	
	public void UpdateEquipped ()
	{
		GameObject weaponPre = FindWeaponByName( GM.getStrKeyWeapon);
		
		// Removes the old model first so only one weapon sits under weaponPos.
		if (currentWeapon != null) 
			Destroy (currentWeapon);
		
		
		#region TempUpdateWeapon
		currentWeapon = KMTools.AddGameObj(weaponPos, weaponPre, true, false);
		#endregion
	}
	
	public void DisplayCharInfo ()
	{
		#region TempDisplayStat
		// stat is reassigned from statChar.Copy() on each call before equipment bonuses are added,
		// so totals are recomputed rather than piled onto the last display.
		stat = statChar.Copy();
		AddEquipStat();
		#endregion
		
		labATK.text = stat.ATK.ToString();
		labDEF.text = stat.DEF.ToString();
		labHP.text = stat.HP.ToString();
		labMP.text = stat.MP.ToString();
		labMoveSpeed.text = stat.moveSpeed.ToString();
		labForce.text = stat.force.ToString();
		labHitRecover.text = stat.hitRecover.ToString();
		// Shown as recovery per second rounded to one decimal; for example, MPRecover 3 over
		// MPCycleTime 2 gives "1.5/s".
		labMPRecover.text = KMTools.RoundToDecimal(stat.MPRecover / stat.MPCycleTime, 1) + "/s";
		
	}
	
	protected void AddEquipStat ()
	{
		// Looks up each of the six slots and skips any for which GM.GetEquipped returns null.
		StatEquip s;
		
		s = GM.GetEquipped(EquipType.Cloth);
		if (s != null) AddEquipStat(s);
		
		s = GM.GetEquipped(EquipType.Boot);
		if (s != null) AddEquipStat(s);
		
		s = GM.GetEquipped(EquipType.Necklace);
		if (s != null) AddEquipStat(s);
		
		s = GM.GetEquipped(EquipType.Helmet);
		if (s != null) AddEquipStat(s);
		
		s = GM.GetEquipped(EquipType.Ring);
		if (s != null) AddEquipStat(s);
		
		s = GM.GetEquipped(EquipType.Weapon);
		if (s != null) AddEquipStat(s);
	}
	
	/// <summary>
	/// Adds every displayed bonus except MPRecover, so equipment never changes the recovery line.
	/// </summary>
	protected void AddEquipStat (StatEquip s)
	{
		stat.HP += s.HP;
		stat.MP += s.MP;
		stat.ATK += s.ATK;
		stat.DEF += s.DEF;
		stat.moveSpeed += s.moveSpeed;
		stat.hitRecover += s.hitRecover;
		stat.force += s.force;
	}
}
