/*
 * Drives the defeat panel. On Awake it finds its buttons, fills in the player's icon, level and
 * experience, plays the fail sound and binds each button to a caller-supplied handler. Callers
 * configure it through chained Set* methods that return the same instance: they fill the two
 * reward slots and send the battle-finish request for the mode just played. Server replies arrive
 * through onMessageSuccessCallback, which stores a pvp report, credits world-boss rewards or
 * forwards arena results. For the commands it knows, onMessageFailCallback makes the same
 * SetBoxColliderActive call.
 */
using System;
using UnityEngine;
using XTool;
using warprotocol;
using PVPSystem;

public class UIBattleFailManager : GameBehaviour
{
    /// <summary>
    /// Button objects located by path in InitUI, where each also receives its click listener.
    /// </summary>
    GameObject btnHeroLv;
    GameObject btnHeroJob;
    GameObject btnHeroStar;
    GameObject btnHeroGet;

    GameObject btnSkillLv;

    GameObject btnReturn;

    GameObject btnSoldierChange;
    GameObject btnSoldierLv;
    GameObject btnSoldierGet;

    /// <summary>
    /// There are two reward slots: SetHonorScores and SetGolds write sprItem1, while SetScores and
    /// SetFoods write sprItem2, so a later setter on the same slot replaces the earlier one.
    /// </summary>
    [SerializeField]
    UISprite sprItem1;

    [SerializeField]
    UISprite sprItem2;

    /// <summary>
    /// Click handlers stored by the Set*CallBack methods; each stays null until set, and its
    /// listener checks for null before calling it with this panel's gameObject.
    /// </summary>
    Action<GameObject> returnHanel;
    Action<GameObject> heroLvHandle;
    Action<GameObject> heroJobHandle;
    Action<GameObject> heroStarHandle;
    Action<GameObject> heroGetHandle;
    Action<GameObject> skillLvHandle;
    Action<GameObject> soldierChangeHandle;
    Action<GameObject> soldierLvHandle;
    Action<GameObject> soldierGetHandle;


    public UIBattleFailManager() { }

    /// <summary>
    /// InitUI runs in Awake, so buttons, labels and listeners are in place as soon as the panel
    /// becomes active, before callers chain their setters.
    /// </summary>
    void Awake()
    {
        InitUI();
    }

    void OnDestroy()
    {
        sprItem2 = null;
        sprItem1 = null;
        btnHeroGet = null;
        btnHeroLv = null;
        btnHeroJob = null;
        btnHeroStar = null;
        btnSkillLv = null;
        btnReturn = null;
        btnSoldierChange = null;
        btnSoldierLv = null;
        btnSoldierGet = null;
    }

    void InitUI()
    {
        // Paths are relative to this object; if a child is missing, Find returns null and reading
        // .gameObject throws, which stops the rest of setup.
        btnHeroLv = transform.Find("FramePanel/AllBtn/btnHeroLv").gameObject;
        btnHeroJob = transform.Find("FramePanel/AllBtn/btnHeroJob").gameObject;
        btnHeroStar = transform.Find("FramePanel/AllBtn/btnHeroStar").gameObject;
        btnHeroGet = transform.Find("FramePanel/AllBtn/btnHeroGet").gameObject;
        btnSkillLv = transform.Find("FramePanel/AllBtn/btnSkillLv").gameObject;
        btnSoldierChange = transform.Find("FramePanel/AllBtn/btnSoldierChange").gameObject;
        btnSoldierLv = transform.Find("FramePanel/AllBtn/btnSoldierLv").gameObject;
        btnSoldierGet = transform.Find("FramePanel/AllBtn/btnSoldierGet").gameObject;
        btnReturn = transform.Find("FramePanel/btnOK").gameObject;
        // Player details are read from GameManager.Instance.UserInfo at creation time and are not
        // refreshed when the reward handlers later change gold or food.
        transform.Find("FramePanel/Player/heroIcon").GetComponent<UISprite>().spriteName = GameManager.Instance.UserInfo.iconId.ToString();
        transform.Find("FramePanel/Player/txtHeroLV").GetComponent<UILabel>().text = string.Format("Lv{0}",GameManager.Instance.UserInfo.lv);
        transform.Find("FramePanel/Player/txtHeroExp").GetComponent<UILabel>().text = string.Format("{0}/{1}", GameManager.Instance.UserInfo.exp, GameManager.Instance.UserInfo.nextExp);
        // exp is converted to float before dividing; for example, 30 of 120 gives a bar value of
        // 0.25.
        transform.Find("FramePanel/Player/barExp").GetComponent<UISlider>().value = GameManager.Instance.UserInfo.exp * 1.0f / GameManager.Instance.UserInfo.nextExp;

        GameManager.Instance.BattleAudioCache.PlaySoundEffect(Battle.Audio.AudioName.BattleFail, 7);

        // The hero buttons leave the panel visible while their handler runs.
        UIEventListener.Get(btnHeroLv).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            if (heroLvHandle != null)
            {
                heroLvHandle(gameObject);
            }
        };

        UIEventListener.Get(btnHeroJob).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            if (heroJobHandle != null)
            {
                heroJobHandle(gameObject);
            }
        };

        UIEventListener.Get(btnHeroStar).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            if (heroStarHandle != null)
            {
                heroStarHandle(gameObject);
            }
        };

        UIEventListener.Get(btnHeroGet).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            if (heroGetHandle != null)
            {
                heroGetHandle(gameObject);
            }
        };

        UIEventListener.Get(btnSkillLv).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            // The skill and soldier buttons hide the panel before calling their handler, so the
            // handler receives an inactive object.
            gameObject.SetActive(false);
            if (skillLvHandle != null)
            {
                skillLvHandle(gameObject);
            }
        };

        UIEventListener.Get(btnSoldierChange).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            gameObject.SetActive(false);
            if (soldierChangeHandle != null)
            {
                soldierChangeHandle(gameObject);
            }
        };

        UIEventListener.Get(btnSoldierLv).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            gameObject.SetActive(false);
            if (soldierLvHandle != null)
            {
                soldierLvHandle(gameObject);
            }
        };

        UIEventListener.Get(btnSoldierGet).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            gameObject.SetActive(false);
            if (soldierGetHandle != null)
            {
                soldierGetHandle(gameObject);
            }
        };

        // Return calls its handler first and then destroys the panel; Unity completes the Destroy
        // at the end of the frame, so the handler still gets a live object.
        UIEventListener.Get(btnReturn).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
            if (returnHanel != null)
            {
                returnHanel(gameObject);
            }
            Destroy(gameObject);
        };
    }

    /// <summary>
    /// Each setter returns this so that calls can be chained after the panel is created.
    /// </summary>
    public UIBattleFailManager SetReturnCallBack(Action<GameObject> callBack)
    {
        returnHanel = callBack;
        return this;
    }

    public UIBattleFailManager SetRestartCallBack(Action<GameObject> callBack)
    {
        return this;
    }

    public UIBattleFailManager SetHeroLvCallBack(Action<GameObject> callBack)
    {
        heroLvHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetHeroJobCallBack(Action<GameObject> callBack)
    {
        heroJobHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetHeroStarCallBack(Action<GameObject> callBack)
    {
        heroStarHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetHeroGetCallBack(Action<GameObject> callBack)
    {
        heroGetHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetSkillLvCallBack(Action<GameObject> callBack)
    {
        skillLvHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetSoldierChangeCallBack(Action<GameObject> callBack)
    {
        soldierChangeHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetSoldierLvCallBack(Action<GameObject> callBack)
    {
        soldierLvHandle = callBack;
        return this;
    }

    public UIBattleFailManager SetSoldierGetCallBack(Action<GameObject> callBack)
    {
        soldierGetHandle = callBack;
        return this;
    }

    /// <summary>
    /// Shows sprItem1 with a fixed sprite, resizes it to the sprite's native size and writes value
    /// into the slot's child label.
    /// </summary>
    public UIBattleFailManager SetHonorScores(int value)
    {
        sprItem1.gameObject.SetActive(true);
        sprItem1.spriteName = "200500";
        sprItem1.MakePixelPerfect();
        sprItem1.transform.GetComponentInChildren<UILabel>().text = value.ToString();
        return this;
    }

    /// <summary>
    /// Clears sprItem2's sprite and shows only the localized arena-score text formatted with value;
    /// unlike the other slot setters it does not call MakePixelPerfect.
    /// </summary>
    public UIBattleFailManager SetScores(int value)
    {
        sprItem2.gameObject.SetActive(true);
        sprItem2.spriteName = string.Empty;
        sprItem2.transform.GetComponentInChildren<UILabel>().text = string.Format(LanguageMgr.Get(R.Strings.txtArenaScoreCur), value);
        return this;
    }

    /// <summary>
    /// Same pattern as SetHonorScores, but on sprItem2 with its own sprite.
    /// </summary>
    public UIBattleFailManager SetFoods(int value)
    {
        sprItem2.gameObject.SetActive(true);
        sprItem2.spriteName = "201059";
        sprItem2.MakePixelPerfect();
        sprItem2.transform.GetComponentInChildren<UILabel>().text = value.ToString();
        return this;
    }

    /// <summary>
    /// Shares sprItem1 with SetHonorScores, so only whichever of the two runs last stays visible.
    /// </summary>
    public UIBattleFailManager SetGolds(int value)
    {
        sprItem1.gameObject.SetActive(true);
        sprItem1.spriteName = "201057";
        sprItem1.MakePixelPerfect();
        sprItem1.transform.GetComponentInChildren<UILabel>().text = value.ToString();
        return this;
    }

    /// <summary>
    /// Each Send* method enters the network-wait state through LoadNetWork(false, false), sends its
    /// request and returns at once; replies for the handled commands arrive later in the message
    /// callbacks.
    /// </summary>
    public UIBattleFailManager SendFinishCityPointBattleReq(CSPointFinishCombatReq rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendCityPointFlinshBattleReq(rb);
        return this;
    }

    public UIBattleFailManager SendFinishArenaBattleReq(CSCombatFinishReq rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendARenaFlinshBattleReq(rb);
        return this;
    }

    /// <summary>
    /// Only the type and hp fields of the request are forwarded.
    /// </summary>
    public UIBattleFailManager SendFinishUnionBossBattleReq(CSArmyGroupActive rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendUnionBossBattleEndReq(rb.type, rb.hp);
        return this;
    }

    /// <summary>
    /// The event id is read from DeityAnimalUIScene.eventInfo, which must be set before this call.
    /// </summary>
    public UIBattleFailManager SendFinishRandomBossBattleReq(int flag,int hp)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendDeityAnimalBattleOver(flag, hp, DeityAnimalUIScene.eventInfo.id);
        return this;
    }

    public UIBattleFailManager SendFinishWorldBossBattleReq(CSBossFinishCombatReq rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendWorldBossFinishCombatReq(rb);
        return this;
    }

    public UIBattleFailManager SendFinishBattleReq(CSRobCombat rb)
    {
        LoadNetWork(false, false);
        GameManager.Instance.NetworkManager.SendPvpFinishReq(rb);
        return this;
    }

    #region 协议处理
    void HandleSuccessTeamBattleData(SCTeamFinishCombatBroadcast data)
    {
        // Makes the same SetBoxColliderActive call with this panel's name that the failure handler
        // makes.
        SetBoxColliderActive(this.name, true);
        if (data.result == 1)
        {
            return;
        }
    }

    void HandleSuccessPvpData(SCRobFinishCombat data)
    {
        // robreport may be absent; it is logged as null in that case and added to MyCity.attreport
        // only when present.
        XDebug.Log("gold:" + data.money + "food:" + data.foods + ",name:" + (data.robreport != null ? data.robreport.name : null));
        if (data.robreport!=null)
        {
            GameManager.Instance.MyCity.attreport.Add(data.robreport);
        }
    }

    void HandleSuccessWorldBattleData(SCBossOpRsq data)
    {
        // For a big boss the reward comes from the reply: id 1 is shown and added as gold, id 6 is
        // shown and added as food, and other ids are ignored. A missing reply or prize returns
        // with no change. For a small boss the reply is not read, and the Gold stored in
        // WorldBossData is added without showing any slot.
        var rbsystem = BattleSystemControl.Instance.LoadBattleSystemData();
        if (rbsystem.WorldBossData.IsBigBoss)
        {
            if (data == null || data.bossprize == null)
            {
                return;
            }
            XDebug.Log("--->" + data.bossprize.id + "," + data.bossprize.num);

            if (data.bossprize.id == 1)
            {
                SetGolds(data.bossprize.num);
                GameManager.Instance.UserInfo.gold += data.bossprize.num;
            }
            else if (data.bossprize.id == 6)
            {
                SetFoods(data.bossprize.num);
                GameManager.Instance.UserInfo.food += data.bossprize.num;
            }
        }
        else
        {
            GameManager.Instance.UserInfo.gold += rbsystem.WorldBossData.Gold;   
        }
    }

    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        // Routes finish replies by command id; arena results go to UIPVPHelp with false, and
        // unknown ids only log an error.
        switch (packet.head.cmd)
        {
            //情报战斗
            case CS_CMD.CS_REQ_CMD_ROB_FINISH_COMBAT_REQ:
                XDebug.Log("消息回调成功: 战斗数据成功");
                HandleSuccessPvpData(packet.body.robopreq.finishcombat);
                break;
            //组队战斗
            case CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST:
                XDebug.Log("消息回调成功: 战斗数据成功");
                HandleSuccessTeamBattleData(packet.body.teamoprsq.finishcombatbroad);
                break;
            //竞技
            case CS_CMD.CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ:
                XDebug.Log("消息回调成功: 竞技战斗数据成功");
                UIPVPHelp.Instance.BattleOverData(false);
                break;
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ:
                XDebug.Log("消息回调成功: 世界boss战斗数据成功");
                HandleSuccessWorldBattleData(packet.body.bossrsq);
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }

    protected override void onMessageFailCallback(CS_CMD CS_CMD)
    {
        // Each known command's failure makes the same SetBoxColliderActive call with this panel's
        // name and true; unknown ids only log an error.
        switch (CS_CMD)
        {
            case CS_CMD.CS_REQ_CMD_ROB_FINISH_COMBAT_REQ:
                XDebug.Log("消息回调成功: 战斗数据成功");
                SetBoxColliderActive(this.name, true);
                break;
            //组队战斗
            case CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_BROADCAST:
                XDebug.Log("消息回调失败: 战斗数据");
                SetBoxColliderActive(this.name, true);
                break;
            //竞技战斗
            case CS_CMD.CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ:
                XDebug.Log("消息回调成功: 竞技战斗数据成功");
                SetBoxColliderActive(this.name, true);
                break;
            //世界boss战斗
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ:
                XDebug.Log("消息回调成功: 竞技战斗数据成功");
                SetBoxColliderActive(this.name, true);
                break;
            default:
                XDebug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    #endregion
}
