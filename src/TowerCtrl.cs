/*
 * Scene-wide tower manager reached through the static self set in Awake. At start it builds tower
 * icons from the unlocked tower keys, or opens the tower selection panel when there are more keys
 * than the panel's maximum. While an icon is dragged, LateUpdate waits for the button release and
 * then either cancels over the UI or builds on the TowerBase hit by a ray, charging the icon's
 * cooldown on success. It also keeps the towersInScene list, plays named sound clips and moves the
 * selection highlight.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerCtrl : MonoBehaviour {

    public static TowerCtrl self = null;

    /// <summary>
    /// Filled by Tower.Init and emptied by Tower.Death, and read by ChangeAttackTargetToAllT.
    /// </summary>
    public List<Tower> towersInScene = new List<Tower>();

    public bool isSelectTower = true;

    public UITable table {
        get { return GUICtrl.self.tblTowerIcon; }
    }

    private delegate void TowerBaseSize(Vector3 size);

    private bool isPress;

    public TowerBase towerBasePrefab;//塔基

    public List<TowerIcon> towerIconPrefab;//塔的图标
    //当前选中的图标
    public TowerIcon current;

    public GameObject effectBuildTower;

    public ParticleSystem effectHealth;

    public ParticleSystem effectLifeTime;

    public UISprite selectSprPre;

    private UISprite mSelect;
    private TowerBaseSize changeTSizeDel;

    public AudioClip[] audios;

    public GameObject lackMPTowerSprPre;

    protected RaycastHit uiHit;

    protected GameCtrl gameCtrl;

    private List<string> ids = new List<string>();//存储所有的可拥有的塔

    #region Init

    private void Awake() {
        self = this;
    }
    //初始化
    private void Start()
    {
        gameCtrl = GameCtrl.self;
        InitTower();
    }

    #endregion

    #region Update 

    /// <summary>
    /// isPress is set on the first frame that current is non-null, and a release only counts from
    /// the next frame on. So a release in the same frame as the press is ignored.
    /// </summary>
    private void LateUpdate() {
        if (current != null) {
            gameCtrl.isDragIcon = true;
            if (Input.GetButtonUp("Fire1") && isPress) {
                isPress = false;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                /// UI层判断
                if (UICamera.Raycast(Input.mousePosition, ref uiHit)) {
                    if (UICamera.lastHit.collider != null) {
                        TowerIcon icon = UICamera.lastHit.collider.GetComponent<TowerIcon>();
                        if (icon != null) {
                            return;
                        }
                    }
                    current = null;
                    gameCtrl.isDragIcon = false;
                }
                /// 射线检测 图标到属性关系的合并
                else if (Physics.Raycast(ray, out hit, 100, LayerMaskCtrl.TBaseLM)) {
                    TowerBase tow = hit.collider.GetComponent<TowerBase>();
                    if (tow != null && tow.BuildTower(current.towerPrefab, GM.FindTowerStat(current.towerID)))
                        current.SetCooldown();
                    current = null;
                    gameCtrl.isDragIcon = false;
                } else {
                    current = null;
                    gameCtrl.isDragIcon = false;
                }
                // The highlight is created by SetSelectSpr when an icon is pressed, and here it is
                // only hidden.
                mSelect.enabled = false;
                
            }else {
                isPress = true;
            }
        }
    }

    #endregion

    #region 塔的初始化，创建icons，图标

    /// <summary>
    /// Blank keys are skipped. With 4 ids and a maxCount of 5, icons are created directly. With 7,
    /// the list is emptied and one selection entry is created per key, and AddTowerToList is the
    /// method that appends keys to it.
    /// </summary>
    private void InitTower() {
        //创建所有可拥有的塔
        foreach (string str in GM.unlockTowerStrKey) {
            if (!string.IsNullOrEmpty(str)) {
                ids.Add(str);
            }
        }
        //如果小于5个显示5个按钮
        if (ids.Count <= GUISelectTowerCtrl.maxCount) {
            CreateIconsByIDs();
            isSelectTower = false;
        } else {
            /// 不知道什么原因这里会先会调用一下 不进行IDS操作好像不会
            ids.Clear();
            GUICtrl.self.tweenSelectTower.Play(true);
            foreach (string str in GM.unlockTowerStrKey) {
                if (!string.IsNullOrEmpty(str)) {
                    GUISelectTowerCtrl.self.CreateSelect(str);
                }
            }
        }
    }

    private void CreateAllOfTheIcons() {
        //创建所以prefabs
        for (int i = 0; i < towerIconPrefab.Count; i++) {
            CreateIcon(towerIconPrefab[i]);
        }
    }

    /// <summary>
    /// 创建塔图标
    /// </summary>
    /// <param name="prefab"></param>
    public void CreateIcon(TowerIcon prefab) {
        // An icon whose towerPrefab is null is destroyed right after creation, but the table is
        // still told to reposition.
        TowerIcon icon = KMTools.AddChild<TowerIcon>(table.gameObject, prefab, true, false);
        icon.Init();
        if (icon.towerPrefab == null)
            Destroy(icon.gameObject);
        table.repositionNow = true;//更新
    }
    /// <summary>
    /// 根据所拥有塔的ID创建它们的icons
    /// </summary>
    public void CreateIconsByIDs() {
        // Icons follow the order of ids, and each id uses the first prefab with a matching
        // towerID. An id with no match creates nothing.
        for (int i = 0; i < ids.Count; i++) {
            for (int j = 0; j < towerIconPrefab.Count; j++) {
                if (towerIconPrefab[j].towerID == ids[i]) {
                    CreateIcon(towerIconPrefab[j]);
                    break;
                }
            }
        }
    }
    #endregion

    #region 便捷Ctrl管理

    public void SetSelectSpr(TowerIcon slot) {
        if (mSelect == null) {
            // The highlight is created once on the first selected slot and afterwards only
            // reparented, with its local position reset each time.
            mSelect = KMTools.AddChild<UISprite>(slot.gameObject, selectSprPre, true, true);
            mSelect.transform.localScale = new Vector3(105, 105, 1);
            mSelect.transform.localPosition = new Vector3(0, 0, .1f);
            mSelect.color = Color.yellow;
        } else {
            mSelect.transform.parent = slot.transform;
            mSelect.transform.localPosition = new Vector3(0, 0, .1f);
        }
    }

    public void SetSelectSprEnable(bool isEnable) {
        if (mSelect != null) {
            mSelect.enabled = isEnable;
        }
    }

    public void PlayAudio(string name) {
        // With no clip of that name, audio.clip becomes null and nothing plays.
        audio.clip = FindAudioByName(name);
        if (audio.clip != null)
            audio.Play();
    }
    private AudioClip FindAudioByName(string name) {
        // Linear search that returns the first clip with exactly that name.
        for (int i = 0; i < audios.Length; i++) {
            if (audios[i].name == name)
                return audios[i];
        }
        return null;
    }

    #endregion

    #region deletate

    public void AddDelegateTBSize(TowerBase tb) {
        changeTSizeDel += tb.ChangeColliderSize;
    }

    public void ChangeAttackTargetToAllT(LifeBody l) {
        for (int i = 0; i < towersInScene.Count; i++) {
            towersInScene[i].ChangeTarget(l);
        }
    }

    public void AddTowerToList(string key) {
        ids.Add(key);
    }

    #endregion

    //生成一个塔基上去
    public void AddTowerBase(Vector3 pos) {
        // The base keeps the prefab's height and rotation, so only x and z come from pos.
        Vector3 vec = pos;
        vec.y = towerBasePrefab.transform.position.y;
        TowerBase tb = KMTools.AddChild<TowerBase>(gameObject, towerBasePrefab, false, true);
        tb.transform.position = vec;
        tb.transform.localRotation = towerBasePrefab.transform.localRotation;
    }
}
