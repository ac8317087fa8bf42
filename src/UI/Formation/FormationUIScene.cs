/*
 * Runs a formation screen with nine positions, each levelled on its own, and a row of break stages
 * whose current index is formationInfo.lawbreaknum. AwakeInit caches child objects, wires the
 * click handlers, records the original prop-slot layouts and scroll offset, and then draws the
 * positions and the current break stage. Clicking a position fills the Upgrade panel, and clicking
 * a stage button fills the Break panel. Both panels write listConSumeProp and consumeResource. The
 * upgrade and break buttons check those fields with IsMeet before sending a request, and
 * ResponseHandler later passes the same fields to Deduct to subtract the cost locally. The static
 * Prompt runs the same checks without any UI to report whether an upgrade or break is both allowed
 * and affordable.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RechargeSystem;

public class FormationUIScene :UIScene
{



    /// <summary>
    /// Static server snapshot that nearly every method reads, so it must be assigned before the
    /// scene wakes. ResponseHandler changes it in place (a position level increment, or
    /// lawbreaknum++), which keeps it in step after each accepted request.
    /// </summary>
    public static warprotocol.SCPlayerLawInfo formationInfo;
    /// <summary>
    /// Original local positions of the Upgrade/Props and Break/Props children, captured once.
    /// PropSort resets the children to these before re-centring them for fewer than four props, so
    /// repeated refreshes never build on an earlier shifted layout.
    /// </summary>
    List<UnityEngine.Vector3> listUpgradePropsPos = new List<UnityEngine.Vector3>();
    List<UnityEngine.Vector3> listBreakPropsPos = new List<UnityEngine.Vector3>();
    /// <summary>
    /// Item costs as {itemId, count} pairs for whichever panel was drawn last. FormationUpgrade and
    /// FormationBreak both overwrite it, and the click handlers and Deduct both read it, so the
    /// most recently shown panel decides what is checked and subtracted.
    /// </summary>
    List<int[]> listConSumeProp;
    /// <summary>
    /// {resourceId, amount} from GetListProp. It stays {0, 0} when the consume string has no gold,
    /// diamond or food entry, and that value passes every resource check in IsMeet.
    /// </summary>
    int[] consumeResource;

    Transform upgradeProps;
    Transform breakProps;

    GameObject upgradeGo;
    GameObject breakGo;

    /// <summary>
    /// Baseline clip offset and local position of the break-button scroll panel, taken before
    /// CurBreakBtnPos first moves it. Each later shift is measured from this origin instead of
    /// adding to the previous one.
    /// </summary>
    Vector2 clipOffse;
    Vector3 panelPos;
    UIPanel breakPanel;

    ActivateSort activateSort;
    ActivateSort nextActivateSort;

    /// <summary>
    /// Hint effect that BreakPartical moves under the break button for the current stage, and hides
    /// when no break is available.
    /// </summary>
    GameObject particGo;

    Transform breakBtns;


    ParticleSystem breakParticle;
    ParticleSystem upGradeParticle;

    protected override void AwakeInit()
    {
        // Shows the wealth panel while this scene is open; OnDestroy hides it again.
        UIManager.Instance.SetVisible("Panel_WealthInfo", true, false);

        // Only on the IsIphoneX flag, the Container's left and right anchors get fixed absolute
        // insets of 46 and 196.
        if (Config.IsIphoneX)
        {
            UIWidget panel = Global.FindChild<UIWidget>(transform, "Container");
            panel.leftAnchor.absolute = 46;
            panel.rightAnchor.absolute = 196;
        }
        activateSort = Global.FindChild<ActivateSort>(transform, "Attributes");

        nextActivateSort = Global.FindChild<ActivateSort>(transform, "NextAttributes");

        // Every position widget shares PosOnClick, which treats the widget's sibling index as the
        // position index. The child order under FormationPoss must therefore match the order of
        // formationInfo.lawlvinfo.
        UISceneWidget[] poss = Global.FindChild(transform, "FormationPoss").GetComponentsInChildren<UISceneWidget>();

        foreach (UISceneWidget item in poss)
        {
            item.OnMouseClick = PosOnClick;
        }

        particGo = Global.FindChild(transform, "guide_01");

        breakParticle = Global.FindChild<ParticleSystem>(transform, "Break/EquipBreakEffect");
        upGradeParticle = Global.FindChild<ParticleSystem>(transform, "Upgrade/KeYaoSJEffect");
        breakPanel = Global.FindChild<UIPanel>(transform, "Container/Scroll View_Btns");
        upgradeProps = Global.FindChild<Transform>(transform, "Upgrade/Props");
        breakProps = Global.FindChild<Transform>(transform, "Break/Props");
        upgradeGo = Global.FindChild(transform, "Upgrade");
        breakGo = Global.FindChild(transform, "Break");

        UISceneWidget btnBreak = GetWidget("Btn_Break");
        btnBreak.OnMouseClick = BreakOnClick;
        UISceneWidget btnUpgrade = GetWidget("Btn_Upgrade");
        btnUpgrade.OnMouseClick = UpgradeOnClick;
        UISceneWidget btnClose = GetWidget("Btn_Close");
        btnClose.OnMouseClick = CloseOnClick;
        breakBtns = Global.FindChild<Transform>(transform, "Container/Scroll View_Btns/Grid");
        // Every stage button shares BtnBreakOnClick, and its sibling index is the stage number, so
        // the child order must match LocalPBMethodb.MethodbList.
        for (int i = 0; i < breakBtns.childCount; i++)
        {
            breakBtns.GetChild(i).GetComponent<UISceneWidget>().OnMouseClick = BtnBreakOnClick;
        }
        // Captured before CurBreakBtnPos runs below, so the baseline is the untouched scroll
        // state.
        clipOffse = breakPanel.clipOffset;
        panelPos = breakPanel.transform.localPosition;
        // Must run before any PropShow call, because PropSort reads these lists to place the
        // slots.
        GetPropPos(upgradeProps, listUpgradePropsPos);
        GetPropPos(breakProps, listBreakPropsPos);


        SetBreakBtnIcon(breakBtns);
        CurBreakBtnPos();

        InitPosInfo();


        InitShowState();
        // Runs last, after the stage buttons are set up, because it parents the hint effect under
        // one of them.
        BreakPartical();
    }

    void BreakPartical()
    {
        // BreakPropmt checks both eligibility and affordability without prompts, so the effect
        // only appears when pressing break would succeed locally.
        if (BreakPropmt())
        {
            particGo.SetActive(true);
            int sibIndex = formationInfo.lawbreaknum;
            // Keeps the child index within 0..maxBreakNum-1; with maxBreakNum 10, a lawbreaknum of
            // 10 would be clamped to button 9.
            if (sibIndex > maxBreakNum - 1)
            {
                sibIndex = maxBreakNum - 1;
            }
            // Reparenting and then zeroing the local position puts the effect exactly on that
            // button.
            particGo.transform.parent = breakBtns.GetChild(sibIndex);
            particGo.transform.localPosition = Vector3.zero;
        }
        else
        {
            particGo.SetActive(false);
        }
    }



    void InitShowState()
    {
        // The screen opens on the Break panel for the current stage; the Upgrade panel appears
        // only after a position is clicked.
        upgradeGo.SetActive(false);
        breakGo.SetActive(true);
        FormationBreak(formationInfo.lawbreaknum);
    }

    void SetBreakBtnIcon(Transform breakBtns)
    {
        List<GameData.PBMethodbProperty> methodbProperty = GameManager.Instance.LocalPBMethodb.MethodbList;
        // Button i takes its icon from MethodbList[i], so the list needs at least as many rows as
        // there are buttons.
        for (int i = 0; i < breakBtns.childCount; i++)
        {
            UISprite sprite = breakBtns.GetChild(i).GetComponent<UISprite>();
            sprite.spriteName = methodbProperty[i].icon.ToString();
            UIButtonScale btnScale = sprite.GetComponent<UIButtonScale>();
            // Stages beyond the one reached are drawn at half alpha with press scaling off. For
            // example, with lawbreaknum 2, buttons 0 to 2 are full and buttons 3 and up are
            // dimmed.
            if (formationInfo.lawbreaknum < i)
            {
                btnScale.enabled = false;
                sprite.color = new UnityEngine.Color(1f, 1f, 1f, 0.5f);
            }
            else
            {
                btnScale.enabled = true;
                sprite.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
        }
    }

    void CurBreakBtnPos()
    {
        UILabel labelName = Global.FindChild<UILabel>(transform, "Label_CurFormationName");
        // Shows the name of the current stage, which requires lawbreaknum to be a valid index into
        // MethodbList.
        GameData.PBMethodbProperty methodbProperty = GameManager.Instance.LocalPBMethodb.MethodbList[formationInfo.lawbreaknum];
        labelName.text = methodbProperty.Name;

        // From stage 4 on, the scroll is capped at 480 for the clip offset and 520 for the
        // position, instead of growing by 130 per stage.
        if (formationInfo.lawbreaknum >= 4)
        {
            breakPanel.clipOffset = new Vector2(clipOffse.x, clipOffse.y - 480f);
            breakPanel.transform.localPosition = new Vector3(panelPos.x, panelPos.y + 520f, panelPos.z);
        }
        else
        {
            // Moves the clip offset and the panel position by opposite amounts to scroll the list;
            // for stage 2, the clip y drops by 260 and the position y rises by 260.
            breakPanel.clipOffset = new Vector2(clipOffse.x, clipOffse.y - formationInfo.lawbreaknum * 130);
            breakPanel.transform.localPosition = new Vector3(panelPos.x, panelPos.y + formationInfo.lawbreaknum * 130, panelPos.z);

        }
    }
    /// <summary>
    /// 獲取突破或者陣位升級資源的座標
    /// </summary>
    void GetPropPos(Transform propsTrans, List<UnityEngine.Vector3> listPos)
    {
        // Clearing first means a second call replaces the list rather than appending duplicate
        // positions.
        listPos.Clear();
        for (int i = 0; i < propsTrans.childCount; i++)
        {
            listPos.Add(propsTrans.GetChild(i).localPosition);
        }
    }
    /// <summary>
    /// 设置陣型的基本信息
    /// </summary>
    void InitPosInfo()
    {
        Transform posTransform = Global.FindChild(transform, "FormationPoss").transform;
        // The count is fixed at nine, so both FormationPoss and lawlvinfo must have at least nine
        // entries.
        for (int i = 0; i < 9; i++)
        {
            SetPosInfo(posTransform.GetChild(i).gameObject, formationInfo.lawlvinfo[i].lv);
        }
    }
    void Start()
    {
        Transform trans = Global.FindChild<Transform>(transform, "FormationPoss");
        // Start runs after AwakeInit, so screen adaptation works on the already initialised
        // position grid.
        AdaptScreen(trans, 0);
    }
    /// <summary>
    /// 设置陣型的每个位置的基本信息
    /// </summary>
    void SetPosInfo(GameObject posGo, int lv)
    {

        GameObject upgradeLabel = Global.FindChild(posGo.transform, "Label_Upgrade");
        // The upgrade marker is shown only while CanUpgrade allows another level for this
        // position.
        bool canUpgrade = CanUpgrade(posGo.transform.GetSiblingIndex());
        upgradeLabel.SetActive(canUpgrade);
        UILabel labelLv = Global.FindChild<UILabel>(posGo.transform, "Label_Lv");
        labelLv.text = "Lv " + lv;
    }
    /// <summary>
    /// 条件变量，用于陣位是否可以升级
    /// </summary>
    static bool CanUpgrade(int posIndex)
    {
        // The level cap is (lawbreaknum + 1) * 10, with a hard ceiling of 100. For example, with
        // lawbreaknum 2 the cap is 30, so level 29 can upgrade and level 30 cannot.
        warprotocol.OneLv curPosLv = formationInfo.lawlvinfo[posIndex];
        int posMaxLv = (formationInfo.lawbreaknum + 1) * 10;
        return curPosLv.lv < posMaxLv && curPosLv.lv < 100;
    }
    /// <summary>
    /// 条件变量用于陣位突破
    /// </summary>
    static bool CanBreak(int breakPos)
    {
        // Stages already passed are rejected; a later stage is not rejected here, but
        // BtnBreakOnClick never shows one.
        if (breakPos < formationInfo.lawbreaknum)
            return false;
        // The last stage (index maxBreakNum - 1) can never break. Below it, every position must
        // sit exactly at the current cap; with lawbreaknum 1, all nine levels must equal 20.
        if (formationInfo.lawbreaknum < maxBreakNum - 1)
        {
            int curLv = (formationInfo.lawbreaknum + 1) * 10;
            for (int i = 0; i < formationInfo.lawlvinfo.Count; i++)
            {
                int lv = formationInfo.lawlvinfo[i].lv;
                if (curLv != lv)
                    return false;
            }
            return true;
        }
        return false;
    }


  
    /// <summary>
    /// 设置陣型详细信息包括升级
    /// </summary>
    void SetFormationInfo()
    {
        GameObject right = Global.FindChild(transform, "Upgrade");
        GameObject btnUpgrade = Global.FindChild(right.transform, "Btn_Upgrade");
        GameObject labelGold = Global.FindChild(right.transform, "Label_ConsumeGold");
        // Uses the posIndex that PosOnClick stored, so this must run only after a position has
        // been selected.
        bool canUip = CanUpgrade(posIndex);
        btnUpgrade.SetActive(canUip);
        labelGold.SetActive(canUip);
        FormationUpgrade();
    }
    /// <summary>
    /// ResponseHandler increments posLv.lv on an upgrade reply, so the level changed is the one
    /// from the position whose panel was drawn last.
    /// </summary>
    warprotocol.OneLv posLv;
    int posIndex;
    /// <summary>
    /// 陣位升级
    /// </summary>
    void FormationUpgrade()
    {
        posLv = formationInfo.lawlvinfo[posIndex];
        // Looks up the config rows for this position at its current level and at the next level.
        // For example, position 3 at level 12 matches rows with number 3 and Lv 12 and 13.
        GameData.PBMethodsProperty curPos = GameManager.Instance.LocalPBMethods.MethodsList.Find((GameData.PBMethodsProperty method) =>
             {
                 return method.Lv == posLv.lv && posIndex == method.number;
             });

        GameData.PBMethodsProperty nextPos =
                     GameManager.Instance.LocalPBMethods.MethodsList.Find((GameData.PBMethodsProperty method) =>
               {
                   return method.Lv == posLv.lv + 1 && posIndex == method.number;
               });
        // At the top level there is no next row, so the "next" column repeats the current values.
        if (nextPos == null)
        {
            nextPos = curPos;
        }




        Transform rightTransform = Global.FindChild<Transform>(transform, "Upgrade");
        // Splits the current level's cost into item requirements and one resource, and stores both
        // in the shared fields read by UpgradeOnClick and Deduct.
        List<int[]> listProp = GetListProp(curPos.consume, out consumeResource);
        listConSumeProp = listProp;
        PropShow(listProp, upgradeProps, listUpgradePropsPos);

        UILabel curNameAndLv = Global.FindChild<UILabel>(rightTransform, "Label_NameAndLv");//curName
        UILabel nextNameAndLv = Global.FindChild<UILabel>(rightTransform, "Label_NextNameAndLv");//nextName
        UILabel labelAtt = Global.FindChild<UILabel>(rightTransform, "Label_Att");//curLabelAtt
        UILabel labelNextAtt = Global.FindChild<UILabel>(rightTransform, "Label_NextAtt");//labelNextAtt
        UILabel labelDef = Global.FindChild<UILabel>(rightTransform, "Label_Defend");//curLabelDef
        UILabel labelNextDef = Global.FindChild<UILabel>(rightTransform, "Label_NextDefend");//labelNextDef
        UILabel labelHp = Global.FindChild<UILabel>(rightTransform, "Label_HP");//curLabelHp
        UILabel labelNextHp = Global.FindChild<UILabel>(rightTransform, "Label_NextHP");//labelNextHp

        curNameAndLv.text = curPos.Name + " Lv" + curPos.Lv;
        nextNameAndLv.text = nextPos.Name + " Lv" + nextPos.Lv;

        UILabel labelInt = Global.FindChild<UILabel>(rightTransform, "Label_IQ");//curLabelInt
        UILabel labelNextInt = Global.FindChild<UILabel>(rightTransform, "Label_NextIQ");//nextLabelInt

        // Each stat line is shown only when its value is non-zero, while its text is always set,
        // so a hidden label still holds current data.
        labelInt.gameObject.SetActive(curPos.inte != 0);
        labelNextInt.gameObject.SetActive(nextPos.inte != 0);
        labelInt.text = "+" + curPos.inte;
        labelNextInt.text = "+" + nextPos.inte;


        if (curPos.attack != 0)
            labelAtt.gameObject.SetActive(true);
        else
            labelAtt.gameObject.SetActive(false);

        if (curPos.defense != 0)
            labelDef.gameObject.SetActive(true);
        else
            labelDef.gameObject.SetActive(false);

        if (curPos.Hp != 0)
            labelHp.gameObject.SetActive(true);
        else
            labelHp.gameObject.SetActive(false);



        labelAtt.text = "+" + curPos.attack;
        labelDef.text = "+" + curPos.defense;
        labelHp.text = "+" + curPos.Hp;



        if (nextPos.attack != 0)
            labelNextAtt.gameObject.SetActive(true);
        else
            labelNextAtt.gameObject.SetActive(false);

        if (nextPos.defense != 0)
            labelNextDef.gameObject.SetActive(true);
        else
            labelNextDef.gameObject.SetActive(false);

        if (nextPos.Hp != 0)
            labelNextHp.gameObject.SetActive(true);
        else
            labelNextHp.gameObject.SetActive(false);

        labelNextAtt.text = "+" + nextPos.attack;
        labelNextDef.text = "+" + nextPos.defense;
        labelNextHp.text = "+" + nextPos.Hp;








        UILabel labelUpGold = Global.FindChild<UILabel>(rightTransform, "Label_ConsumeGold");
        // Index 1 of consumeResource is the amount and index 0 the resource id, which picks the
        // icon.
        labelUpGold.text = consumeResource[1].ToString();
        UISprite goldIcon = Global.FindChild<UISprite>(labelUpGold.transform, "Sprite_ResourceIcon");
        goldIcon.spriteName = GetResourceIconById(consumeResource[0]);
        activateSort.RefreshSort();
        nextActivateSort.RefreshSort();
    }

    /// <summary>
    /// 格式化   用于突破 和 升级
    /// </summary>
    /// <param name="posIndex">陣位索引</param>
    void FormationBreak(int posIndex)
    {
        // posIndex here is a stage index into MethodbList, not a formation position. The break
        // button and its cost are shown only when CanBreak allows this stage.
        bool canBreak = CanBreak(posIndex);
        GameObject btnBreak = Global.FindChild(transform, "Break/Btn_Break");
        GameObject labelGold = Global.FindChild(transform, "Break/Label_ConsumeGold");
        btnBreak.SetActive(canBreak);
        labelGold.SetActive(canBreak);
        GameData.PBMethodbProperty methProperty = GameManager.Instance.LocalPBMethodb.MethodbList[posIndex];
        // True when this is the last configured stage, so there is no next row to show.
        bool isNoNext = GameManager.Instance.LocalPBMethodb.MethodbList.Count <= posIndex + 1;
        GameData.PBMethodbProperty nextProperty = null;
        if (!isNoNext)
            nextProperty = GameManager.Instance.LocalPBMethodb.MethodbList[posIndex + 1];

        int[] consume;
        // Overwrites the shared cost fields with this stage's costs, even when only viewing an
        // earlier stage.
        List<int[]> listProp = listProp = GetListProp(methProperty.consume, out consume);
        consumeResource = consume;
        listConSumeProp = listProp;

        UILabel curLabelName = Global.FindChild<UILabel>(transform, "Break/Label_CurName");
        UILabel labelNextName = Global.FindChild<UILabel>(transform, "Break/Label_NextName");
        UILabel goldBreak = Global.FindChild<UILabel>(transform, "Break/Label_ConsumeGold");
        UILabel labelDes = Global.FindChild<UILabel>(transform, "Break/Label_Des");
        UISprite icon = Global.FindChild<UISprite>(goldBreak.transform, "Sprite_ResourceIcon");
        GameData.PBMethodbProperty methProp = GameManager.Instance.LocalPBMethodb.MethodbList[posIndex];


        // The requirement text embeds (stage + 1) * 10, which is the same cap CanBreak checks;
        // stage 0 shows 10.
        labelDes.text = "需要" + methProp.Name + "所有陣位滿" + (posIndex + 1) * 10 + "級後才才可進行突破";
        labelNextName.gameObject.SetActive(!isNoNext);
        goldBreak.gameObject.SetActive(!isNoNext);
        icon.gameObject.SetActive(!isNoNext);
        breakProps.gameObject.SetActive(!isNoNext);
        Global.FindChild(transform, "Break/Label_A2").SetActive(!isNoNext);
        Global.FindChild(transform, "Break/Sprite_Arrow").SetActive(!isNoNext);
        labelDes.gameObject.SetActive(!isNoNext);
        // With no next stage, the next-stage widgets are hidden and the current name is centred at
        // x 0; otherwise it moves left to -113 to make room for the arrow and next name.
        if (isNoNext)
        {
            Global.FindChild(transform, "Break/Label_A1").transform.localPosition = new UnityEngine.Vector3(0f, 211f, 0f);
            curLabelName.transform.localPosition = new UnityEngine.Vector3(0f, 145f, 0f);
        }
        else
        {
            Global.FindChild(transform, "Break/Label_A1").transform.localPosition = new UnityEngine.Vector3(-113f, 211f, 0f);
            curLabelName.transform.localPosition = new UnityEngine.Vector3(-113f, 145f, 0f);
            labelNextName.text = nextProperty.Name;
            goldBreak.text = consume[1].ToString();
            icon.spriteName = GetResourceIconById(consume[0]);
            // Prop slots are filled only when a next stage exists; otherwise breakProps was hidden
            // above.
            PropShow(listProp, breakProps, listBreakPropsPos);
        }
        curLabelName.text = methProp.Name;


    }

    string GetResourceIconById(int id)
    {
        // Maps resource ids 1, 2 and 6 to sprite names; any other id falls back to the same sprite
        // as id 1.
        switch (id)
        {
            case 1:
                return "201057";  //"gold";
            case 2:
                return "201058"; //"diamond";
            case 6:
                return "201059"; //"food";
            default:
                return "201057"; //"gold";
        }
    }

    /// <summary>
    /// 获取可以用于消耗的东东返并返回；消费资源由consume传出；
    /// </summary>
    /// <param name="consume">道具信息</param>
    /// <param name="Consume">消费资源id 数量</param>
    static List<int[]> GetListProp(string consume, out int[] Consume)
    {
        List<int[]> listProp = new List<int[]>();
        Consume = new int[2];
        // Each piece of the consume string is parsed on ':' into ints read as [id, count]. Pieces
        // with id 1, 2 or 6 become the single resource, where a later one replaces an earlier one;
        // all other pieces become item requirements in their original order.
        string[] strConsumes = DataManager.Instanta.TrimEnd(consume, '|');
        for (int i = 0; i < strConsumes.Length; i++)
        {
            int[] consumes = DataManager.Instanta.StrConvertInts(strConsumes[i], ':');
            if (consumes[0] == 1 || consumes[0] == 2 || consumes[0] == 6)
                Consume = consumes;
            else
                listProp.Add(consumes);
        }
        return listProp;
    }
    /// <summary>
    /// 设置属性道具ICON显示及属性文字及个数 的显示
    /// </summary>
    void PropShow(List<int[]> listProp, Transform props, List<UnityEngine.Vector3> listPos)
    {
        // An empty list returns early, leaving the slots exactly as the previous call set them.
        if (listProp.Count == 0)
        {
            return;
        }
        // Positions are reset and re-centred first, and then every slot is hidden so that only the
        // used ones are re-enabled.
        PropSort(listProp, props, listPos);
        for (int i = 0; i < props.childCount; i++)
            props.GetChild(i).gameObject.SetActive(false);
        int propcount = listProp.Count;
        // The layout covers one to four items. Three items use slots 0, 2 and 3, with slot 0 moved
        // by PropSort to the midpoint of the first two positions.
        if (propcount == 4)
        {
            for (int i = 0; i < props.childCount; i++)
            {
                GameObject propGo = props.GetChild(i).gameObject;
                SetProp(propGo.transform, listProp[i]);
                propGo.SetActive(true);
            }
        }
        else if (propcount == 3)
        {

            SetProp(props.GetChild(0), listProp[0]);
            SetProp(props.GetChild(2), listProp[1]);
            SetProp(props.GetChild(3), listProp[2]);
            props.GetChild(0).gameObject.SetActive(true);
            props.GetChild(2).gameObject.SetActive(true);
            props.GetChild(3).gameObject.SetActive(true);

        }
        else if (propcount == 2)
        {

            SetProp(props.GetChild(0), listProp[0]);
            SetProp(props.GetChild(1), listProp[1]);
            props.GetChild(0).gameObject.SetActive(true);
            props.GetChild(1).gameObject.SetActive(true);

        }
        else
        {

            SetProp(props.GetChild(0), listProp[0]);
            props.GetChild(0).gameObject.SetActive(true);

        }
    }
    /// <summary>
    /// 属性区分-1个，2个，3个，4个
    /// </summary>
    void SetProp(Transform t, int[] props)
    {
        UILabel label = t.GetComponent<UILabel>();
        UISprite spIcon = Global.FindChild<UISprite>(t, "Sprite_Icon");
        // The first entry from ExtraHelper.GetIconById is used as the sprite name.
        spIcon.spriteName = ExtraHelper.GetIconById(props[0])[0];
        // Shows "owned/needed" and turns the gradient on only when enough are held. An item
        // missing from ItemDictionary counts as zero owned.
        if (GameManager.Instance.ItemDictionary.ContainsKey(props[0]))
        {
            int numCount = GameManager.Instance.ItemDictionary[props[0]].num;
            label.text = numCount + "/" + props[1];
            label.applyGradient = (numCount >= props[1]);
        }
        else
        {
            label.text = "0/" + props[1];
            label.applyGradient = false;
        }
    }
    /// <summary>
    /// 道具属性区分-1.2.3.4个
    /// </summary>
    void PropSort(List<int[]> listProp, Transform props, List<UnityEngine.Vector3> listPos)
    {
        int propcount = listProp.Count;
        // Restores all slots to their recorded positions, so a four-item layout needs no further
        // change.
        for (int i = 0; i < listPos.Count; i++)
            props.GetChild(i).localPosition = listPos[i];
        if (propcount >= 4)
            return;
        if (propcount == 3)
        {
            props.GetChild(0).localPosition = (listPos[0] + listPos[1]) / 2;

        }
        else if (propcount == 2)
        {
            // With two items, each used slot sits at the midpoint of two recorded positions: slot
            // 0 between positions 0 and 2, and slot 1 between positions 1 and 3.
            props.GetChild(0).localPosition = (listPos[0] + listPos[2]) / 2;
            props.GetChild(1).localPosition = (listPos[1] + listPos[3]) / 2;
        }
        else
        {
            // With one item, the single slot sits at the average of all four recorded positions.
            props.GetChild(0).localPosition = (listPos[0] + listPos[1] + listPos[2] + listPos[3]) / 4;
        }
    }


    /// <summary>
    /// 突破按鈕時間
    /// </summary>
    void BreakOnClick(UISceneWidget widget)
    {
        // Checks the shared costs from the last drawn Break panel. On a shortfall, IsMeet has
        // already shown the matching prompt, so nothing is sent.
        if (!IsMeet(listConSumeProp, consumeResource))
            return;
        SendRequest();//訊息發出後暫停點击陣位押按鈕
        GameManager.Instance.NetworkManager.SendFormationBreak();
    }


    void UpgradeOnClick(UISceneWidget widget)
    {
        if (!IsMeet(listConSumeProp, consumeResource))
            return;
        SendRequest();//訊息發出後暫停點击陣位押按鈕
        // Sends the selected position index; the reply is handled in ResponseHandler.
        GameManager.Instance.NetworkManager.SendFormationUpgrade(posIndex);
    }



    static bool IsMeet(List<int[]> listConSumeProp, int[] consumeResource, bool prompt = false)
    {
        // Checks the items first and stops at the first one that is missing or short, then checks
        // the single resource against the matching balance. When prompt is true, all dialogs are
        // suppressed so the static hint checks stay silent. For example, needing 500 gold while
        // holding 300 returns false and, unless suppressed, opens the gold conversion dialog.
        bool isMeet = true;
        for (int i = 0; i < listConSumeProp.Count; i++)
        {
            int[] prop = listConSumeProp[i];//id,sl
            if (GameManager.Instance.ItemDictionary.ContainsKey(prop[0]))
            {
                int itemHave = GameManager.Instance.ItemDictionary[prop[0]].num;
                if (itemHave < prop[1])
                {
                    isMeet = false;
                    break;
                }
            }
            else
            {
                isMeet = false;
                break;
            }
        }
        if (!isMeet)
        {
            if (!prompt)
                ExtraHelper.PromptBox("道具不足,無法突破");
            return false;
        }
        // Resource ids other than gold, diamond and food skip every balance check and pass.
        if (consumeResource[0] == (int)warprotocol.WealthType.WEALTH_TYPE_GOLD)
        {
            if (consumeResource[1] > GameManager.Instance.UserInfo.gold)
            {
                if (!prompt)
                    ExtraHelper.ToDiamondConvert((int)warprotocol.WealthType.WEALTH_TYPE_GOLD, null);
                return false;
            }
        }
        else if (consumeResource[0] == (int)warprotocol.WealthType.WEALTH_TYPE_DIAMOND)
        {
            if (consumeResource[1] > GameManager.Instance.UserInfo.diamond)
            {
                if (!prompt)
                    ExtraHelper.ToRecharge("鑽石不足,請儲值", (rechargePanel) =>
                    {
                        // When the recharge panel opens through this callback, the currently
                        // active scene is destroyed.
                        UIManager.Instance.DestoryActiveScene();
                    });
                return false;
            }
        }
        else if (consumeResource[0] == (int)warprotocol.WealthType.WEALTH_TYPE_FOOD)
        {
            if (consumeResource[1] > GameManager.Instance.UserInfo.food)
            {
                if (!prompt)
                    ExtraHelper.ToDiamondConvert((int)warprotocol.WealthType.WEALTH_TYPE_FOOD, null);
                return false;
            }
        }
        return isMeet;

    }
    /// <summary>
    /// 突破标签按下时间
    /// </summary>
    void BtnBreakOnClick(UISceneWidget widget)
    {
        int sibIndex = widget.transform.GetSiblingIndex();
        // Stages beyond the one reached ignore clicks; reached stages open the Break panel for
        // that stage.
        if (formationInfo.lawbreaknum < sibIndex)
            return;
        upgradeGo.SetActive(false);
        breakGo.SetActive(true);
        FormationBreak(sibIndex);
    }



    /// <summary>
    /// 陣型按鈕是否被按鈕
    /// </summary>
    void PosOnClick(UISceneWidget widget)
    {
        // The sibling index becomes the selected position, which later drives SetFormationInfo and
        // the upgrade request.
        int index = widget.transform.GetSiblingIndex();
        posIndex = index;
        upgradeGo.SetActive(true);
        breakGo.SetActive(false);
        SetFormationInfo();
    }


    protected override void ResponseHandler(warprotocol.SCPackage package)
    {
        switch (package.head.cmd)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_LAW_UP_LV_REQ:
                // Deduct runs before the redraw so the owned/needed labels show the reduced
                // counts. The deduction relies on listConSumeProp still holding the costs of the
                // request that was sent.
                posLv.lv++;
                Deduct();
                upGradeParticle.Play();
                InitPosInfo();
                SetFormationInfo();
                BreakPartical();
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_LAW_BREAK_REQ:
                // lawbreaknum is raised before the redraw so the stage buttons, scroll, Break
                // panel and raised level caps all reflect the new stage.
                Deduct();
                formationInfo.lawbreaknum++;
                breakParticle.Play();
                Transform grid = Global.FindChild<Transform>(transform, "Container/Scroll View_Btns/Grid");
                SetBreakBtnIcon(grid);
                CurBreakBtnPos();
                FormationBreak(formationInfo.lawbreaknum);
                InitPosInfo();
                BreakPartical();
                break;
        }
    }


    void Deduct()
    {
        // Each required item is reduced by its count, and an item that reaches exactly zero is
        // removed from ItemList. Every id must be present in ItemDictionary, which IsMeet
        // confirmed before the request.
        for (int i = 0; i < listConSumeProp.Count; i++)
        {
            int[] prop = listConSumeProp[i];
            Item itemProp = GameManager.Instance.ItemDictionary[prop[0]];
            itemProp.num -= prop[1];
            if (itemProp.num == 0)
            {
                GameManager.Instance.ItemList.Remove(itemProp);
            }
        }

        // Subtracts the one resource, reports the spend to profilerTool, and then refreshes the
        // wealth panel if it exists.
        if (consumeResource[0] == (int)warprotocol.WealthType.WEALTH_TYPE_GOLD)
        {
            GameManager.Instance.UserInfo.gold -= consumeResource[1];
            ChannelManager.Instance.profilerTool.GiveCoinBonus(consumeResource[1]);
        }
        else if (consumeResource[0] == (int)warprotocol.WealthType.WEALTH_TYPE_DIAMOND)
        {
            GameManager.Instance.UserInfo.diamond -= consumeResource[1];
            ChannelManager.Instance.profilerTool.PayDiamon(LanguageMgr.Get(R.Strings.txtZFUp), consumeResource[1] * 1f);
        }
        else if (consumeResource[0] == (int)warprotocol.WealthType.WEALTH_TYPE_FOOD)
        {
            GameManager.Instance.UserInfo.food -= consumeResource[1];
            ChannelManager.Instance.profilerTool.GiveFoodBonus(consumeResource[1]);

        }

        WealthInfoUIScene info = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");
        if (info)
            info.RefreshWealthLabel();
    }

    void OnDestroy()
    {

        // Hides the wealth panel shown in AwakeInit and drops the cached scene references.
        UIManager.Instance.SetVisible("Panel_WealthInfo", false, true);
        upgradeProps = null;
        breakProps = null;
        upgradeGo = null;
        breakGo = null;
        breakPanel = null;
        activateSort = null;
        nextActivateSort = null;
        particGo = null;
        breakBtns = null;
        breakParticle = null;
        upGradeParticle = null;

    }


    /// <summary>
    /// Number of break stages, indexed 0 to 9; stage 9 can never break further.
    /// </summary>
    static int maxBreakNum = 10;


	static Action<RechargeSystem.RechargeUIControl> bhk;
    static bool BreakPropmt()
    {
        // Recomputes the current stage's costs into local variables instead of the shared fields,
        // so checking it never disturbs the costs of the panel on screen.
        GameData.PBMethodbProperty methProperty = GameManager.Instance.LocalPBMethodb.MethodbList[formationInfo.lawbreaknum];
        int[] consume;
        List<int[]> listProp = GetListProp(methProperty.consume, out consume);
        return CanBreak(formationInfo.lawbreaknum) && IsMeet(listProp, consume, true);

    }


    static bool FormationPosPropmt()
    {
        // Returns true at the first of the nine positions that can both level up and afford the
        // cost of its current level.
        for (int i = 0; i < 9; i++)
        {
            warprotocol.OneLv curPosLv = formationInfo.lawlvinfo[i];

            GameData.PBMethodsProperty curPos = GameManager.Instance.LocalPBMethods.MethodsList.Find((GameData.PBMethodsProperty method) =>
            {
                return method.Lv == curPosLv.lv && i == method.number;
            });
            int[] consume;
            List<int[]> listProp = GetListProp(curPos.consume, out consume);
            if (CanUpgrade(i) && IsMeet(listProp, consume, true))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断thi陣型能不能升级或者是突破
    /// </summary>
    public static bool Prompt()
    {
        // Static, so callers without this scene can use it once formationInfo is set. The break
        // check runs first, and the position scan runs only when no break is ready.
        return BreakPropmt() || FormationPosPropmt();
    }





}
