/*
 * Runs the panel for a monster event that players attack for rewards. The static members keep the
 * current event between panel instances. AnimalEventTrigger stores each incoming SCMonsterInfo.
 * Show applies the damage from a finished fight and decides whether to reopen the panel. An
 * instance wires its buttons in AwakeInit, builds reward icons, and draws the health bar from
 * eventInfo, so eventInfo must be set before the panel is created. Attacking sends a battle-over
 * request, and the CS_REQ_CMD_MONSTER_FINISH_COMBAT reply starts the boss fight, either through
 * ResponseHandler or, with no panel open, through _Response.
 */
using UnityEngine;
using System.Collections.Generic;
using cyletor;
using GameData;
using warprotocol;
using ProtoBuf;
using System;

public class DeityAnimalUIScene : UIScene
{
    /// <summary>
    /// The current event, shared by the static methods and every instance. AwakeInit and
    /// FlushSetInfo read it without a null check; Show sets it to null once the event is over.
    /// </summary>
    public static SCMonsterInfo eventInfo;
    /// <summary>
    /// Remaining reward count shown on the panel; Show takes one off per call, never going below 0.
    /// </summary>
    public static int surpRewardNum;
    /// <summary>
    /// Damage from the last fight, which Show subtracts from eventInfo.hp.
    /// </summary>
    public static int hp;
    /// <summary>
    /// Read only by _Response, to decide whether a finish-combat reply with no panel open starts
    /// the boss fight.
    /// </summary>
    public static bool startBattle;
    public bool tweenOpen = false;
    public static EventTrigger eventHandler;
    public GameObject bgGo;
    /// <summary>
    /// Prefab that Show loads in every branch and, for an ongoing event, also passes as the panel's
    /// return target.
    /// </summary>
    public static RESOURCES_LOAD_PREFABS resource;
    PBMonsterProperty monster;
    UISlider bloodSlider;
    UILabel Label_Percent;
    UILabel Label_SurpRewardNum;
    UILabel Label_SurpAttckNum;

    public delegate void EventTrigger(SCMonsterInfo info);

    /// <summary>
    /// Stores the info before invoking the handler, so the handler and any panel created later see
    /// the same event.
    /// </summary>
    public static void AnimalEventTrigger(SCMonsterInfo info)
    {
        eventInfo = info;

        if (eventHandler != null)
        {
            eventHandler(info);
        }
    }

    protected override void AwakeInit()
    {

        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
        GetWidget("Btn_SeekHelp").OnMouseClick = ShareOnClick;
        GetWidget("Btn_Att").OnMouseClick = AttackOnClick;
        // Reset to true on each awake; only AttackOnClick sets it to false.
        destroyFlag = true;

        Label_SurpRewardNum = Global.FindChild<UILabel>(transform, "Label_SurpRewardNum");
        Label_SurpAttckNum = Global.FindChild<UILabel>(transform, "Label_SurpAttckNum");

        // For someone else's event, the seek-help button and attack count are hidden, and the
        // description shows the owner's name.
        if (eventInfo.playerid != GameManager.Instance.UserInfo.uid)
        {

            GetWidget("Btn_SeekHelp").gameObject.SetActive(false);
            UILabel Label_Des = Global.FindChild<UILabel>(transform, "Label_Des");
            Label_Des.text = "["+eventInfo.name +"]发现的灵兽，赶紧帮忙打跑它，就能获得奖励啦";
            Label_SurpAttckNum.gameObject.SetActive(false);
        }
      
        // The indexer throws if monsterid is not in the local table; the monster's full HP is
        // needed as FlushSetInfo's divisor.
        monster = GameManager.Instance.LocalPBMonsterDicitionay[eventInfo.monsterid];
        ShowProp();

        // Looked up before FlushSetInfo, which writes to the slider and its label.
        bloodSlider = Global.FindChild<UISlider>(transform, "Logic/Slider_Blood");
        Label_Percent = Global.FindChild<UILabel>(bloodSlider.transform, "Label_Percent");

        FlushSetInfo();
    }

    void FlushSetInfo()
    {
        // Cast before dividing to avoid integer division. Example: hp 750 of 1000 gives 0.75 and
        // "75%"; the int cast truncates, so 0.999 shows 99%.
        float barVal = (float)eventInfo.hp / monster.HP;
        bloodSlider.value = barVal;
        Label_Percent.text = ((int)(barVal * 100)) + "%";

        Label_SurpRewardNum.text = surpRewardNum.ToString();
        Label_SurpAttckNum.text = eventInfo.attnum.ToString();
    }

    void Start()
    {
        Transform bg = Global.FindChild<Transform>(transform, "Bg");
        AdaptScreen(bg);
        
        // When tweenOpen is set, the panel starts at zero scale and its TweenScale is enabled, and
        // the ColliderTween object is activated.
        if (tweenOpen)
        {
            Transform tweenTrans = Global.FindChild<Transform>(transform, "Panel");
            tweenTrans.localScale = Vector3.zero;
            tweenTrans.GetComponent<TweenScale>().enabled = true;
            Global.FindChild(transform, "ColliderTween").SetActive(true);
        }
    }

    void OnEnable()
    {
        // bgGo follows the panel's enabled state; Unity's bool test on a GameObject is false once
        // it is destroyed.
        if (bgGo)
        {
            bgGo.SetActive(true);
        }
    }

    void OnDisable()
    {
        if (bgGo)
        {
            bgGo.SetActive(false);
        }
    }

    void OnDestroy()
    {
        if (bgGo)
        {
            Destroy(bgGo);
        }
        bgGo = null;
        bloodSlider = null;
        Label_Percent = null;
        Label_SurpRewardNum = null;
        Label_SurpAttckNum = null;
    }

    void ShowProp()
    {
        GameObject propOriGo = Global.FindChild(transform, "Prop");
        UIGrid propGrid = Global.FindChild<UIGrid>(transform, "Logic/Props");

        // Icons come only from the therion entry with key 1; if it is missing, no reward icons are
        // created.
        if (GameManager.Instance.localPBTherionProperty.ContainsKey(1))
        {
            PBTherionProperty therion = GameManager.Instance.localPBTherionProperty[1];
            // Example: if the reward splits into "110001:1", "120005:3" and "110001:2", FilterProp
            // gives [110001, 120005], with duplicates dropped and first-seen order kept.
            List<int> propList = FilterProp(DataManager.Instanta.TrimEnd(therion.reward, '|'));

            for (int i = 0; i < propList.Count; i++)
            {
                // Each icon is a clone of the Prop template, added under the grid and activated.
                GameObject propGo = NGUITools.AddChild(propGrid.gameObject, propOriGo);
                propGo.SetActive(true);
                SetProp(propGo, propList[i]);
            }
        }
    }

    List<int> FilterProp(string[] goodsIds)
    {
        List<int> propList = new List<int>();

        for (int i = 0; i < goodsIds.Length; i++)
        {
            int[] goodsIdAndNum = DataManager.Instanta.StrConvertInts(goodsIds[i], ':');
            if (!propList.Contains(goodsIdAndNum[0]))
            {
                propList.Add(goodsIdAndNum[0]);
            }

        }
        return propList;
    }

    void SetProp(GameObject go, int id)
    {
        UISprite spr = Global.FindChild<UISprite>(go.transform, "Sprite_HeroIcon");
        UISprite spr1 = Global.FindChild<UISprite>(go.transform, "Sprite_Icon");

        // A generals-table id shows the hero sprite; any other id is looked up in the item table,
        // which throws if the id is in neither.
        if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey(id))
        {
            spr.gameObject.SetActive(true);
            spr1.gameObject.SetActive(false);

            PBGeneralsProperty generals = GameManager.Instance.LocalPBGeneralsDictionary[id];
            spr.spriteName = generals.Resources.ToString();
        }
        else
        {
            spr.gameObject.SetActive(false);
            spr1.gameObject.SetActive(true);

            PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[id];
            spr1.spriteName = item.Icon.ToString();
        }
    }

    void ShareOnClick(UISceneWidget widget)
    {
        // The CS_REQ_CMD_MONSTER_INFO_SHARE_REQ reply is handled in ResponseHandler with a quick
        // prompt.
        SendRequest();
        GameManager.Instance.NetworkManager.SendDeityAnimalSharde();
    }

    void AttackOnClick(UISceneWidget widget)
    {
        // With no hero positions set, an error prompt is shown and no request is sent.
        if (GameManager.Instance.HeroPos.Count == 0)
        {
            GameObject _errorPrompt = GameTool.Tool.LoadPrefab("Prefabs/HeroPage/ErrorPrompt", UIRoot.list[0].transform);
            _errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(_errorPrompt, ErrorType.warning, ERRNO.CE_POSITION_SET);
        }
        else
        {
            destroyFlag = false;
            SendRequest();
            // Sends zeros plus the event id; the CS_REQ_CMD_MONSTER_FINISH_COMBAT reply reaches
            // ResponseHandler, which calls IntoBattle.
            GameManager.Instance.NetworkManager.SendDeityAnimalBattleOver(0, 0, eventInfo.id);
        }
    }

    void IntoBattle()
    {
        // The fight starts with the monster's remaining hp, not its full HP.
        BattleSystemHelper.Instance.InitRandomBoss(eventInfo.monsterid, eventInfo.hp);
    }

    /// <summary>
    /// Passes the package to the open panel if there is one. Otherwise only the finish-combat reply
    /// is handled: on failure it shows the error text, and on success it starts the fight if
    /// startBattle is set.
    /// </summary>
    public static void _Response(SCPackage package)
    {
        UIScene ui = UIManager.Instance.GetUI("Panel_DeityAnimal");

        if (ui)
        {
            ui.Response(package);
        }
        else
        {
            switch (package.head.cmd)
            {
                case CS_CMD.CS_REQ_CMD_MONSTER_FINISH_COMBAT:
                    if (package.head.errno != (int)ERRNO.SC_SUCCESS)
                    {
                        // Used when the errno has no entry in LocalPBErrorCode.
                        string msg = "未定义消息";
                        if (GameManager.Instance.LocalPBErrorCode.ContainsKey(package.head.errno))
                        {
                            msg = GameManager.Instance.LocalPBErrorCode[package.head.errno].text;
                        }

                        ExtraHelper.PromptBox(msg);
                    }
                    else
                    {
                        if(startBattle)
                        {
                            BattleSystemHelper.Instance.InitRandomBoss(eventInfo.monsterid,eventInfo.hp);
                        }
                    }
                    break;
            }
        }
    }

    //功能描述：显示灵兽面板和显示第二灵兽面板
    public static void Show()
    {
        surpRewardNum--;
        if (surpRewardNum < 0)
        {
            surpRewardNum = 0;
        }

        if (eventInfo != null)
        {
            // For the owner, the fight's damage and one attack are taken off, each clamped at 0.
            // Example: hp 800, damage 500 and attnum 2 leave 300 and 1, so the panel is shown
            // again. Damage of 900 leaves hp at 0, which shows the first prompt and clears
            // eventInfo.
            if (eventInfo.playerid == GameManager.Instance.UserInfo.uid)
            {
                eventInfo.hp -= hp;
                if (eventInfo.hp < 0)
                {
                    eventInfo.hp = 0;
                }
            
                eventInfo.attnum--;
                if (eventInfo.attnum < 0)
                {
                    eventInfo.attnum = 0;
                }
            
                // hp is checked before attnum, so only one prompt appears.
                if (eventInfo.hp <= 0)
                {
                    ExtraHelper.PromptBox(LanguageMgr.Get(R.Strings.txtDeityAnimalDes_1));
                }
                else if (eventInfo.attnum <= 0)
                {
                    ExtraHelper.PromptBox(LanguageMgr.Get(R.Strings.txtDeityAnimalDes_3));
                }
                UIManager.Instance.LoadPrefab(resource);

                if(eventInfo.hp > 0 && eventInfo.attnum > 0)
                {
                    UIManager.Instance.SetVisible("Panel_DeityAnimal", true).SetRetrueSuperior(resource);
                }
                else
                {
                    eventInfo = null;
                }
            }
            else
            {
                // Non-owners never get the panel back; the event is cleared and only the resource
                // is loaded.
                eventInfo = null;
                UIManager.Instance.LoadPrefab(resource);
            }
        }else
        {
            eventInfo = null;
            UIManager.Instance.LoadPrefab(resource);
        }

        
        
    }

    protected override void ResponseHandler(SCPackage package)
    {
        switch (package.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_MONSTER_INFO_SHARE_PUSH:
                // Tests hp and attnum for exactly 0; each prompt closes the panel through Close
                // when dismissed.
                if (eventInfo.hp == 0)
                {
                    Prompt(LanguageMgr.Get(R.Strings.txtDeityAnimalDes_2), Close);
                }
                else if (eventInfo.attnum == 0)
                {
                    Prompt(LanguageMgr.Get(R.Strings.txtDeityAnimalDes_3), Close);
                }
                else
                {
                    FlushSetInfo();
                }
                break;
            case CS_CMD.CS_REQ_CMD_MONSTER_FINISH_COMBAT:
                IntoBattle();
                break;
            case CS_CMD.CS_REQ_CMD_MONSTER_INFO_SHARE_REQ:
                UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt").msg = "分享成功...";
                break;
        }
    }

    /// <summary>
    /// Wraps CloseOnClick as an Action that Prompt can call.
    /// </summary>
    void Close()
    {
        CloseOnClick(null);
    }

    void Prompt(string msg, Action handler)
    {
        
        // Works like ExtraHelper.PromptBox but uses depth 40 and attaches a close handler.
        GameObject prefab = Resources.Load<GameObject>(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox]);
        GameObject go = Global.FindChild(UIRoot.list[0].transform, "Camera");

        GameObject goParent = NGUITools.AddChild(go, prefab);
        PromptBox box = goParent.GetComponent<PromptBox>();
        box.Set(msg, 2, 40);
        box.handler = handler;
    }
    public static bool destroyFlag = true;
}
