/*
 * Runs the stronghold battlefield screen. It asks the server for the whole battlefield, draws each
 * stronghold's defender and attacker bars and the march lines between points, and opens a panel
 * listing one stronghold's defenders and attackers. Clicks go through OnClickButton, which mostly
 * calls LoadNetWork and sends a request through GameManager.Instance.NetworkManager. Replies and
 * broadcasts come back through onMessageSuccessCallback, switched on the command id. The
 * all-points reply fills AllPointInfo, and later broadcasts swap single points in it through
 * OneStrongholdDataMaintenance before MakeStrongholdList redraws the bars. Several one-second
 * InvokeRepeating timers count cached values down in place, and static fields carry state from one
 * instance of this screen to the next.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameData; 
using warprotocol;
using Common.Audio;
using System.Linq;
using StrongholdDefeated = warprotocol.SCPointFinishCombatBroad;
using GameTool;


public class StrongholdManager : GameBehaviour
{
    GameObject HeroInfoManarge;
    List<GameObject> goList = new List<GameObject>();  
    private GameObject StrongholdHelpUI;                                                      
    private GameObject StrongholdRulesUI;
    
    
    private GameObject PlunderBtnFlag;
    /// <summary>
    /// Snapshot of the whole battlefield from the all-points reply. Broadcasts replace single
    /// entries of onepoint, and StrongholdBattleTimer decrements lefttime in place. It is null
    /// until that reply arrives, and it stays null if the player has no army.
    /// </summary>
    private SCPointInfoRsq AllPointInfo;
    /// <summary>
    /// 作为标记的 物体是否被选中
    /// </summary>
    private bool isFlagSignature = false;
    /// <summary>
    /// 城池类型 
    /// </summary>
    public static int CurrStrongholdType = 1;
    /// <summary>
    /// Static, so it survives when this screen is destroyed and recreated. Nonzero makes Start show
    /// the occupying army's name instead of requesting battlefield data, and makes
    /// RefreshRewardChest switch every stronghold to chest mode.
    /// </summary>
    public static int HoldStrongholdArmyid = 0;                                             //占领据点军团id
    /// <summary>
    /// 城池类型
    /// </summary>
    private int cityType = 0;

    private int cityId;
    private bool isLoadNetWork = false;
    private int refreshType;                                                                //刷新类型
    private List<PBplunderProperty> plunderList = null;                                           //掠夺队列
    private int lootedUid;                                                                  //被掠夺uid
    private int garrisonIndex;                                                             //部队编号
    private int plunderIndex;                                                               //掠夺目标编号
    /// <summary>
    /// True while the local player's own march line exists, and Stronghold clicks are ignored then.
    /// RefreshTravelRoutes and RadioBeganMarching set it; ReturnStrongholdAllInfo and the player's
    /// own finish-march broadcast clear it.
    /// </summary>
    private bool isInMarch = false;

    /// <summary>
    /// Occupying army name shown by Start when HoldStrongholdArmyid is nonzero.
    /// </summary>
    public static string HoldStrongholdArmyName;
    /// <summary>
    /// 我所处的城池ID
    /// </summary>
    [HideInInspector]
    public int CurrMyStrongholdId;
    /// <summary>
    /// Length of the collecting cycle, read from armycycle of CurrMyStrongholdId when the one-point
    /// reply arrives. It is the denominator of the collect bars: with armycycle 600 and lefttime
    /// 150 the bar shows (600-150)/600 = 0.75.
    /// </summary>
    private int collectTime;
    /// <summary>
    /// Stronghold last clicked. It is read back by OperationBtn, AttackBtn and the start-combat
    /// reply, which passes it to the battle system as CityId.
    /// </summary>
    private int strongholdId;                               //据点id
    private int defuid;                                     //防守方uid
    /// <summary>
    /// Static list of chest cooldowns, one entry per point. A claim adds an entry or resets it to
    /// that point's rewardcycle, and StrongholdBattleRewardTimer counts lefttime down every second.
    /// </summary>
    public static List<SCPointWInPlayerRewardInfo> RewardinfoList = new List<SCPointWInPlayerRewardInfo>();

    /// <summary>
    /// Id read from the chest's sibling Id label, the same id the stronghold button shows. The
    /// reward reply uses it as the key into LocalPBStrongPointDictionary to read the reward string.
    /// </summary>
    private int strongRewardId;                             //领取宝箱类型

    /// <summary>
    /// Static. AttackBtn sets it to the attacked stronghold. While it is nonzero,
    /// ReturnStrongholdAllInfo reopens that stronghold's panel once the screen is rebuilt.
    /// EndMarching resets it to 0 after the panel is drawn.
    /// </summary>
    public static int OpenStrongholdAgainstUI_strongholdId = 0;

    /// <summary>
    /// Chest button that was clicked. The reward reply reads its sibling Id label and parents the
    /// chest effect to it, so it must be set before that reply arrives.
    /// </summary>
    private Transform RewardBtnTran;

    /// <summary>
    /// Panel with five defender and five attacker slots for one stronghold. Start finds it among
    /// this object's siblings, not among its children.
    /// </summary>
    Transform StrongholdAgainstUI;

    /// <summary>
    /// Roles from the last one-point reply. StrongholdAgainstUIShowTimeTimer decrements their
    /// lefttime and gotime in place.
    /// </summary>
    List<OneRole> oneroleList;

    /// <summary>
    /// Cached start-march broadcast, stored just before RadioBeganMarching reads it.
    /// </summary>
    SCPointStartMarchBroad startmarchbroad;

    /// <summary>
    /// Cached one-point reply, stored just before EndMarching reads it.
    /// </summary>
    SCPointOnePoint ontpointrsq;

    /// <summary>
    /// Scratch positions written and read only by RefreshTravelRoutes.
    /// </summary>
    private Vector3 fromPosition = Vector3.zero;
    private Vector3 toPosition = Vector3.zero;

    void Start()
    {
        ChatContentUIScene.ShowArmyBattleChat(true);

        // Zero means no occupying army is recorded, so live battlefield data is requested and the
        // reply arrives as POINT_ALL_POINT_INFO_REQ. Otherwise the top timer label shows the
        // occupier in a larger font instead of the countdown.
        if (HoldStrongholdArmyid == 0)
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendAllStrongholdInfoReq();
        }
        else
        {
            transform.Find("FramePanel/Top/TopTimer").GetComponent<UILabel>().text = string.Format("{0}占領", HoldStrongholdArmyName);
            transform.Find("FramePanel/Top/TopTimer").GetComponent<UILabel>().fontSize = 35;
        }
        
        // Must be found before any callback uses the panel, since nearly every refresh path reads
        // StrongholdAgainstUI.
        StrongholdAgainstUI = transform.parent.Find("StrongholdAgainstUI");

        //禁用按钮动画
        transform.Find("FramePanel/Down/ReturnBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("FramePanel/Down/BattlefieldReportBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("FramePanel/Down/StrongholdRulesBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("FramePanel/Down/StrongholdInfo/HelpBtn").GetComponent<UIButton>().tweenTarget = null;
        transform.Find("BGPanel/MapGround").GetComponent<UIButton>().tweenTarget = null;
        StrongholdAgainstUI.Find("FramePanel/ReturnStrongholdBtn").GetComponent<UIButton>().tweenTarget = null;

        // The transition overlay is shown and every TweenPosition and TweenAlpha under it restarts
        // from its beginning. TweenTransitionLoadingFinishing hides the overlay again.
        transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(true);

        foreach (var item in transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenPosition>())
        {
            item.enabled = true;
            item.ResetToBeginning();
        }
        foreach (var item in transform.Find("FramePanel/TransitionLoading").GetComponentsInChildren<TweenAlpha>())
        {
            item.enabled = true;
            item.ResetToBeginning();
        }


        // Writes each stronghold button's Id and name labels. The Stronghold click parses that Id
        // label, so this must run before any click.
        RefreshRewardChest();
    }


    /// <summary>
    /// One handler for this screen and for the popups it wires up. It dispatches on the clicked
    /// GameObject's name, so renaming objects changes which case runs. That includes the runtime
    /// rename of ReturnBtn to TroopWithdrawalBtn.
    /// </summary>
    public void OnClickButton(GameObject go)
    {

        // Return and close buttons play their own sounds in their cases below. Children of
        // RightTab play none here.
        if (go.name!="ReturnBtn"&&go.name!="CloseBtn"&&go.transform.parent.name!="RightTab")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }

        
        //开启行军  部队撤退或据点选中  时  关闭操作按钮
        if (go.transform.Find("OperationBtn") == null || !go.transform.Find("OperationBtn").gameObject.activeSelf)
        {
            // Reached when the clicked object has no OperationBtn child or its OperationBtn is
            // hidden. It hides every visible OperationBtn, so a newly selected stronghold ends up
            // the only one showing its button. Clicking a stronghold whose button is already shown
            // skips this loop, and the toggle below hides it.
            for (int i = 0; i < transform.Find("FramePanel/Strongholds").childCount; i++)
            {
                if (transform.Find("FramePanel/Strongholds").GetChild(i).Find("OperationBtn").gameObject.activeSelf)
                {
                    transform.Find("FramePanel/Strongholds").GetChild(i).Find("OperationBtn").gameObject.SetActive(false);
                }
            }
        }

        switch (go.name)
        {
            case "Stronghold"://据点按钮

                // While the player's own march runs, selecting strongholds does nothing.
                if (isInMarch)
                {
                    return;
                }

                go.transform.Find("OperationBtn").gameObject.SetActive(!go.transform.Find("OperationBtn").gameObject.activeSelf);
                strongholdId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);

                // Relies on AllPointInfo having been filled by the all-points reply.
                OnePoint onepoint = AllPointInfo.onepoint.Find(x => x.pointid == strongholdId);

                go.transform.GetComponent<UIButton>().tweenTarget = null;


                // The sprite chosen here is the state the OperationBtn case reads. One sprite
                // appears when the player is among this point's defenders, and its click requests
                // the point's info. The other sprite's click starts a march.
                if (onepoint.defoneid.Find(x=>x.uid==GameManager.Instance.UserInfo.uid)!=null)
                {
                    go.transform.Find("OperationBtn").GetComponent<UISprite>().spriteName = "200464";
                }
                else
                {
                    go.transform.Find("OperationBtn").GetComponent<UISprite>().spriteName = "200471";
                }


                break;
            case "OperationBtn":

                if (go.transform.GetComponent<UISprite>().spriteName == "200464")
                {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendStrongholdInfoReq(strongholdId);
                }
                else
                {
                    // Cross-line rule. With no current stronghold (CurrMyStrongholdId 0) only
                    // type-1 points may be targeted; otherwise the target's type may differ from
                    // the current point's by at most 1. Example: standing on type 2 and targeting
                    // type 4 gives |4-2| = 2 > 1, so the warning shows and nothing is sent.
                    if ((CurrMyStrongholdId == 0 && GameManager.Instance.LocalPBStrongPointDictionary[strongholdId].type > 1) || (CurrMyStrongholdId > 0 && Mathf.Abs(GameManager.Instance.LocalPBStrongPointDictionary[strongholdId].type - GameManager.Instance.LocalPBStrongPointDictionary[CurrMyStrongholdId].type) > 1))
                    {
                        // The prompt's default clone name is used to keep only one warning on
                        // screen at a time.
                        if (GameObject.Find("ErrorPrompt(Clone)") == null)
                        {
                            GameObject errorPrompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                            errorPrompt.GetComponent<ErrorPromptControl>().initErrorControl(this.transform.root.gameObject, ErrorType.warning, "不能跨線行軍"); 
                        }
                        
                        return;
                    }


                    LoadNetWork();
                    // The march is drawn when the START_MARCH broadcast reaches
                    // onMessageSuccessCallback, for this player as for any other.
                    GameManager.Instance.NetworkManager.SendStrongholdStartMarchrReq(CurrMyStrongholdId, strongholdId);
                }

                break;

            case "MapGround"://据点地图空白处点击

                

                break;
            case "TroopWithdrawalBtn"://部队撤退

                // This name exists only after ReturnStrongholdAllInfo or RadioBeganMarching has
                // renamed ReturnBtn.
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStrongholdTroopWithdrawalReq(CurrMyStrongholdId);

                break;
            case "ReturnStrongholdBtn":

                // RefreshAgainstUIInfo sets this sprite. A player who is not a defender of the
                // shown point gets the sprite whose click sends a withdrawal; a defender's click
                // only hides the panel.
                if (StrongholdAgainstUI.Find("FramePanel/ReturnStrongholdBtn").GetComponent<UISprite>().spriteName == "200724")
                {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendStrongholdTroopWithdrawalReq(CurrMyStrongholdId);
                }
                else
                {
                    StrongholdAgainstUI.gameObject.SetActive(false);
                }

                break;
            case "BattlefieldReportBtn"://战场报告
                 
                // The battlefield report opens under this screen and is told which prefab to
                // return to.
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.BattlefieldReportManager], transform).transform.GetComponent<BattlefieldReportManager>().ShowStrongholdbattlePanel(RESOURCES_LOAD_PREFABS.StrongholdManager);
              
                break;
            case "StrongholdRulesBtn":
                
                // The rules popup's CloseBtn is routed back here. The CloseBtn case removes the
                // popup by destroying the button's direct parent.
                StrongholdRulesUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.StrongholdRulesUI], transform.Find("FramePanel"));
                UIEventListener.Get(StrongholdRulesUI.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
               
                break;
            case "HelpBtn":

                // Unlike the rules popup, the help popup is parented to this screen's parent. It
                // is named so that CloseBtn can recognise it three levels up, and army battle chat
                // stays hidden while it is open.
                StrongholdHelpUI = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.StrongholdHelpUI],transform.parent);
                StrongholdHelpUI.name = "StrongholdHelpUI";

                StrongholdHelpUI.transform.Find("BGPanel/BackBround").GetComponent<UIButton>().tweenTarget = null;
                UIEventListener.Get(StrongholdHelpUI.transform.Find("FramePanel/Sprites/CloseBtn").gameObject).onClick = OnClickButton;

                LoadingHelpContentUI(StrongholdHelpUI);

                ChatContentUIScene.ShowArmyBattleChat(false);
                break;
            case "AttackBtn":

                // The defender's uid comes from the UId label two levels up, written by
                // RefreshAgainstUIInfo. The static id is stored so the stronghold's panel reopens
                // when the screen is rebuilt after the fight.
                defuid = int.Parse(go.transform.parent.parent.Find("UId").GetComponent<UILabel>().text);
                OpenStrongholdAgainstUI_strongholdId = strongholdId;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendStrongholdStartBattleReq(strongholdId,defuid);
                break;
            case "RewardBtn":
                RewardBtnTran = go.transform;
                // The request carries the point id and the occupying army id, and the result comes
                // back as POINT_GET_REWARD_REQ.
                strongRewardId = int.Parse(go.transform.parent.Find("Id").GetComponent<UILabel>().text);
                LoadNetWork();

                
                GameManager.Instance.NetworkManager.SendGetRewardsStrongholdReq(strongRewardId, HoldStrongholdArmyid);
                
                break;
            case "RepatriationBtn":

                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                 
                // Closes open popups and hides the panel before loading the main-city prefab onto
                // this object.
                InitializeUI();
                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                break;
            case "CloseBtn":

                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);

                // The help popup's CloseBtn sits at FramePanel/Sprites/CloseBtn, so its third
                // ancestor is the root named StrongholdHelpUI. The rules and reward popups have
                // CloseBtn directly under their root, so their parent is destroyed.
                if (go.transform.parent.parent.parent.name == "StrongholdHelpUI")
                {
                    Destroy(StrongholdHelpUI);
                    ChatContentUIScene.ShowArmyBattleChat(true);
                }
                else
                {
                    Destroy(go.transform.parent.gameObject);
                }
                break;

            case "ReturnBtn":

                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                
                InitializeUI();
                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                break;
        }

    }

    

    /// <summary>
    /// 加载规则UI的帮助
    /// </summary>
    /// <param name="StrongholdHelpUI"></param>
    private void LoadingHelpContentUI(GameObject StrongholdHelpUI)
    {
        // Two row counters. Type-6 rewards fill ParticipationNumText0, 1 and so on, and every
        // other type fills ArmyFlagNumText0, 1 and so on, each in the order the rewards are met.
        int btnIndex = 0;   //参与值
        int item2Index = 0; //军团旗

        // Walks reward ids from Count down to 1, taking the keys to be 1..Count. At the first
        // missing id it returns, so every row not yet filled stays hidden. Example: keys {1,2,4}
        // give Count 3, id 3 is missing, and nothing is filled.
        for (int i = GameManager.Instance.LocalPBStrongRewardDictionary.Keys.Count; i > 0; i--)
        {
            if (!GameManager.Instance.LocalPBStrongRewardDictionary.ContainsKey(i))
            {
                return;
            }
            PBStrongRewardProperty strongReward = GameManager.Instance.LocalPBStrongRewardDictionary[i];

            if (strongReward.type == 6)
            {
                // The row label shows the reward's min-max range with the 點 suffix.
                StrongholdHelpUI.transform.Find("FramePanel/Rewards/ParticipationNumText" + btnIndex).GetComponent<UILabel>().text = string.Format("{0}-{1}點", strongReward.min, strongReward.max);

                // Entries look like id:num joined by '|'. Empty pieces, such as after a trailing
                // '|', are skipped, but j still counts them, so the slot index follows the piece's
                // position in the string. Example: "1:100|2:5|" fills child slots 0 and 1, and
                // piece 2 is skipped.
                string[] itemString = strongReward.item.Split('|');

                for (int j = 0; j < itemString.Length; j++)
                {
                    if (itemString[j].Length == 0)
                    {                        
                        continue;
                    }
                    int itemId = int.Parse(itemString[j].Split(':')[0]);

                    int itemNum = int.Parse(itemString[j].Split(':')[1]);

                    PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[itemId];

                    Transform itemTran = StrongholdHelpUI.transform.Find("FramePanel/Rewards/ParticipationNumText" + btnIndex).GetChild(j);
                    itemTran.GetComponent<UILabel>().text = string.Format("X{0}",itemNum);

                    // Ids 1, 2 and 6 use a sprite named after the id, with id 1 scaled to 0.8.
                    // Every other item uses its Icon from the item table at 0.4 scale.
                    if (itemId == 1)
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = "1";
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                        itemTran.Find("Icon").transform.localScale = new Vector3(0.8f, 0.8f);
                    }
                    else if (itemId == 2)
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = "2";
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                    }
                    else if (itemId == 6)
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = "6";
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                    }
                    else
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = item.Icon.ToString();
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                        itemTran.Find("Icon").transform.localScale = new Vector3(0.4f, 0.4f);
                    }
                    itemTran.gameObject.SetActive(true);
                }

                StrongholdHelpUI.transform.Find("FramePanel/Rewards/ParticipationNumText" + btnIndex).gameObject.SetActive(true);
                btnIndex++;
            }
            else
            {
                // Same layout as the type-6 branch, but the range label has no suffix.
                StrongholdHelpUI.transform.Find("FramePanel/Rewards/ArmyFlagNumText" + item2Index).GetComponent<UILabel>().text = string.Format("{0}-{1}", strongReward.min, strongReward.max);

                string[] itemString = strongReward.item.Split('|');

                for (int j = 0; j < itemString.Length; j++)
                {
                    if (itemString[j].Length == 0)
                    {
                        continue;
                    }
                    int itemId = int.Parse(itemString[j].Split(':')[0]);

                    int itemNum = int.Parse(itemString[j].Split(':')[1]);

                    PBItemProperty item = GameManager.Instance.LocalPBItemDictionary[itemId];

                    Transform itemTran = StrongholdHelpUI.transform.Find("FramePanel/Rewards/ArmyFlagNumText" + item2Index).GetChild(j);
                    itemTran.GetComponent<UILabel>().text =string.Format("X{0}" ,itemNum);

                    if (itemId == 1)
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = "1";
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                        itemTran.Find("Icon").transform.localScale = new Vector3(0.8f, 0.8f);
                    }
                    else if (itemId == 2)
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = "2";
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                    }
                    else if (itemId == 6)
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = "6";
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                    }
                    else
                    {
                        itemTran.Find("Icon").GetComponent<UISprite>().spriteName = item.Icon.ToString();
                        itemTran.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
                        itemTran.Find("Icon").transform.localScale = new Vector3(0.4f, 0.4f);
                    }
                    itemTran.gameObject.SetActive(true);
                }

              
                StrongholdHelpUI.transform.Find("FramePanel/Rewards/ArmyFlagNumText" + item2Index).gameObject.SetActive(true);

                item2Index++;
            }
            
        }
    }

    /// <summary>
    /// 刷新外层宝箱
    /// </summary>
    private void RefreshRewardChest()
    {

        // Buttons map to StrongPointList by child index, so the list needs at least as many
        // entries as there are stronghold buttons. The claim reply calls this again so the new
        // cooldown shows at once.
        for (int i = 0; i < transform.Find("FramePanel/Strongholds").childCount; i++)
        {
            PBStrongPointProperty strongholdData = GameManager.Instance.localPBStrongPoint.StrongPointList[i];
            transform.Find("FramePanel/Strongholds").GetChild(i).Find("Id").GetComponent<UILabel>().text = strongholdData.id.ToString();
            transform.Find("FramePanel/Strongholds").GetChild(i).Find("StrongholdName").GetComponent<UILabel>().text = strongholdData.name;

            transform.Find("FramePanel/Strongholds").GetChild(i).GetComponent<UIButton>().tweenTarget = null;

            transform.Find("FramePanel/Strongholds").GetChild(i).Find("OperationBtn").GetComponent<UIButton>().tweenTarget = null;
            transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn").GetComponent<UIButton>().tweenTarget = null;

            // Chest mode. The bars are hidden, the chest is shown, and the stronghold's own
            // collider is switched off so only the chest takes clicks.
            if (HoldStrongholdArmyid > 0)
            {
                transform.Find("FramePanel/Strongholds").GetChild(i).Find("StrongholdBar").gameObject.SetActive(false);

                transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn").gameObject.SetActive(true);
                transform.Find("FramePanel/Strongholds").GetChild(i).GetComponent<BoxCollider>().enabled = false;
                SCPointWInPlayerRewardInfo srinfo = RewardinfoList.Find(x => x.pointid == strongholdData.id);
                // A point with no entry in RewardinfoList keeps whatever chest label and collider
                // state it already has.
                if (srinfo != null)
                {
                    // A cooldown at or below zero hides the time and makes the chest clickable.
                    // Otherwise the time shows, the chest is blocked, and the shared countdown
                    // starts.
                    if (srinfo.lefttime <= 0)
                    {
                        transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn/RewardTime").gameObject.SetActive(false);
                        transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn").GetComponent<BoxCollider>().enabled = true;
                    }
                    else
                    {
                        transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn/RewardTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(srinfo.lefttime,true); ;
                        transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn/RewardTime").gameObject.SetActive(true);
                        transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn").GetComponent<BoxCollider>().enabled = false;

                        // The IsInvoking check keeps one repeating timer however many points are
                        // cooling down.
                        if (HoldStrongholdArmyid > 0 && !IsInvoking("StrongholdBattleRewardTimer"))
                        {
                            //宝箱奖励倒计时
                            InvokeRepeating("StrongholdBattleRewardTimer", 0, 1f);
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// 刷新外层宝箱倒计时
    /// </summary>
    private void StrongholdBattleRewardTimer()
    {
        // Each second it decrements every listed point's lefttime in place and unlocks the chest
        // at zero. It never cancels itself, so it runs until OnDestroy calls CancelInvoke, and
        // lefttime keeps falling below zero. Since the entries are static, the countdown carries
        // over to the next instance.
        for (int i = 0; i < transform.Find("FramePanel/Strongholds").childCount; i++)
        {
            PBStrongPointProperty strongholdData = GameManager.Instance.localPBStrongPoint.StrongPointList[i];

            SCPointWInPlayerRewardInfo srinfo = RewardinfoList.Find(x => x.pointid == strongholdData.id);

            if (srinfo != null)
            {
                srinfo.lefttime--;
                transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn/RewardTime").GetComponent<UILabel>().text = MainCityManarge.TimeFormat(srinfo.lefttime,true);
                if (srinfo.lefttime <= 0)
                {
                    transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn/RewardTime").gameObject.SetActive(false);
                    transform.Find("FramePanel/Strongholds").GetChild(i).Find("RewardBtn").GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// 战场剩余结束时间
    /// </summary>
    void StrongholdBattleTimer()
    {
        // The label is written first, then checked, then decremented. Example: lefttime 1 shows 1
        // and becomes 0; the next tick shows 0 and becomes -1; the tick after that writes -1,
        // resets it to 0, cancels the timer, hides the label and decrements once more to -1. The
        // Replace changes the hour unit in TimeFormat's output.
        transform.Find("FramePanel/Top/TopTimer").GetComponent<UILabel>().text = string.Format("剩餘結束時間:{0}" ,MainCityManarge.TimeFormat(AllPointInfo.lefttime,true).Replace("时","小时"));

        if (AllPointInfo.lefttime<0)
        {
            AllPointInfo.lefttime = 0;
            CancelInvoke("StrongholdBattleTimer");
            transform.Find("FramePanel/Top/TopTimer").gameObject.SetActive(false);
        }
        AllPointInfo.lefttime--;
    }

    private void StrongholdAgainstUIShowTimeTimer()
    {
        // Slots are assigned exactly as in RefreshAgainstUIInfo: defenders (type 0) and attackers
        // (type 1) each get the next slot of their side in list order. That keeps each role on the
        // row it was drawn in.
        int defIndex = 0;
        int attackIndex = 0;
        foreach (var item in oneroleList)
        {
            Transform tan = null;
            if (item.type == 0)
            {
                tan = StrongholdAgainstUI.Find("FramePanel/StrongholdAgainstDefender").GetChild(defIndex);

                if (item.lefttime<=0)
                {
                    tan.Find("CollectionIng").GetComponent<UILabel>().text = "已收取"; ;

                    tan.Find("CollectionIng/CollectBar").GetComponent<UISlider>().value = 1f;
                }
                else
                {
                    // Example: collectTime 600 and lefttime 150 give (600-150)/600 = 0.75.
                    tan.Find("CollectionIng/CollectBar").GetComponent<UISlider>().value = (float)(collectTime - item.lefttime) / (float)collectTime;
                    tan.Find("CollectionIng").GetComponent<UILabel>().text = string.Format("收取中 {0}"  ,MainCityManarge.OnlineGiftTimeFormat(item.lefttime));
                }
                item.lefttime--;
                defIndex++;
            }
            else if (item.type == 1)
            {
                tan = StrongholdAgainstUI.Find("FramePanel/StrongholdAgainstAttack").GetChild(attackIndex);
                // An attacker's gotime is held at 0 once it drops below zero. When that attacker
                // is the local player, the timer is cancelled and the method returns before the
                // later slots are updated.
                if (item.gotime < 0)
                {
                    item.gotime = 0;
                    if (item.uid == GameManager.Instance.UserInfo.uid)
                    {
                        CancelInvoke("StrongholdAgainstUIShowTimeTimer");
                        return;
                    }
                }
                tan.Find("AttackRestTimeText").GetComponent<UILabel>().text = string.Format("選擇攻打剩餘{0}秒" , item.gotime);
                item.gotime--;
                attackIndex++;
            }

            if (item.uid == GameManager.Instance.UserInfo.uid)
            {
                // Re-applied each tick so the player's own row keeps its highlighted background.
                tan.Find("Bg").GetComponent<UISprite>().spriteName = "200454";
            }
            tan.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 返回据点总信息
    /// </summary>
    private void ReturnStrongholdAllInfo()
    {
        // Full redraw after the all-points reply. It updates the counters, rebuilds the march
        // lines, finds the player's current point, switches the return button, starts the battle
        // timer and redraws the bars, then handles the reopen and playback follow-ups.
        transform.Find("FramePanel/Down/StrongholdInfo/ParticipateValueNumText").GetComponent<UILabel>().text = string.Format("當前個人參與值  {0}",AllPointInfo.actionval);
        transform.Find("FramePanel/Down/StrongholdInfo/ArmyFlagNumText").GetComponent<UILabel>().text = string.Format("當前軍團軍旗數  {0}" ,AllPointInfo.armyval);
        StrongholdAgainstUI.Find("FramePanel/ArmyFlagNumText").GetComponent<UILabel>().text = string.Format("當前軍團軍旗數 {0}" ,AllPointInfo.armyval);

        transform.Find("FramePanel/Top/CurrentParticipationText").GetComponent<UILabel>().text = string.Format("當前參與人數: {0}" , AllPointInfo.num);
       
        transform.Find("FramePanel/Top/CurrentParticipationText").gameObject.SetActive(true);

        // Old lines are destroyed and rebuilt from onmarch. isInMarch is reset first, so it turns
        // true again only if one of the marches is the player's.
        foreach (Transform item in transform.Find("FramePanel/MarchLines"))
        {
            Destroy(item.gameObject);
        }
        isInMarch = false;

        foreach (var item in AllPointInfo.onmarch)
        {
            RefreshTravelRoutes(item);
        }

        // CurrMyStrongholdId becomes the last point whose defenders include the player. If no
        // point does, it keeps its previous value.
        foreach (var item in AllPointInfo.onepoint)
        {
            if (item.defoneid.Find(x => x.uid == GameManager.Instance.UserInfo.uid) != null)
            {
                CurrMyStrongholdId = item.pointid;
            }
        }
        
        // Renaming makes OnClickButton treat the button as a withdrawal. The null check means this
        // happens once, since the old name no longer exists afterwards.
        if (CurrMyStrongholdId>0&& transform.Find("FramePanel/Down/ReturnBtn")!=null)
        {
            transform.Find("FramePanel/Down/ReturnBtn").name = "TroopWithdrawalBtn";
            transform.Find("FramePanel/Down/TroopWithdrawalBtn").GetComponent<UISprite>().spriteName = "200724";
            transform.Find("FramePanel/Down/TroopWithdrawalBtn").GetComponent<UISprite>().MakePixelPerfect();
        }

        // The check keeps a single battle countdown across repeated full refreshes.
        if (!IsInvoking("StrongholdBattleTimer"))
        {
            //战场剩余结束时间
            InvokeRepeating("StrongholdBattleTimer", 0, 1f);
        }

        MakeStrongholdList();

        if (OpenStrongholdAgainstUI_strongholdId > 0)
        {
            // CurrMyStrongholdId is set as well, because the one-point reply reads collectTime
            // through CurrMyStrongholdId.
            strongholdId = CurrMyStrongholdId = OpenStrongholdAgainstUI_strongholdId;
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendStrongholdInfoReq(OpenStrongholdAgainstUI_strongholdId);
        }

        // When the game is coming back from a battle playback aimed at this screen, the
        // battlefield report opens again.
        if (GameManager.Instance.PlaybackJumpSystem == PlaybackJumpSystem.Stronghold)
        {
            LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.BattlefieldReportManager], transform).transform.GetComponent<BattlefieldReportManager>().ShowStrongholdbattlePanel(RESOURCES_LOAD_PREFABS.StrongholdManager);
        }
    }

    //收到出发行军广播
    void RadioBeganMarching()
    {
        // A line is drawn for every player's march, not only the local player's.
        RefreshTravelRoutes(startmarchbroad.onemarch);

        // For the player's own march, stronghold selection is blocked and the return button
        // becomes the withdrawal button, as in ReturnStrongholdAllInfo.
        if (startmarchbroad.onemarch.uid == GameManager.Instance.UserInfo.uid)
        {
            isInMarch = true;

            if (transform.Find("FramePanel/Down/ReturnBtn")!=null)
            {
                transform.Find("FramePanel/Down/ReturnBtn").name = "TroopWithdrawalBtn";
                transform.Find("FramePanel/Down/TroopWithdrawalBtn").GetComponent<UISprite>().spriteName = "200724";
                transform.Find("FramePanel/Down/TroopWithdrawalBtn").GetComponent<UISprite>().MakePixelPerfect();
            }
            
        }
        // The start point's data is replaced (its departing defender is gone) and all bars are
        // redrawn.
        OneStrongholdDataMaintenance(startmarchbroad.startpoint);

        // If the panel is open for the point being left, its roles are fetched again.
        if (startmarchbroad.startpoint.pointid == CurrMyStrongholdId && StrongholdAgainstUI.gameObject.activeSelf)
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendStrongholdInfoReq(CurrMyStrongholdId);
        }

    }
    void EndMarching()
    {

        // Roles must be stored before RefreshAgainstUIInfo, which reads oneroleList. The reopen id
        // is cleared afterwards so later full refreshes do not reopen the panel again.
        oneroleList = ontpointrsq.onerole;
        RefreshAgainstUIInfo();

        OpenStrongholdAgainstUI_strongholdId = 0;

        Debug.LogError("行军结束的请求2");
    }

    protected override void onMessageSuccessCallback(SCPackage packet)
    {

        // Cases not listed are ignored. Broadcast cases may run before AllPointInfo is set;
        // OneStrongholdDataMaintenance checks for that, but the army-flag case does not.
        switch (packet.head.cmd)
        {
            case (CS_CMD.CS_REQ_CMD_POINT_ALL_POINT_INFO_REQ):

                // Without an army the player is told they will be sent back, and AllPointInfo
                // stays unset.
                if (GameManager.Instance.UserInfo.armyInfo==null)
                {
                    transform.Find("FramePanel/DefeatedMessageBox/Content").GetComponent<UILabel>().text = "你未加入軍團,你將被遣返.";
                    transform.Find("FramePanel/DefeatedMessageBox").gameObject.SetActive(true);

                    break;
                }

                AllPointInfo = packet.body.pointrsq.pointinforsq;
                ReturnStrongholdAllInfo();
                break;
            case (CS_CMD.CS_REQ_CMD_POINT_ADD_ARMY_FALG_BROAD)://增加军团旗数量给军团

                // The count is increased in place and both army-flag labels are updated.
                AllPointInfo.armyval += packet.body.pointrsq.addarmyflag.num;

                transform.Find("FramePanel/Down/StrongholdInfo/ArmyFlagNumText").GetComponent<UILabel>().text = string.Format("當前軍團軍旗數  {0}", AllPointInfo.armyval);
                StrongholdAgainstUI.Find("FramePanel/ArmyFlagNumText").GetComponent<UILabel>().text = string.Format("當前軍團軍旗數 {0}", AllPointInfo.armyval);
                break;
            case CS_CMD.CS_REQ_CMD_POINT_FINISH_BROAD:

                // When the battlefield ends, the dialog's OK callback closes popups and returns to
                // the main city.
                Action call = () => {
                    InitializeUI();
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                    return;
                };
                GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.txtLocalCityOver), call);

                break;

            case CS_CMD.CS_REQ_CMD_POINT_START_MARCH_BROAD:

                startmarchbroad = packet.body.pointrsq.startmarchbroad;
                RadioBeganMarching();
                break;
            case CS_CMD.CS_REQ_CMD_POINT_FINISH_MARCH_BROAD:

                SCPointFinishMarchBroad finishmarchbroad = packet.body.pointrsq.finishmarchbroad;

                // RefreshTravelRoutes names each line "MarchLine" plus the uid, so this removes
                // only the finishing player's line. Destroy is deferred to the end of the frame,
                // which lets the loop keep walking the children.
                foreach (Transform item in transform.Find("FramePanel/MarchLines"))
                {
                    if (item.name == "MarchLine" + finishmarchbroad.uid)
                    {
                        Destroy(item.gameObject);
                    }


                }

                // Result 0 means the march arrived. Any other result matters only to the local
                // player, who gets the capacity message.
                if (finishmarchbroad.result == 0)
                {
                    int strongholdIdTmp = finishmarchbroad.finishpoint.pointid;

                    if (finishmarchbroad.uid == GameManager.Instance.UserInfo.uid)
                    {
                        // The player is now at the finish point and its info is requested. If the
                        // panel is already open for that point, the check below sends a second
                        // request for the same point.
                        CurrMyStrongholdId = strongholdIdTmp;

                        isInMarch = false;
                        LoadNetWork(); 
                        GameManager.Instance.NetworkManager.SendStrongholdInfoReq(CurrMyStrongholdId);
                    }
                    OneStrongholdDataMaintenance(finishmarchbroad.finishpoint);

                    if (strongholdIdTmp == CurrMyStrongholdId && StrongholdAgainstUI.gameObject.activeSelf)
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendStrongholdInfoReq(CurrMyStrongholdId);
                    }
                }
                else if (finishmarchbroad.uid == GameManager.Instance.UserInfo.uid)
                {
                    transform.Find("FramePanel/DefeatedMessageBox/Content").GetComponent<UILabel>().text = "人數上限已滿,你將被遣返.";
                    transform.Find("FramePanel/DefeatedMessageBox").gameObject.SetActive(true);
                }


                break;
            case (CS_CMD.CS_REQ_CMD_POINT_ONE_INFO_REQ)://据点信息 This stronghold information
                // collectTime comes from CurrMyStrongholdId, not from the reply, so that id must
                // be the point whose info was requested.
                collectTime = GameManager.Instance.LocalPBStrongPointDictionary[CurrMyStrongholdId].armycycle;
                ontpointrsq = packet.body.pointrsq.ontpointrsq;
                EndMarching();
                break;

            case CS_CMD.CS_REQ_CMD_POINT_CANCEL_BROAD://踢出战场，军团解散 解散 
                SCPointCancelBroad cancelbroad = packet.body.pointrsq.cancelbroad;

                // For the local player, canceltype 0 returns straight to the main city, 1 reports
                // being kicked from the army, and 3 reports that preparation time is over. Any
                // other value does nothing here.
                if (cancelbroad.uid == GameManager.Instance.UserInfo.uid)
                {
                    if (cancelbroad.canceltype == 0)
                    {
                        InitializeUI();
                        LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                    }
                    else if (cancelbroad.canceltype == 1)
                    {
                        transform.Find("FramePanel/DefeatedMessageBox/Content").GetComponent<UILabel>().text = "你被踢出軍團,你將被遣返.";
                        transform.Find("FramePanel/DefeatedMessageBox").gameObject.SetActive(true);
                    }
                    else if (cancelbroad.canceltype == 3)
                    {
                        transform.Find("FramePanel/DefeatedMessageBox/Content").GetComponent<UILabel>().text = "備戰時間已過,你將被遣返.";
                        transform.Find("FramePanel/DefeatedMessageBox").gameObject.SetActive(true);
                    }
                    
                }
                else
                {
                    // Someone else left. If the panel is open for their point it is refreshed, and
                    // the point's bars are updated.
                    if (cancelbroad.pointid == CurrMyStrongholdId && StrongholdAgainstUI.gameObject.activeSelf)
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendStrongholdInfoReq(CurrMyStrongholdId);
                    }
                    OneStrongholdDataMaintenance(cancelbroad.finishpoint);

                }

                break;

            case CS_CMD.CS_REQ_CMD_POINT_START_COMBAT_BROAD://开始战斗
                // Both levels are checked before the broadcast body is read.
                if (packet.body.pointrsq != null && packet.body.pointrsq.startcombatbroad != null)
                {
                    SCPointStartCombatBroad combatbroad = packet.body.pointrsq.startcombatbroad;
                    if (combatbroad.pointid == CurrMyStrongholdId && StrongholdAgainstUI.gameObject.activeSelf)
                    {
                        LoadNetWork();
                        GameManager.Instance.NetworkManager.SendStrongholdInfoReq(CurrMyStrongholdId);
                    }
                }
                
                break;

            case CS_CMD.CS_REQ_CMD_POINT_FINISH_COMBAT_BROAD://结束战斗
                StrongholdDefeated fcombatbroad = packet.body.pointrsq.finishcombatbroad;

                // Only the player's current point matters here. If the player was the defender and
                // result is 0, the message box shows, the panel is hidden, and the return skips
                // the bar update below.
                if (fcombatbroad.pointid == CurrMyStrongholdId)
                {

                    if (fcombatbroad.result == 0 && fcombatbroad.defuid == GameManager.Instance.UserInfo.uid)
                    {
                        transform.Find("FramePanel/DefeatedMessageBox/Content").GetComponent<UILabel>().text = "你被敵方擊敗，已被遣返";
                        transform.Find("FramePanel/DefeatedMessageBox").gameObject.SetActive(true);

                        if (StrongholdAgainstUI.gameObject.activeSelf)
                        {
                            StrongholdAgainstUI.gameObject.SetActive(false);
                        }
                        
                        return;
                    }
                    else
                    {
                        if (StrongholdAgainstUI.gameObject.activeSelf)
                        {
                            LoadNetWork();
                            GameManager.Instance.NetworkManager.SendStrongholdInfoReq(CurrMyStrongholdId);
                        }
                    }

                }

                // Bars for the point are updated after any combat result not handled by the return
                // above.
                OneStrongholdDataMaintenance(fcombatbroad.finishpoint);

                break;



            case CS_CMD.CS_REQ_CMD_POINT_GET_REWARD_REQ://领取宝箱奖励
                // The point id comes from the clicked chest's sibling label. Its cooldown entry is
                // created or reset to the point's rewardcycle, and RefreshRewardChest at the end
                // shows that countdown and starts the timer.
                int rewardPointId = int.Parse(RewardBtnTran.parent.Find("Id").GetComponent<UILabel>().text);
                SCPointWInPlayerRewardInfo rinfo = RewardinfoList.Find(x => x.pointid == rewardPointId);

                if (rinfo == null)
                {
                    rinfo = new SCPointWInPlayerRewardInfo();

                    rinfo.lefttime = GameManager.Instance.LocalPBStrongPointDictionary[rewardPointId].rewardcycle;
                    rinfo.pointid = rewardPointId;

                    RewardinfoList.Add(rinfo);
                }
                else
                {
                    rinfo.lefttime = GameManager.Instance.LocalPBStrongPointDictionary[rewardPointId].rewardcycle;
                }


                // Chest effect prefab spawned under the clicked chest.
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.StrongholdReward], RewardBtnTran);

                SCPointRewardRsq rewardrsq = packet.body.pointrsq.rewardrsq;

                #region 获取宝箱奖励
                GameObject Reward = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Reward], transform.Find("FramePanel"));

                UIEventListener.Get(Reward.transform.Find("CloseBtn").gameObject).onClick = OnClickButton;


                // The point's reward string holds id:num entries joined by '|', and the server's
                // index picks one. Example: "1:500|2:20" with index 1 gives itemId2 2 and itemNum
                // 20, split at the first ':'.
                string[] itemAll = GameManager.Instance.LocalPBStrongPointDictionary[strongRewardId].reward.Split('|');

                int itemId2 = int.Parse(itemAll[rewardrsq.index].Substring(0, itemAll[rewardrsq.index].IndexOf(':')));

                int itemNum = int.Parse(itemAll[rewardrsq.index].Substring(itemAll[rewardrsq.index].IndexOf(':') + 1));

                PBItemProperty pbitem = GameManager.Instance.LocalPBItemDictionary[itemId2];
                GameObject RewardItem = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.RewardItem], Reward.transform);

                RewardItem.name = "RewardItem";
                RewardItem.transform.Find("NameText").GetComponent<UILabel>().text = pbitem.Name;
                RewardItem.transform.Find("NumText").GetComponent<UILabel>().text = itemNum.ToString();
                RewardItem.transform.Find("Icon").GetComponent<UISprite>().spriteName = GameManager.Instance.LocalPBItemDictionary[itemId2].Icon;

                // Ids 1, 2 and 6 add directly to gold, diamond and food. Ids in 151001..158006 go
                // through ExtraHelper.PutItem, and every other item through InstantaItem plus the
                // profiler record.
                if (itemId2 == 1)
                {
                    GameManager.Instance.UserInfo.gold += itemNum;
                }
                else if (itemId2 == 2)
                {
                    GameManager.Instance.UserInfo.diamond += itemNum;
                }
                else if (itemId2 == 6)
                {
                    GameManager.Instance.UserInfo.food += itemNum;
                }
                else if (itemId2 >= 151001 && itemId2 <= 158006)
                {
                    int[] itemArr = new int[2];
                    itemArr[0] = itemId2;
                    itemArr[1] = itemNum;

                    ExtraHelper.PutItem(itemArr, false, string.Empty);
                }
                else
                {
                    GameManager.Instance.InstantaItem(itemId2, itemNum);//立即添加物品
                    ChannelManager.Instance.profilerTool.GiveItemBonus(itemId2, itemNum);//设置物品获取
                }

                #endregion

                RefreshRewardChest();

                break;
            case (CS_CMD.CS_REQ_CMD_POINT_NOW_PLAYER_NUM_BROAD):// 当前战场人数
                // Updates the participant count from the broadcast.
                transform.Find("FramePanel/Top/CurrentParticipationText").GetComponent<UILabel>().text = string.Format("當前參與人數: {0}" ,packet.body.pointrsq.playernum.num);
                break;
            case (CS_CMD.CS_REQ_CMD_POINT_START_COMBAT_REQ):// 开始战斗
                SCPointStartCombat scfpsc = packet.body.pointrsq.startcombat;

                // Starts the battle with the clicked stronghold's id and the defender's level and
                // uid taken from the reply.
                BattleSystemHelper.Instance.InitCityPointBattle(scfpsc,
                    new BattleSystemMachine.CityPointData() { CityId = strongholdId,
                        EnemyLv=scfpsc.defcombatdata.playerinfo.lv,
                        EnemyUid=scfpsc.defcombatdata.playerinfo.uid });

                break;

            case CS_CMD.CS_REQ_CMD_POINT_LOOK_REPORT_LIST_REQ:// 战场报告列表


                List<OnePointReport> listReport = packet.body.pointrsq.report.onereport;
                break;

          
            case (CS_CMD.CS_REQ_CMD_ARMY_GROUP_T_BROAD):// 踢出军团

                break;

        }

    }

    /// <summary>
    /// Used before leaving for the main city. It destroys the help or rules popup only if it exists
    /// and is active, then hides the panel.
    /// </summary>
    void InitializeUI()
    {
        if (StrongholdHelpUI != null && StrongholdHelpUI.activeSelf)
        {
            Destroy(StrongholdHelpUI);
        }
        if (StrongholdRulesUI != null && StrongholdRulesUI.activeSelf)
        {
            Destroy(StrongholdRulesUI);
        }

        StrongholdAgainstUI.gameObject.SetActive(false);

    }

    void RefreshAgainstUIInfo()
    {
        // All five slots per side are hidden first, then re-shown one by one as roles fill them.
        for (int i = 0; i < 5; i++)
        {
            StrongholdAgainstUI.Find("FramePanel/StrongholdAgainstDefender").GetChild(i).gameObject.SetActive(false);
            StrongholdAgainstUI.Find("FramePanel/StrongholdAgainstAttack").GetChild(i).gameObject.SetActive(false);
        }
        if (StrongholdHelpUI != null && StrongholdHelpUI.activeSelf)
        {
            Destroy(StrongholdHelpUI);
        }
        if (StrongholdRulesUI != null && StrongholdRulesUI.activeSelf)
        {
            Destroy(StrongholdRulesUI);
        }
        bool isReturn = false;

        // isReturn is true when the player is a defender of this point and false when the player
        // is an attacker or absent.
        OneRole oneRole = oneroleList.Find(x => x.uid == GameManager.Instance.UserInfo.uid);
        if (oneRole != null)
        {
            isReturn = (oneRole.type == 0);
        }

        // The sprite chosen here is the state the ReturnStrongholdBtn case checks on click.
        if (isReturn)
        {
            StrongholdAgainstUI.Find("FramePanel/ReturnStrongholdBtn").GetComponent<UISprite>().spriteName = "201022";
        }
        else
        {
            StrongholdAgainstUI.Find("FramePanel/ReturnStrongholdBtn").GetComponent<UISprite>().spriteName = "200724";
        }
        StrongholdAgainstUI.Find("FramePanel/ReturnStrongholdBtn").GetComponent<UISprite>().MakePixelPerfect();

        int defIndex = 0;
        int attackIndex = 0;
        foreach (var item in oneroleList)
        {
            Transform tan = null;
            if (item.type == 0)
            {
                tan = StrongholdAgainstUI.Find("FramePanel/StrongholdAgainstDefender").GetChild(defIndex);

                // Defender rows show the collection block only in state 0; BattleIng below shows
                // only in state 1.
                tan.Find("CollectionIng").gameObject.SetActive(item.state == 0);
                tan.Find("Bg").GetComponent<UISprite>().spriteName = "200453";
                // When the player is a defender here, AttackBtn is hidden on every defender row;
                // otherwise every defender row offers it.
                if (isReturn)
                {
                    tan.Find("CollectionIng/AttackBtn").gameObject.SetActive(false);
                }
                else
                {
                    tan.Find("CollectionIng/AttackBtn").gameObject.SetActive(true);
                }


                if (item.lefttime <= 0)
                {
                    tan.Find("CollectionIng").GetComponent<UILabel>().text = "已收取";

                    tan.Find("CollectionIng/CollectBar").GetComponent<UISlider>().value = 1f;
                }
                else
                {
                    tan.Find("CollectionIng/CollectBar").GetComponent<UISlider>().value = (float)(collectTime - item.lefttime) / (float)collectTime;
                    tan.Find("CollectionIng").GetComponent<UILabel>().text = string.Format("收取中 {0}", MainCityManarge.OnlineGiftTimeFormat(item.lefttime));
                }
                defIndex++;
            }
            else if (item.type == 1)
            {
                tan = StrongholdAgainstUI.Find("FramePanel/StrongholdAgainstAttack").GetChild(attackIndex);
                // Attacker rows show their countdown text only in state 0.
                tan.Find("AttackRestTimeText").gameObject.SetActive(item.state == 0);
                tan.Find("Bg").GetComponent<UISprite>().spriteName = "200455";
                tan.Find("AttackRestTimeText").GetComponent<UILabel>().text = string.Format("選擇攻打剩余{0}秒", item.gotime);

                attackIndex++;
            }
            tan.Find("BattleIng").gameObject.SetActive(item.state == 1);

            // The AttackBtn case reads this UId label back to pick the defender.
            tan.Find("UId").GetComponent<UILabel>().text = item.uid.ToString();
            tan.Find("ArmyName").GetComponent<UILabel>().text = item.armyname;

            tan.Find("PlayerName").GetComponent<UILabel>().text = item.name;
            tan.Find("UserHead").GetComponent<UISprite>().spriteName = item.res.ToString();

            // The player's own row gets its own background, replacing the side's background set
            // above.
            if (item.uid==GameManager.Instance.UserInfo.uid)
            {
                tan.Find("Bg").GetComponent<UISprite>().spriteName = "200454";
            }

            tan.gameObject.SetActive(true);
        }

        // The per-second panel timer is started only if it is not already running, so repeated
        // refreshes do not stack timers.
        if (!IsInvoking("StrongholdAgainstUIShowTimeTimer"))
        {
            InvokeRepeating("StrongholdAgainstUIShowTimeTimer", 0, 1f);
        }

        // The panel is shown only once its rows are filled.
        if (!StrongholdAgainstUI.gameObject.activeSelf)
        {
            StrongholdAgainstUI.gameObject.SetActive(true);
        }

    }


    //刷新行军路线 out post
    private void RefreshTravelRoutes(OneMarch march)
    {
        // Points are numbered from 1 and map to Strongholds child id-1. Start point 0 places the
        // line's start at the fixed local position (-650,-350).
        GameObject go = Resources.Load(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MarchLine]) as GameObject;
        GameObject line = NGUITools.AddChild(transform.Find("FramePanel/MarchLines").gameObject, go);

        line.name = "MarchLine" + march.uid;

        if (march.startpoint == 0)
        {
            fromPosition = new Vector2(-650, -350);
        }
        else
        {
            fromPosition = transform.Find("FramePanel/Strongholds").GetChild(march.startpoint - 1).localPosition;
        }

        toPosition = transform.Find("FramePanel/Strongholds").GetChild(march.finishpoint - 1).localPosition;



        Vector3 arrow = toPosition - fromPosition;
        // The line is 70 units shorter than the gap. Example: from (0,0) to (300,400) the distance
        // is 500 and long2 is 430.
        float long2 = Vector3.Distance(fromPosition, toPosition) - 70;

        // Vector3.Angle gives an unsigned 0–180 value, so it is negated when the target is lower.
        // Example: (0,0) to (300,-400) gives 53.13°, which becomes -53.13.
        float angle = Vector3.Angle(arrow, Vector3.right); //角度和方向
        if (toPosition.y < fromPosition.y)
        {
            angle = -angle;
        }
        else if (toPosition.x > fromPosition.x && toPosition.x - fromPosition.x > 25 && toPosition.y > fromPosition.y)
        {
            // Only the end position moves; the angle was already computed from the unshifted
            // point.
            toPosition.y = toPosition.y - 30;
        }

        // Without an army the line already exists but keeps its prefab position, size and sprite.
        if (GameManager.Instance.UserInfo.armyInfo == null)
        {
            return;
        }
        // There are three sprites: the player's own march (which also sets isInMarch), same army,
        // and everyone else.
        if (march.uid == GameManager.Instance.UserInfo.uid)
        {
            //自己:200760          
            line.GetComponent<UISprite>().spriteName = "200760"; 
            isInMarch = true;
        }
        else if (march.armyid == GameManager.Instance.UserInfo.armyInfo.id)
        {
            //友方:200758
            line.GetComponent<UISprite>().spriteName = "200758";
        }
        else
        {
            //敌方:200762
            line.GetComponent<UISprite>().spriteName = "200762"; 
        }

        // The line is anchored at the target, given the shortened length as width, and rotated
        // around z by the signed angle.
        line.transform.localPosition = toPosition;
        line.GetComponent<UISprite>().width = (int)long2;
        line.transform.eulerAngles = new Vector3(0, 0, angle);

        // Random.Range with int arguments excludes the upper bound, so the prefix is 1Run_02,
        // 2Run_02 or 3Run_02.
        line.transform.Find("MarchAction").GetComponent<UISpriteAnimation>().namePrefix = string.Format("{0}Run_02", UnityEngine.Random.Range(1, 4));


        // Marches heading right (angle between -90 and 90) and all others get different runner
        // rotations.
        if (angle < 90 && angle > -90)
        {
            line.transform.Find("MarchAction").localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        else
        {
            line.transform.Find("MarchAction").localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }

        // The runner tween starts long2 back along the line and lasts
        // GameManager.Instance.marchTime.
        line.transform.Find("MarchAction").GetComponent<TweenPosition>().from = new Vector3(-long2, line.transform.Find("MarchAction").localRotation.y, 0);
        line.transform.Find("MarchAction").GetComponent<TweenPosition>().duration = GameManager.Instance.marchTime;
        line.GetComponent<TweenWidth>().from = (int)long2;

        // Integer division sets the shrink duration. Example: long2 430 gives 430/120 = 3. Lines
        // of 120 or less keep the prefab duration.
        if (long2 > 120)
        {
            line.GetComponent<TweenWidth>().duration = (int)long2 / 120;
        }
    }

    //战场据点更新
    private void OneStrongholdDataMaintenance(OnePoint onePoint)
    {

        // These checks turn broadcasts that arrive before the all-points reply, or that carry no
        // point, into no-ops.
        if (AllPointInfo == null || onePoint == null)
        {
            return;
        }

        if (AllPointInfo.onepoint == null)
        { 
            return;
        }

        for (int i = 0; i < AllPointInfo.onepoint.Count&& AllPointInfo.onepoint!=null; i++)
        {
            // Every entry with the same pointid is replaced by the broadcast copy, and then all
            // bars are redrawn, not just this one.
            if (AllPointInfo.onepoint[i].pointid==onePoint.pointid)
            {
                AllPointInfo.onepoint[i] = onePoint;
            }
        }

        MakeStrongholdList();


    }

    //制作据点列表
    private void MakeStrongholdList()
    {
        // Entry i of onepoint drives child i of Strongholds, so the server's order must match the
        // button order.
        for (int i = 0; i < AllPointInfo.onepoint.Count; i++)
        {
            Transform staTan = transform.Find("FramePanel/Strongholds").GetChild(i).Find("StrongholdBar");
            OnePoint onepoint = AllPointInfo.onepoint[i];

            // Each side has five places. Example: defnum 3 fills the bar to 0.6 and shows "3/5";
            // attnum works the same way below.
            staTan.Find("StrongholdDefendBar").GetComponent<UISlider>().value = onepoint.defnum / 5f;
            staTan.Find("StrongholdDefendBar/DefendValue").GetComponent<UILabel>().text = string.Format("{0}/5", onepoint.defnum);

            JudgeStrongholdBarColor(onepoint, true, staTan.Find("StrongholdDefendBar/DefendForeground"));
            
            
            staTan.Find("StrongholdAttackBar").GetComponent<UISlider>().value = onepoint.attnum / 5f;
            staTan.Find("StrongholdAttackBar/AttackValue").GetComponent<UILabel>().text = string.Format("{0}/5", onepoint.attnum);
            JudgeStrongholdBarColor(onepoint, false, staTan.Find("StrongholdAttackBar/AttackForeground"));
        }

    }
    //更新颜色
    private void JudgeStrongholdBarColor(OnePoint onePoint, bool isDefenders, Transform tan)
    {
        // The defender bar uses one sprite when the player is among the defenders, another when
        // the point belongs to the player's army, and a third otherwise. The attacker bar compares
        // only attarmyid with the player's army. Both read armyInfo.id, so the player must have an
        // army.
        if (isDefenders)
        {
            if (onePoint.defoneid.Find(x => x.uid == GameManager.Instance.UserInfo.uid) != null)
            {
                tan.GetComponent<UISprite>().spriteName = "200466";
            }
            else if (onePoint.armyid == GameManager.Instance.UserInfo.armyInfo.id)
            {
                tan.GetComponent<UISprite>().spriteName = "200465";
            }
            else
            {
                tan.GetComponent<UISprite>().spriteName = "200467";
            }
        }
        else
        {
            if (onePoint.attarmyid == GameManager.Instance.UserInfo.armyInfo.id)
            {
                tan.GetComponent<UISprite>().spriteName = "200465";
            }
            else
            {
                tan.GetComponent<UISprite>().spriteName = "200467";
            }
        }

    }


    /// <summary>
    /// 根据玩家等级 和  城池类型  起始装饰城池样式
    /// </summary>
    private int CityStyle(int userLv)
    {
        // Scans the lead list from its end for the first ID in 201..205 whose LV is at or below
        // userLv and returns that entry's key, or 0 if none matches. Example: entries 201 (LV 1)
        // and 202 (LV 10) with userLv 5 skip 202 and return the key of 201.
        int style = 0;

        List<PBLeadProperty> list = GameManager.Instance.LocalPBLead.LeadList;
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].ID > 200 && list[i].ID <= 205 && userLv >= list[i].LV)
            {
                style = GameManager.Instance.LocalPBLeadProperty[list[i].ID].key;
                break;
            }
        }
        return style;
    }

    //删除物体列表
    void DestroyGameObject()
    {
        // Destroys every object gathered in goList and empties the list.
        foreach (GameObject go in goList)
        {
            Destroy(go);
        }
        goList.Clear();
    }
   
    void OnDestroy()
    {
        // Hides army battle chat, drops references, cancels every pending Invoke timer of this
        // behaviour and unloads unused assets.
        ChatContentUIScene.ShowArmyBattleChat(false);
        ClearAll();
        CancelInvoke();
        Resources.UnloadUnusedAssets();
    }


    void ClearAll()
    {
        HeroInfoManarge = null;
        // After this, goList is null.
        goList = null;
        StrongholdHelpUI = null;                                                      
        StrongholdRulesUI = null;
        PlunderBtnFlag = null;
        plunderList = null;                                                                           //掠夺队列
        RewardBtnTran = null;
        StrongholdAgainstUI = null;
        oneroleList = null;
        Resources.UnloadUnusedAssets();
    }

    public void TweenTransitionLoadingFinishing()
    {        
        // Hides the transition overlay that Start shows and restarts.
        transform.Find("FramePanel/TransitionLoading").gameObject.SetActive(false);
    }
     
}
