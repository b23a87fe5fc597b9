/*
 * A draggable tower button. Init, called by TowerCtrl when the icon is created, looks up the
 * player and the tower's stats. Each frame, Update runs down the cooldown fill and enables the
 * collider only when the player has enough MP and no cooldown is running, and shows a lack-of-MP
 * sprite otherwise. Pressing makes the icon TowerCtrl.current and spawns an inert preview tower,
 * which OnDrag moves over the ground or snaps onto free bases. Releasing destroys the preview, and
 * TowerCtrl calls SetCooldown after a successful build.
 */
using UnityEngine;

public class TowerIcon : DragObject {

    public StrKeyForTower key;

    /// <summary>
    /// The key's name, which CreateIconsByIDs compares with unlocked keys and which is also used to
    /// look up the tower's stats.
    /// </summary>
    public string towerID {
        get { return key.ToString(); }
    }

    public Tower towerPrefab;

    protected Tower mouseT;

    protected GameCtrl gameCtrl;

    protected UIFilledSprite sprFill;

    protected bool isCooldown;

    protected Char player;

    protected StatTower stat;

    protected float timeParam;

    protected bool isInit;

    protected GameObject lackMPSpr;

    protected RaycastHit hit;

    /// <summary>
    /// True when MP meets or exceeds the cost, for example 30 MP against needMP 30.
    /// </summary>
    protected bool isMP {
        get { return player.stat.MP - stat.needMP >= 0; }
    }
    ///在TowerCtrl中初始化调用
    public void Init() {

        gameCtrl = GameCtrl.self;

        player = gameCtrl.character;

        sprFill = GetComponentInChildren<UIFilledSprite>();

        stat = GM.FindTowerStat(towerID);

        isInit = true;
        sprFill.fillAmount = 0;
    }

    private void Update() {

        if (!isInit)
            return;

        // The fill starts at 1 and falls linearly, so with coldTime 10 it reads 0.6 after 4 s. The
        // cooldown ends once fillAmount reads 0.
        if (isCooldown) {
            timeParam += Time.deltaTime;
            sprFill.fillAmount = 1 - timeParam / stat.coldTime;
            if (sprFill.fillAmount == 0) {
                isCooldown = false;
                timeParam = 0;
            }
        }
        // During cooldown the collider stays as SetCooldown left it, disabled. Lack of MP disables
        // it in either case.
        if (isMP) {
            if (!isCooldown) {
                collider.enabled = true;
                if (lackMPSpr != null) Destroy(lackMPSpr);
            }
        } else {
            collider.enabled = false;
            if (lackMPSpr == null) {
                // Created once and kept until MP is sufficient and no cooldown is running.
                lackMPSpr = KMTools.AddGameObj(gameObject, TowerCtrl.self.lackMPTowerSprPre, true, false);
                lackMPSpr.transform.localScale = new Vector3(100, 100, 0);
            }
        }
    }

    /// <summary>
    /// 松开时销毁塔的模型
    /// </summary>
    private void Drop() {
        if (mouseT != null) {
            Destroy(mouseT.gameObject);
        }
    }
    private void OnPress(bool pressed) {
        if (pressed && towerPrefab != null) {
            TowerCtrl.self.current = this;
            gameCtrl.isDragIcon = true;
            TowerCtrl.self.SetSelectSpr(this);
            // The preview is an instance of the real prefab with its Tower script, HUD and
            // collider disabled. Init is never called on it, so it does not update, and its
            // collider does not block the placement raycasts.
            mouseT = (Tower)Instantiate(towerPrefab, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);
            // target is the transform that OnDrag repositions.
            target = mouseT.transform;
            mouseT.enabled = false;
            mouseT.GetComponent<CharacterHUD>().enabled = false;
            mouseT.GetComponent<Collider>().enabled = false;
        }
        if (!pressed) {
            Drop();
        }
    }
    /// <summary>
    /// 正交投影相机 操作
    /// </summary>
    /// <param name="delta">Delta.</param>
    private void OnDrag(Vector2 delta) {
        // In orthographic mode the near clip plane is first lowered to -5 at most; after that,
        // both branches place the preview the same way.
        if (Camera.main.orthographic)
        {
            if (enabled && gameObject.activeSelf && target != null)
            {
                if (Camera.main.nearClipPlane > -5)
                    Camera.main.nearClipPlane = -5;

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                Tower tar = target.gameObject.GetComponent<Tower>();

                if (tar == null || tar.renderers == null)
                    return;
                // The ray tests base and ground layers up to 100 units. A free base turns the
                // preview green and snaps it to the base. Ground or an occupied base turns it red
                // at the hit point, with y set to 0.
                if (Physics.Raycast(ray, out hit, 100, LayerMaskCtrl.TBaseLM + LayerMaskCtrl.groundLM) && towerPrefab != null)
                {
                    TowerBase tb = hit.collider.GetComponent<TowerBase>();
                    if (tb != null && tb.tower == null)
                    {
                        tar.SetColor(Color.green);
                        tar.transform.position = tb.transform.position;
                    }
                    else
                    {
                        tar.SetColor(Color.red);
                        Vector3 vec = hit.point;
                        vec.y = 0;
                        tar.transform.position = vec;
                    }
                }
            }
        }
        else
        {
            if (enabled && gameObject.activeSelf && target != null)
            {
                //Perspective投影相机
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                Tower tar = target.gameObject.GetComponent<Tower>();

                if (tar == null || tar.renderers == null)
                    return;
                if (Physics.Raycast(ray, out hit, 100, LayerMaskCtrl.TBaseLM + LayerMaskCtrl.groundLM) && towerPrefab != null)
                {
                    TowerBase tb = hit.collider.GetComponent<TowerBase>();
                    if (tb != null && tb.tower == null)
                    {
                        tar.SetColor(Color.green);
                        tar.transform.position = tb.transform.position;
                    }
                    else
                    {
                        tar.SetColor(Color.red);
                        Vector3 vec = hit.point;
                        vec.y = 0;
                        tar.transform.position = vec;
                    }
                }
            }
        }
    }
    public void SetCooldown() {
        // MP is deducted here rather than when the icon is pressed, so the cost is paid only after
        // TowerCtrl reports a successful build.
        player.stat.MP -= stat.needMP;//Icon对应的塔扣除player法力
        isCooldown = true;//有冷却
        collider.enabled = false;//冷却时段不可拖拽
    }
}
