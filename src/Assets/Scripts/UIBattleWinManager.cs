/*
 * Drives the battle victory panel through chained calls that each return the same instance. Init
 * fills the user's icon, level and experience from GameManager.UserInfo and wires the buttons.
 * Setters then fill the gold and food labels (or PVP scores in their place), hero tiles and drop
 * tiles. A Send* method sends the battle-finish request. The reply comes back through the
 * GameBehaviour message overrides, which pass it by command to a handler. Each handler updates the
 * labels and adds the rewards to UserInfo; a failed reply re-enables the box collider instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BattleSystemMachine;
using warprotocol;

// 战胜利界面
public class UIBattleWinManager : GameBehaviour
{
    [SerializeField]private UISprite heroIcon;
    [SerializeField]private UILabel txtHeroLv;	
    [SerializeField]private UILabel txtHeroExp;	
    [SerializeField]private UISlider heroExpSlider;	
	[SerializeField]private UILabel txtGold;
	[SerializeField]private UILabel txtFood;
	[SerializeField]private UIGrid gridRoot;
    [SerializeField]private UIGrid dropRoot;
	[SerializeField]private GameObject btnOK;
	[SerializeField]private GameObject btnReplay;
	[SerializeField]private GameObject heroItem;
    [SerializeField]private GameObject dropItem;

    /// <summary>
    /// Set by SetButtonEvent and SetButtonRePlayEvent and called from the click handlers that Init
    /// wires. If they are set after Init, the handlers still see them, because the handlers read
    /// the fields when clicked.
    /// </summary>
    private Action<GameObject> ButtonOKCallBack;
    private Action<GameObject> ButtonReplayCallBack;

    void Awake()
    {
        // Plays the victory sound as soon as the panel is created, before Init is called.
        var battleWin = Battle.Audio.AudioName.BattleWin;
        GameManager.Instance.BattleAudioCache.PlaySoundEffect(battleWin,5);
    }

    void OnDestroy()
    {
        heroIcon = null;
        txtHeroLv = null;
        txtHeroExp = null;
        heroExpSlider = null;
        txtGold = null;
        txtFood = null;
        gridRoot = null;
        btnOK = null;
        heroItem = null; 
        btnReplay = null;

        ButtonReplayCallBack = null;
        ButtonOKCallBack = null;
    } 

    public UIBattleWinManager Init()
    {
        heroIcon.spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        txtHeroLv.text = "Lv:" + GameManager.Instance.UserInfo.lv.ToString();
        txtHeroExp.text = GameManager.Instance.UserInfo.exp.ToString() + "/" + GameManager.Instance.UserInfo.nextExp.ToString();
        // Float division, e.g. exp 50 and nextExp 200 fill the slider to 0.25. A nextExp of 0
        // gives Infinity or NaN, not an exception.
        heroExpSlider.value = GameManager.Instance.UserInfo.exp * 1.0f / GameManager.Instance.UserInfo.nextExp;

        // Init replaces any onClick handler already on the button. A click plays the sound and
        // passes the whole panel, not the button, to the callback, then destroys the panel.
        UIEventListener.Get(btnOK).onClick = (GameObject go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
            if (ButtonOKCallBack != null)
            {
                ButtonOKCallBack(gameObject);
            }
            GameObject.Destroy(gameObject);
        };

        // The replay button is optional here; without it, only OK closes the panel.
        if (btnReplay != null)
        {
            UIEventListener.Get(btnReplay).onClick = (GameObject go) =>
                {
                    GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
                    if (ButtonReplayCallBack != null)
                    {
                        ButtonReplayCallBack(gameObject);
                    }
                    GameObject.Destroy(gameObject);
                };
        }

        return this;
    }

    public UIBattleWinManager SetWinGold(int gold)
    {
        txtGold.text = gold.ToString();
        return this;
    }

    public UIBattleWinManager SetWinFood(int food)
    {
        txtFood.text = food.ToString();
        return this;
    }

    public UIBattleWinManager SetUserIcon(int iconId)
    {
        heroIcon.spriteName = iconId.ToString();
        return this;
    }

    /// <summary>
    /// Shows only the level and empties the experience text and bar.
    /// </summary>
    public UIBattleWinManager SetUserLv(int lv) {
        txtHeroLv.text = "Lv:" + lv.ToString();
        txtHeroExp.text = string.Empty;
        heroExpSlider.value = 0;

        return this;
    }

    public UIBattleWinManager SetGoldActive(bool active)
    {
        txtGold.gameObject.SetActive(active);
        return this;
    }

    public UIBattleWinManager SetFoodActive(bool active)
    {
        txtFood.gameObject.SetActive(active);
        return this;
    }

	/// <summary>
	/// Uses the gold label for the honor score and changes the sprite of the first UISprite found
	/// on or under it.
	/// </summary>
	public UIBattleWinManager SetWinPVPHonorScores(int value)
	{
		txtGold.text = value.ToString();
		txtGold.transform.GetComponentInChildren<UISprite> ().spriteName = "200500";
		return this;
	}

	/// <summary>
	/// Uses the food label for a localized format string that takes the arena score, and clears its
	/// icon sprite.
	/// </summary>
	public UIBattleWinManager SetWinPVPScores(int value)
	{
		txtFood.text = string.Format (LanguageMgr.Get (R.Strings.txtArenaScoreCur), value);
		txtFood.transform.GetComponentInChildren<UISprite> ().spriteName = string.Empty;
		return this;
	}

    #region 按钮回调  
    public UIBattleWinManager SetButtonEvent(Action<GameObject> callback)
    {
        ButtonOKCallBack = callback;

        return this;
    }

    public UIBattleWinManager SetButtonRePlayEvent(Action<GameObject> callback)
    {
        ButtonReplayCallBack = callback;

        return this;
    }
    #endregion

    /// <summary>
    /// Adds one tile per entry under dropRoot, reading the child objects "Num" and "Name" from the
    /// prefab. Tiles are added to any already there, and an empty list only repositions the grid.
    /// </summary>
    public UIBattleWinManager SetDropItem(List<DropItemData> DropItemMap) {
        for (int i = 0, length = DropItemMap.Count; i < length; i++) {
            string Icon = DropItemMap[i].ItemIcon;
            int num = DropItemMap[i].Num;
            string nameStr = DropItemMap[i].Name;

            GameObject obj = NGUITools.AddChild(dropRoot.gameObject,dropItem);
            obj.GetComponent<UISprite>().spriteName = Icon;
            obj.transform.Find("Num").GetComponent<UILabel>().text = num.ToString();
            obj.transform.Find("Name").GetComponent<UILabel>().text = nameStr;
            obj.SetActive(true);
        }
        dropRoot.Reposition();

        return this;
    }

    /// <summary>
    /// Adds one tile per hero with the hero's icon and a quality frame, then lets the grid lay them
    /// out.
    /// </summary>
    public UIBattleWinManager SetWinHero(List<ActorProperty> heroList)
    {
        for (int i = 0, length = heroList.Count; i < length; i++) 
        {
            int id = heroList[i].HeroProperty.ID;
            string icon = heroList[i].HeroProperty.IconId.ToString();
            string qulityColor = SelectQulityColor(heroList[i].HeroProperty.Qulity);

            GameObject go = NGUITools.AddChild(gridRoot.gameObject, heroItem);
            go.transform.localPosition = Vector2.zero;
            go.transform.Find("Qulity").GetComponent<UISprite>().spriteName = qulityColor;
            go.GetComponent<UISprite>().spriteName = icon;
            go.SetActive(true);
        }

        gridRoot.Reposition();

        return this;

    }

    /// <summary>
    /// Each Send* method calls the base class's LoadNetWork first, then sends. The matching reply
    /// arrives in onMessageSuccessCallback or onMessageFailCallback.
    /// </summary>
    public UIBattleWinManager SendFinishCityPointBattleReq(CSPointFinishCombatReq rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendCityPointFlinshBattleReq(rb);

        return this;
    }

	public UIBattleWinManager SendFinishArenaBattleReq(CSCombatFinishReq rb)
	{
		LoadNetWork(false, false);
		GameManager.Instance.NetworkManager.SendARenaFlinshBattleReq(rb);
		return this;
	}

    /// <summary>
    /// 战斗公会Boss
    /// </summary>
    /// <param name="rb"></param>
    /// <returns></returns>
    public UIBattleWinManager SendFinishUnionBossBattleReq(CSArmyGroupActive rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendUnionBossBattleEndReq(rb.type, rb.hp);
        return this;
    }

    /// <summary>
    /// 战斗神兽
    /// </summary>
    /// <returns></returns>
    public UIBattleWinManager SendFinishRandomBossBattleReq(int flag,int hp)
    {
        LoadNetWork(false, false);
        // The id of the event is read from the static DeityAnimalUIScene.eventInfo, which must be
        // set when this is called.
        GameManager.Instance.NetworkManager.SendDeityAnimalBattleOver(flag, hp,DeityAnimalUIScene.eventInfo.id);
        return this;
    }

    public UIBattleWinManager SendFinishWorldBossBattleReq(CSBossFinishCombatReq rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendWorldBossFinishCombatReq(rb);
        return this;
    }

    public UIBattleWinManager SendFinishBattleReq(CSRobCombat rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendPvpFinishReq(rb);
        return this;
    }

    public UIBattleWinManager SendFinishTeamBattleReq(bool isWin, int battleNum)
    {
        // Passes true as the first argument to LoadNetWork, where the other Send* methods pass
        // false.
        LoadNetWork(true, false);
        GameManager.Instance.NetworkManager.SendTeamBattleFinishReq(isWin, battleNum);
        return this;
    }

    /// <summary>
    /// Gives the frame sprite name for quality 1 to 6. Any other value gives an empty string.
    /// </summary>
    private string SelectQulityColor(int qulity)
    {
        string str = string.Empty;
        switch (qulity)
        {
            case 1:
                str = "200307";
                break;
            case 2:
                str = "200308";
                break;
            case 3:
                str = "200309";
                break;
            case 4:
                str = "200310";
                break;
            case 5:
                str = "200311";
                break;
            case 6:
                str = "23299";
                break;
            default:
                break;
        }
        return str;
    }

    /// <summary>
    /// For a big boss, the reward comes from the server reply: prize id 1 goes to the gold label
    /// and user gold, id 6 to food, and any other id or a missing prize changes nothing. Otherwise
    /// the gold already stored in WorldBossData is added to the user's gold without updating a
    /// label.
    /// </summary>
    private void HandleSuccessWorldBattleData(SCBossOpRsq data) {
        UITodayHotPointData todayHotPointData = BattleSystemControl.Instance.LoadBattleSystemData().WorldBossData;

        if (todayHotPointData.IsBigBoss) {
            if (data == null||data.bossprize == null) {
                return;
            }
            XTool.XDebug.Log("--->" + data.bossprize.id+ "," + data.bossprize.num);

            if (data.bossprize.id == 1) {
                SetWinGold(data.bossprize.num);
                GameManager.Instance.UserInfo.gold += data.bossprize.num;
            } else if (data.bossprize.id == 6) {
                SetWinFood(data.bossprize.num);
                GameManager.Instance.UserInfo.food += data.bossprize.num;
            }
        } else {

            GameManager.Instance.UserInfo.gold += todayHotPointData.Gold;
        }
    }

    private void HandleSuccessTeamBattleData(SCTeamFinishCombatBroadcast data) {
        XTool.XDebug.Log("fail result:" + data.result +"," + data.discount);
        // A result of 1 ends the handler, so no drops are shown or granted.
        if (data.result == 1) {
            return ;
        }

        // A discount of 0 counts as 1, so the drop amounts stay as they are.
        int discount = data.discount == 0 ? 1 : data.discount;

        BattleSystemMachine.TeamData teamData = BattleSystemControl.Instance.LoadBattleSystemData().TeamData;

        // Each entry's num is a key into TeamDropItemMap. Its amount is multiplied by the
        // discount, e.g. 3 with discount 2 gives 6. The item is then granted to the player and
        // queued for display.
        for (int i = 0; i < data.oneindex.Count; i++) {
            int id = data.oneindex[i].num;
            BattleSystemMachine.DropItemData dropItemData = teamData.TeamDropItemMap[id];
            dropItemData.Num *= discount;
            teamData.DropItemMap.Add(dropItemData);
            XTool.XDebug.Log("组队掉落1：" + dropItemData.Id + "," + dropItemData.Num);
            XTool.XDebug.Log("组队掉落2：" + teamData.TeamDropItemMap[id].Id + "," + teamData.TeamDropItemMap[id].Num);

            CommonUtily.AddItem(dropItemData.Id, dropItemData.Num, LanguageMgr.Get(R.Strings.txtTeamBattleJL));

        }

        SetDropItem(teamData.DropItemMap);

        // Cleared after the tiles are built, so the next team battle starts with no drops left
        // over.
        teamData.DropItemMap.Clear(); 

    } 

    private void HandleSuccessPvpData(SCRobFinishCombat data) {
        XTool.XDebug.Log("gold:" + data.money + "food:" + data.foods + ",name:" + (data.robreport != null ? data.robreport.name : string.Empty));

        SetWinGold(data.money);
        SetWinFood(data.foods);

        GameManager.Instance.UserInfo.gold += data.money;
        GameManager.Instance.UserInfo.food += data.foods;


        // The report is appended to the city's attack reports only if the reply has one.
        if (data.robreport != null) {
            GameManager.Instance.MyCity.attreport.Add(data.robreport);
        }

        // Only positive amounts go to the profiler.
        if (data.money > 0) {
            ChannelManager.Instance.profilerTool.GiveCoinBonus(data.money);
        }
        if (data.foods > 0) {
            ChannelManager.Instance.profilerTool.GiveFoodBonus(data.foods);
        }
    }

    /// <summary>
    /// Passes each reply to the handler for its command. The arena reply gives control to the PVP
    /// helper, and an unknown command only logs an error.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd) 
        {
            case CS_CMD.CS_REQ_CMD_ROB_FINISH_COMBAT_REQ: 
                XTool.XDebug.Log("消息回调成功: 战斗数据成功",true);
                HandleSuccessPvpData(packet.body.robopreq.finishcombat);
                break; 
            case CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST:
                XTool.XDebug.Log("消息回调成功: 战斗数据成功", true);
                HandleSuccessTeamBattleData(packet.body.teamoprsq.finishcombatbroad);
                break;
            case CS_CMD.CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ://竞技场战斗结束

                XTool.XDebug.Log("消息回调成功: 竞技战斗数据成功",true);
				PVPSystem.UIPVPHelp.Instance.BattleOverData (true);

                break;
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ:
                XTool.XDebug.Log("消息回调成功: 世界boss战斗数据成功", true);
                HandleSuccessWorldBattleData(packet.body.bossrsq);
                break;
            default:
                XTool.XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    /// <summary>
    /// Every known command re-enables the box collider for this object's name so the player can act
    /// again after a failed request.
    /// </summary>
    protected override void onMessageFailCallback(CS_CMD CS_CMD)
    {
        switch (CS_CMD)
        {
            case CS_CMD.CS_REQ_CMD_ROB_FINISH_COMBAT_REQ: 
                XTool.XDebug.Log("消息回调失败: 战斗数据",true);
                SetBoxColliderActive(name, true);
                break;
            case CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST:
                XTool.XDebug.Log("消息回调失败: 战斗数据", true);
                SetBoxColliderActive(name, true);
                break;
            case CS_CMD.CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ:
                XTool.XDebug.Log("消息回调失败: 竞技战斗数据",true);
                SetBoxColliderActive(name, true);
                break;
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ:
                XTool.XDebug.Log("消息回调成功: 竞技战斗数据成功", true);
                SetBoxColliderActive(name, true);
                break;
            default:
                XTool.XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
}
