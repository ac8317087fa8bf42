/*
 * Drives the city-defence screen's four tower slots, each shown either as a built tower or as an
 * empty build spot. OnEnable draws every slot from DataManager.listDefCityInfo by position. Clicks
 * choose a slot and then open Panel_TowerBuild to build or replace, or open a confirm box to
 * clear. The chosen position, operation code and tower id travel through the static fields of
 * TowerBuildUIScene. When the server answers, ResponseHandler reads them back to charge or refund
 * gold, update the local list and redraw the slot. The codes are 0 for build, 1 for replace, and 2
 * or any other value for clear.
 */
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using GameData;
using System.Collections;

public class CityDefendMainUIScene : UIScene
{
    private WealthInfoUIScene wealthInfo;

    public GameObject[] towers;
    public GameObject[] towerStates;
    /// <summary>
    /// Index 0-3 of the tower whose option panel was opened, or -1 for none; TowerOnClick compares
    /// against it to toggle the panel.
    /// </summary>
    private int currentTowerPos = -1;
    private GameObject currentTowerSelect;
    /// <summary>
    /// Slot chosen by the last tower or empty-spot click; TowerBuildUIScene.TowerOnClick reads it
    /// when it sends the request.
    /// </summary>
    public int buildPos = -1;
    /// <summary>
    /// Pending operation for TowerBuildUIScene: a click on an empty spot sets 0 and Replace sets 1.
    /// </summary>
    public int flag = -1;

    private ParticleSystem clearSucceed;
    private ParticleSystem createSucceed;
    private ParticleSystem changeSucceed;

    /// <summary>
    /// False while OnEnable redraws all slots at once, so the upgrade particle in SetTowerInfo
    /// plays only on later single-slot updates.
    /// </summary>
    bool effectFlag;

    protected override void AwakeInit()
    {
        isShow = true;
        wealthInfo = UIManager.Instance.SetVisible<WealthInfoUIScene>("Panel_WealthInfo");

        ButtonInit();

        // Index i in towerStates and towers is slot i, matching the child names Tower{i+1}_State
        // and Tower{i+1}.
        towerStates = new GameObject[4];
        towerStates[0] = Global.FindChild(transform, "Tower1_State");
        towerStates[1] = Global.FindChild(transform, "Tower2_State");
        towerStates[2] = Global.FindChild(transform, "Tower3_State");
        towerStates[3] = Global.FindChild(transform, "Tower4_State");

        towers = new GameObject[4];
        clearSucceed = Global.FindChild<ParticleSystem>(transform, "Sprite_ClearSucceed");
        createSucceed = Global.FindChild<ParticleSystem>(transform, "Sprite_CreateSucceed");
        changeSucceed = Global.FindChild<ParticleSystem>(transform, "Sprite_ChangeSucceed");

        // The three shared success effects start hidden; PlayTween moves each one to a slot and
        // shows it.
        clearSucceed.gameObject.SetActive(false);
        createSucceed.gameObject.SetActive(false);
        changeSucceed.gameObject.SetActive(false);
        towers[0] = Global.FindChild(transform, "Tower1");
        towers[1] = Global.FindChild(transform, "Tower2");
        towers[2] = Global.FindChild(transform, "Tower3");
        towers[3] = Global.FindChild(transform, "Tower4");
    }
    private void Start()
    {
        var width = UIManager.Instance.ScreenRealWidth;
        // Widens the layout on screens wider than 1280 by pushing each x away from the centre by
        // ratio. Example: width 1600 gives ratio 0.25, so a tower at x 400 moves to 500 and one at
        // x -400 moves to -500.
        if (width > 1280)
        {
            var bg = Global.FindChild<UITexture>(this.transform, "Bg");

            // The background texture is stretched to the full screen width.
            bg.width = width;

            var ratio = (width - 1280) / 1280f;
            var center = Vector3.zero;

            var tower1_trans = Global.FindChild<Transform>(this.transform, "Tower1");
            var tower2_trans = Global.FindChild<Transform>(this.transform, "Tower2");
            var tower3_trans = Global.FindChild<Transform>(this.transform, "Tower3");
            var tower4_trans = Global.FindChild<Transform>(this.transform, "Tower4");
            var tower1_state_trans = Global.FindChild<Transform>(this.transform, "Tower1_State");
            var tower2_state_trans = Global.FindChild<Transform>(this.transform, "Tower2_State");
            var tower3_state_trans = Global.FindChild<Transform>(this.transform, "Tower3_State");
            var tower4_state_trans = Global.FindChild<Transform>(this.transform, "Tower4_State");

            var tower1_pos = tower1_trans.localPosition;
            var tower2_pos = tower2_trans.localPosition;
            var tower3_pos = tower3_trans.localPosition;
            var tower4_pos = tower4_trans.localPosition;
            var tower1_state_pos = tower1_state_trans.localPosition;
            var tower2_state_pos = tower2_state_trans.localPosition;
            var tower3_state_pos = tower3_state_trans.localPosition;
            var tower4_state_pos = tower4_state_trans.localPosition;

            
            tower1_pos.x += (tower1_pos.x - center.x) * ratio;
            tower2_pos.x += (tower2_pos.x - center.x) * ratio;
            tower3_pos.x += (tower3_pos.x - center.x) * ratio;
            tower4_pos.x += (tower4_pos.x - center.x) * ratio;
            tower1_state_pos.x += (tower1_state_pos.x - center.x) * ratio;
            tower2_state_pos.x += (tower2_state_pos.x - center.x) * ratio;
            tower3_state_pos.x += (tower3_state_pos.x - center.x) * ratio;
            tower4_state_pos.x += (tower4_state_pos.x - center.x) * ratio;

            

            tower1_trans.localPosition = tower1_pos;
            tower2_trans.localPosition = tower2_pos;
            tower3_trans.localPosition = tower3_pos;
            tower4_trans.localPosition = tower4_pos;
            tower1_state_trans.localPosition = tower1_state_pos;
            tower2_state_trans.localPosition = tower2_state_pos;
            tower3_state_trans.localPosition = tower3_state_pos;
            tower4_state_trans.localPosition = tower4_state_pos;
        }

        SetRetrueSuperior(RESOURCES_LOAD_PREFABS.MainCityManarge);
        //NewerGuide
        LeanTween.delayedCall(0.1f, () =>
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup();
        });
        //NewerGuide End
    }

    void OnEnable()
    {
        effectFlag = false;
        wealthInfo.RefreshWealthLabel();
        // Slots with no entry in listDefCityInfo get null and are drawn as empty spots.
        for (int pos = 0; pos < 4; pos++)
        {
            warprotocol.SCCityDefInfo defInfo = DataManager.Instanta.listDefCityInfo.Find(p => p.pos == pos);
            SetTowerInfo(pos, defInfo);
        }
        effectFlag = true;
    }

    /// <summary>
    /// Every Tower{n} slot gets its own buttons, but each kind of button shares one handler; the
    /// handlers find the slot from the clicked object's name or from buildPos.
    /// </summary>
    private void ButtonInit()
    {
        GetWidget("Tower1/Btn_Tower").OnMouseClick += TowerOnClick;
        GetWidget("Tower2/Btn_Tower").OnMouseClick += TowerOnClick;
        GetWidget("Tower3/Btn_Tower").OnMouseClick += TowerOnClick;
        GetWidget("Tower4/Btn_Tower").OnMouseClick += TowerOnClick;
        GetWidget("Tower1_State").OnMouseClick += TowerBuildOnClick;
        GetWidget("Tower2_State").OnMouseClick += TowerBuildOnClick;
        GetWidget("Tower3_State").OnMouseClick += TowerBuildOnClick;
        GetWidget("Tower4_State").OnMouseClick += TowerBuildOnClick;

        GetWidget("Tower1/Sprite_Option/Btn_Clear").OnMouseClick += TowerClearOnClick;
        GetWidget("Tower2/Sprite_Option/Btn_Clear").OnMouseClick += TowerClearOnClick;
        GetWidget("Tower3/Sprite_Option/Btn_Clear").OnMouseClick += TowerClearOnClick;
        GetWidget("Tower4/Sprite_Option/Btn_Clear").OnMouseClick += TowerClearOnClick;
        GetWidget("Tower1/Sprite_Option/Btn_Replase").OnMouseClick += TowerReplaseOnClick;
        GetWidget("Tower2/Sprite_Option/Btn_Replase").OnMouseClick += TowerReplaseOnClick;
        GetWidget("Tower3/Sprite_Option/Btn_Replase").OnMouseClick += TowerReplaseOnClick;
        GetWidget("Tower4/Sprite_Option/Btn_Replase").OnMouseClick += TowerReplaseOnClick;

        GetWidget("Bg").OnMouseClick += BgOnClick;
        GetWidget("Btn_Close").OnMouseClick += CloseOnClick;
    }

    /// <summary>
    /// Redraws one slot: a built tower shows its stats from the arms table, and an empty one shows
    /// whether the current city-defence level has opened that position.
    /// </summary>
    public void SetTowerInfo(int pos, warprotocol.SCCityDefInfo cityDefendInfo)
    {
        GameObject tower = towers[pos];
        GameObject state = towerStates[pos];
        var CityDefendLevel = GameManager.Instance.BuildingDictionary[2].Lv;
        var CityDefendList = GameManager.Instance.LocalPBCity.CityList.FindAll(p => p.Type == 2);
        // Rows of Type 2 are indexed by building level minus one, so level 1 reads the first row.
        var cityDef = CityDefendList[CityDefendLevel - 1];
        if (cityDefendInfo != null)
        {
            var armsProper = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => p.ID == cityDefendInfo.id);
            tower.SetActive(true);
            state.SetActive(false);
            if (effectFlag)
            {
                Global.FindChild<ParticleSystem>(tower.transform, "shengji").Play();
            }
            // Redrawing a built slot always closes its option panel.
            Global.FindChild(tower.transform, "Sprite_Option").SetActive(false);
            UISprite icon = tower.GetComponent<UISprite>();
            UILabel label_att = Global.FindChild<UILabel>(tower.transform, "Sprite_Att/Label");
            UILabel label_HP = Global.FindChild<UILabel>(tower.transform, "Sprite_HP/Label");
            UILabel label_defend = Global.FindChild<UILabel>(tower.transform, "Sprite_Defend/Label");
            UILabel label_arrow = Global.FindChild<UILabel>(tower.transform, "Sprite_DefendArrow/Label");

            label_att.text = armsProper.Attack.ToString();
            // Td acts as a percentage HP bonus: Hp 1000 with Td 20 shows 1200.
            label_HP.text = (armsProper.Hp + armsProper.Hp * cityDef.Td / 100).ToString();
            label_defend.text = armsProper.Defense.ToString();
            label_arrow.text = armsProper.Distance.ToString();
            icon.spriteName = armsProper.Iconid;

            // MakePixelPerfect runs one frame after the new sprite name is set.
            StartCoroutine(DelayMakePixel(icon));
            
        }
        else
        {
            // Open lists 1-based positions separated by '|'; for example, "1|3" opens slots 0 and
            // 2.
            var open = DataManager.Instanta.StrConvertInts(cityDef.Open, '|');

            state.SetActive(true);
            tower.SetActive(false);
            // A spot counts as open when any entry in Open equals pos + 1, and resource then
            // switches to the open-spot sprite.
            var flag = false;
            var resource = "200525";
            for (int i = 0; i < open.Length; i++)
            {
                if (open[i] - 1 == pos)
                {
                    resource = "200526";
                    flag = true;
                    break;
                }
            }
            // The collider is disabled on closed spots, so TowerBuildOnClick cannot fire for them.
            var boxCollider = state.GetComponent<BoxCollider>();
            boxCollider.enabled = flag;
            state.GetComponentInChildren<UISprite>().spriteName = resource;
        }
    }

    IEnumerator DelayMakePixel(UISprite icon)
    {
        yield return null;
        icon.MakePixelPerfect();
    }

    private void BgOnClick(UISceneWidget widget)
    {
        // Background clicks close the most recently opened option panel and clear the selection.
        if(null != currentTowerSelect)
        {
            currentTowerPos = -1;
            currentTowerSelect.SetActive(false);
        }
    }

    private void TowerOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        GameObject option = Global.FindChild(widget.transform.parent, "Sprite_Option");
        // Set before the switch, so BgOnClick always targets the most recently clicked tower's
        // panel.
        currentTowerSelect = option;
        GameObject previousOption = null;
        // previousOption is the panel of the tower opened earlier, which is closed below when a
        // different tower is chosen.
        if (currentTowerPos != -1)
        {
            previousOption = Global.FindChild(towers[currentTowerPos].transform, "Sprite_Option");
        }
        switch (widget.transform.parent.name)
        {
            case "Tower1":
                // Clicking the tower that is already open closes its panel and clears the
                // selection without changing buildPos.
                if (currentTowerPos == 0)
                {
                    currentTowerPos = -1;
                    option.SetActive(false);
                    break;
                }
                // buildPos follows the opened tower, so Replace and Clear act on it.
                buildPos = 0;
                currentTowerPos = 0;
                if (null != previousOption)
                {
                    previousOption.SetActive(false);
                }
                option.SetActive(true);
                break;
            case "Tower2":
                if (currentTowerPos == 1)
                {
                    currentTowerPos = -1;
                    option.SetActive(false);
                    break;
                }
                buildPos = 1;
                currentTowerPos = 1;
                if (null != previousOption)
                {
                    previousOption.SetActive(false);
                }
                option.SetActive(true);
                break;
            case "Tower3":
                if (currentTowerPos == 2)
                {
                    currentTowerPos = -1;
                    option.SetActive(false);
                    break;
                }
                buildPos = 2;
                currentTowerPos = 2;
                if (null != previousOption)
                {
                    previousOption.SetActive(false);
                }
                option.SetActive(true);
                break;
            case "Tower4":
                if (currentTowerPos == 3)
                {
                    currentTowerPos = -1;
                    option.SetActive(false);
                    break;
                }
                buildPos = 3;
                currentTowerPos = 3;
                if (null != previousOption)
                {
                    previousOption.SetActive(false);
                }
                option.SetActive(true);
                break;
        }
    }

    private void TowerBuildOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        // 0 marks a fresh build for TowerBuildUIScene.
        flag = 0;
        // The spot's name maps Tower1_State through Tower4_State to positions 0-3.
        switch (widget.name)
        {
            case "Tower1_State":
                buildPos = 0;
                break;
            case "Tower2_State":
                buildPos = 1;
                break;
            case "Tower3_State":
                buildPos = 2;
                break;
            case "Tower4_State":
                buildPos = 3;
                break;
        }
        UIManager.Instance.SetVisible("Panel_TowerBuild");
    }
    private void TowerClearOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        // commonHandler runs the clear, while comfirnHandler only drops the selection.
        RechargeBox rechargeBox = UIManager.Instance.SetVisible<RechargeBox>("RechargeBox");
        rechargeBox.CommonPromptBox();
        rechargeBox.Content.text = "主公確定要拆除當前防禦塔嗎";
        rechargeBox.comfirnHandler = ClearCloseOnClick;
        rechargeBox.commonHandler = ConfirmClearOnClick;
    }
    private void TowerReplaseOnClick(UISceneWidget widget)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        // 1 marks a replacement. buildPos is pushed to TowerBuildUIScene now, and its TowerOnClick
        // copies it again from this scene.
        flag = 1;
        TowerBuildUIScene.buildPos = buildPos;
        UIManager.Instance.SetVisible("Panel_TowerBuild");
    }

    private void ClearCloseOnClick()
    {
        currentTowerPos = -1;
    }

    private void ConfirmClearOnClick()
    {
        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        // A clear needs no build panel, so this method sets the shared operation fields itself and
        // sends the request from here.
        TowerBuildUIScene.flag = 2;
        TowerBuildUIScene.buildPos = buildPos;
        // Expects a tower entry at buildPos; the Clear button only sits on a built tower's option
        // panel.
        int id = DataManager.Instanta.listDefCityInfo.Find(p => p.pos == buildPos).id;
        TowerBuildUIScene.towerId = id;
        SendRequest();
        GameManager.Instance.NetworkManager.SendCityDefend(TowerBuildUIScene.flag, TowerBuildUIScene.towerId, TowerBuildUIScene.buildPos);
    }

    /// <summary>
    /// Applies the server's answer to the operation recorded in TowerBuildUIScene's static fields
    /// and adjusts UserInfo.gold locally to match.
    /// </summary>
    protected override void ResponseHandler(SCPackage package)
    {
        UIManager.Instance.SetVisible("Panel_TowerBuild", false);

        switch (TowerBuildUIScene.flag)
        {
            case 0:
                GameManager.Instance.AudioManager.PlaySoundEffect("menu-jzsjwc");
                GameData.PBArmsProperty armsProper = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => p.ID == TowerBuildUIScene.towerId);
                // A build charges the new tower's Consumption and appends a local entry for its
                // slot.
                GameManager.Instance.UserInfo.gold -= armsProper.Consumption;
                warprotocol.SCCityDefInfo newCityDefend = new warprotocol.SCCityDefInfo();
                newCityDefend.id = TowerBuildUIScene.towerId;
                newCityDefend.pos = TowerBuildUIScene.buildPos;
                DataManager.Instanta.listDefCityInfo.Add(newCityDefend);
                PlayTween(createSucceed, towers[TowerBuildUIScene.buildPos].transform);
                SetTowerInfo(TowerBuildUIScene.buildPos, newCityDefend);
                break;
            case 1:
                GameManager.Instance.AudioManager.PlaySoundEffect("menu-jzsjwc");
                GameData.PBArmsProperty armsProper2 = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => p.ID == TowerBuildUIScene.towerId);
                // A replacement charges the new tower and refunds the old one's cost: with an old
                // cost of 300 and a new cost of 500, gold ends 200 lower.
                GameManager.Instance.UserInfo.gold -= armsProper2.Consumption;
                var cityDef = DataManager.Instanta.listDefCityInfo.Find(p => p.pos == TowerBuildUIScene.buildPos);
                if (null != cityDef)
                {
                    int id = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => p.ID == cityDef.id).Consumption;
                    GameManager.Instance.UserInfo.gold += id;
                    // The existing entry's id is swapped in place, so it keeps its position.
                    cityDef.id = TowerBuildUIScene.towerId;
                    PlayTween(changeSucceed, towers[TowerBuildUIScene.buildPos].transform);
                    SetTowerInfo(TowerBuildUIScene.buildPos, cityDef);
                }
                break;
            // Any other code is a clear. cityDef here is the variable declared in case 1, because
            // switch sections share one scope.
            default:
                GameManager.Instance.AudioManager.PlaySoundEffect("Battle-tapo");
                cityDef = DataManager.Instanta.listDefCityInfo.Find(p => p.pos == TowerBuildUIScene.buildPos);
                if (null != cityDef)
                {
                    int id = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => p.ID == cityDef.id).Consumption;
                    // A clear refunds the full Consumption of the removed tower.
                    GameManager.Instance.UserInfo.gold += id;
                    DataManager.Instanta.listDefCityInfo.Remove(cityDef);
                }
                // The clear effect goes on the empty-spot object, because the redraw below hides
                // the tower object.
                PlayTween(clearSucceed, towerStates[TowerBuildUIScene.buildPos].transform);
                SetTowerInfo(TowerBuildUIScene.buildPos, null);
                currentTowerPos = -1;
                UIManager.Instance.SetVisible("RechargeBox", false);
                break;
        }

        // Runs after every branch, so the displayed gold matches the local adjustment.
        wealthInfo.RefreshWealthLabel();
    }

    /// <summary>
    /// Reuses one particle object per effect: it is reparented onto the target slot, centred and
    /// restarted.
    /// </summary>
    void PlayTween(ParticleSystem particle,Transform newParent)
    {
        particle.transform.parent = newParent;
        particle.transform.localPosition = Vector3.zero;
        particle.gameObject.SetActive(true);
        particle.Play();
    }

    void OnDisable()
    {
        // Hides the wealth panel that AwakeInit made visible.
        wealthInfo.SetVisible(false);
    }

    void OnDestroy()
    {
        // Also destroys Panel_TowerBuild, whose TowerOnClick reads this scene's towers and
        // buildPos.
        base.OnDestroy();
        TowerBuildUIScene towerBuildUIScene = UIManager.Instance.GetUI<TowerBuildUIScene>("Panel_TowerBuild") as TowerBuildUIScene;
        if (towerBuildUIScene)
        {
            Destroy(towerBuildUIScene.gameObject);
        }
        towers = null;
        towerStates = null;
        currentTowerSelect = null;

        clearSucceed = null;
        createSucceed = null;
        changeSucceed = null;
    }

    /// <summary>
    /// Public entry to the empty-spot handler, for callers outside this class.
    /// </summary>
    public void ButtonOnClick(UISceneWidget widget)
    {
        TowerBuildOnClick(widget);
    }
}
