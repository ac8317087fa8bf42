/*
 * Runs the team-dungeon lobby. It has a room list, a dungeon picker that serves both room creation
 * and free matching, a matching-wait panel, and a formation screen where members pick heroes, swap
 * slots and get ready. Button clicks go through OnClickButton, which usually calls LoadNetWork and
 * then sends a request through GameManager.Instance.NetworkManager. Replies and pushes come back
 * through onMessageSuccessCallback, which switches on the command, updates the panels and keeps
 * the shared playerlist current. A slot number pos ties the scene objects
 * "ArmyFormation/Army{pos}", "HeadGroup/UserHead{pos}" and "EmptyPostion{pos}" to
 * PosotionCoordinates[pos]. oneTeamPlayer is created when the server confirms the local hero
 * choice, and it is added to the battle team when combat starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CopyTeamManager : GameBehaviour {
    /// <summary>
    /// CopyRoomItem, CopyTeamItme, Army, BattleHeroItem and InviterFriendItem are templates cloned
    /// with NGUITools.AddChild. The remaining GameObject fields are panels that this class shows
    /// and hides with SetActive.
    /// </summary>
    public GameObject CopyRoomItem;
    public GameObject CopyTeamItme;
    public GameObject RoomUI;
    public GameObject FreedomMatchingUI;
    public GameObject MatchingWaitUI;
    public GameObject FormationChooseUI;
    public GameObject Army;
    public GameObject BattleHeroItem;
    public GameObject ExchangeRequest;
    public GameObject SetRoomInfo;
    public GameObject InviterFriend;
    public GameObject InviterFriendItem;

    /// <summary>
    /// Holds the dungeon cards from MakeCopyTeamItmeList and also the hero cards from
    /// MakeGeneralskList. DestroyGameObject clears whatever is in it, so building either list
    /// destroys the other.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();
    /// <summary>
    /// Rows of the invite panel, rebuilt by both MakeInviterFriendList and MakeInviterMemberList
    /// through DestroyInviterFriendItem.
    /// </summary>
    private List<GameObject> InviterFriendItemList = new List<GameObject>();
    /// <summary>
    /// Rows of the public room list, destroyed and rebuilt on every refresh by MakeRoomList.
    /// </summary>
    private List<GameObject> roomItemList = new List<GameObject>();
    /// <summary>
    /// Room members as this client knows them. Lookups use id to find the local player and pos to
    /// match slot events. The slot-swap broadcast changes entries' pos in place, and several server
    /// messages replace the whole list.
    /// </summary>
    private List<warprotocol.OnePlayer> playerlist = new List<warprotocol.OnePlayer>();
    /// <summary>
    /// The hero card whose choice was last sent to the server, either clicked or picked
    /// automatically as the first card. The SET_HERO_REQ reply reads its Id label and marks it
    /// checked, so it must be set before that request goes out.
    /// </summary>
    private Transform tran;
    /// <summary>
    /// Seconds left on the formation countdown, lowered by FormationCountdown. It is reset from the
    /// server's lefttime, from MatchingWaitSartTime when creating a room, or from a third of that
    /// value after a match.
    /// </summary>
    private int countdownTime = 60;
    private int goodsNum;
    private GameData.PBItemProperty PBItemProperty;
    /// <summary>
    /// The local player's confirmed hero, soldier and slot, built in HeroBattle for the player's
    /// own slot. While it is null, clicks on empty slots and on other members' troops do nothing.
    /// </summary>
    private warprotocol.OneTeamPlayer oneTeamPlayer;
    /// <summary>
    /// Reset to 0 when the server accepts a match request, then raised by one each second by
    /// MatchTiming for the wait label.
    /// </summary>
    private int time; //匹配等待计时
    /// <summary>
    /// Set from the Id label of the clicked dungeon card, or from the server's copyid in EnterRoom.
    /// Matching, cancelling, room creation and the battle set-up all read it.
    /// </summary>
    private int teamCopyId = 0;//组队副本id
    /// <summary>
    /// Indexed by slot number pos, so slots 0 to 8 are valid. Troops are placed at these points and
    /// swapped between them.
    /// </summary>
    private Vector2[] PosotionCoordinates = new Vector2[] { //阵型坐标
        new Vector2(20, 140),
        new Vector2(180, 55),
        new Vector2(337, -30),
        new Vector2(-145, 50),
        new Vector2(20, -20),
        new Vector2(180, -110),
        new Vector2(-280, -20),
        new Vector2(-145, -110),
        new Vector2(0, -200),
    };
    /// <summary>
    /// One-shot return target. When it is set, ReturnBtn loads that prefab instead of the main city
    /// and then resets it to None.
    /// </summary>
    public static RESOURCES_LOAD_PREFABS OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;
    /// <summary>
    /// Updated by the create-room reply, the room info push, the in-room broadcast and the match
    /// push. The leave request and team chat use it.
    /// </summary>
    public static int roomid;//房间id
    /// <summary>
    /// Uid of the player who sent the pending swap request, stored from CHANGE_POS_PUSH.
    /// AgreeExchangeBtn and RefuseExchangeBtn answer to this uid.
    /// </summary>
    private int peerUid;
    /// <summary>
    /// Slot number parsed from the Pos label of the empty slot last clicked. EmptyExchangeBtn sends
    /// it as the target slot.
    /// </summary>
    private int emptyPostion;
    /// <summary>
    /// Set true when a room is created or joined and false for free matching. It decides whether
    /// owner badges, the room-only buttons and the owner-dissolved message appear.
    /// </summary>
    public bool isOpenRoomMode = false; //公开模式
    /// <summary>
    /// Becomes true only in the create-room reply and is cleared on leave, kick or close. It
    /// decides whether KickedOutBtn is wired and shown in a member's mask.
    /// </summary>
    private bool isRoomOwner;
    /// <summary>
    /// Uid used to find which head icon gets the owner badge. For a created room it is the local
    /// uid; otherwise it comes from EnterRoom's ownerid.
    /// </summary>
    private int roomOwnerUid = 0;
    /// <summary>
    /// Parsed from the invite row's UId label. Negative values are ignored and nothing is sent.
    /// </summary>
    private int InviteFriendUid;//被邀请对象uid
    /// <summary>
    /// Stored when JoinBtn is clicked so that OkPassWardBtn can send the same room id with the
    /// typed password.
    /// </summary>
    private int joinRoomid = 0;//被加入房间Id
    /// <summary>
    /// Shown as "x{n}". Start clamps negative counts to 0. MakeCopyTeamItmeList overwrites it from
    /// the cost item of the first dungeon card. The dungeon card click compares it with that card's
    /// cost.
    /// </summary>
    private int tokenNum;//令牌数量

    /// <summary>
    /// JoinBtn disables the colliders of these three lobby buttons while a join is pending, and
    /// EnterRoomPrepare enables them again.
    /// </summary>
    private GameObject btnClose;
    private GameObject btnCreate;
    private GameObject btnMatch;

    /// <summary>
    /// Finds the lobby buttons by path under this object in Awake, so that JoinBtn and
    /// EnterRoomPrepare can toggle their colliders later.
    /// </summary>
    private void Awake() {
        btnClose = Global.FindChild(this.transform, "FramePanel/RoomUI/Top/ReturnBtn").gameObject;
        btnCreate = Global.FindChild(this.transform, "FramePanel/RoomUI/CreateRoomBtn").gameObject;
        btnMatch = Global.FindChild(this.transform, "FramePanel/RoomUI/FreedomMatchingBtn").gameObject;
    }

    /// <summary>
    /// Fills the currency labels and shows the pay button only when PayBtnOnOff equals 1. If RoomUI
    /// starts active, it asks for the room list. It then shows the token count and starts the guide
    /// setup 0.1 s later through LeanTween.
    /// </summary>
    void Start() {
        SetAssetsInfo();
        if (GameManager.Instance.PayBtnOnOff == 1) {
            RoomUI.transform.Find("Top/Gems/PayBtn").gameObject.SetActive(true);
        } else {
            RoomUI.transform.Find("Top/Gems/PayBtn").gameObject.SetActive(false);
        }
        if (RoomUI.activeSelf) {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendFlushRoomInfoListReq();
        }
		// The token count comes from ItemDictionary entry 123006. A negative count is shown and
		// stored as 0.
		tokenNum = GameManager.Instance.ItemDictionary[123006].num;
        if (tokenNum < 0)
        {
            tokenNum = 0;
        }
        RoomUI.transform.Find("ToDaySurplusCountText").GetComponent<UILabel>().text = string.Format("x{0}", tokenNum);
        LeanTween.delayedCall(0.1f, ()=> {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0); });
    }
    /// <summary>
    /// 退出创建房间
    /// </summary>
    public void FromFallingCopyPanel() {
        // Goes back from the room-name dialog to the dungeon picker in matching mode. This is the
        // same as FreedomMatchingBtn without the guide call.
        isOpenRoomMode = false;
        SetUserInfo();
        MakeCopyTeamItmeList();
    }
    /// <summary>
    /// Shared click handler that every UIEventListener in this class points to. It dispatches on
    /// the GameObject's name, so renaming a prefab child breaks its button.
    /// </summary>
    public void OnClickButton(GameObject go) {
        string itemName = go.name;
        // ReturnBtn and CloseBtn play their own sounds further down, so the generic click sound is
        // skipped for them and for ReduceNum.
        if (itemName != "ReturnBtn" && itemName != "CloseBtn" && itemName != "ReduceNum") {
            GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
        }
        // Every click first hides the empty-slot swap button and any open member mask. As a
        // result, only the popup this click opens stays visible.
        FormationChooseUI.transform.Find("EmptyExchangeBtn").gameObject.SetActive(false);
        foreach (Transform trans in FormationChooseUI.transform.Find("ArmyFormation").transform) {
            // Masks that PrepareBattle() renamed to Masking_Used are not found under this name, so
            // they keep whatever state they have.
            if (trans.Find("PlayerInfo/Masking") != null) {
                trans.Find("PlayerInfo/Masking").gameObject.SetActive(false);
            }
        }
        // An empty slot is only used once the local hero exists. Its Pos label gives the target
        // slot, and the swap button is moved on top of that slot.
        if (go.name.Contains("EmptyPostion")) {
            if (oneTeamPlayer == null)
                return;
            emptyPostion = int.Parse(go.transform.Find("Pos").GetComponent<UILabel>().text);
            FormationChooseUI.transform.Find("EmptyExchangeBtn").transform.localPosition = go.transform.localPosition;
            FormationChooseUI.transform.Find("EmptyExchangeBtn").gameObject.SetActive(true);
        }
        // The parent's name picks the buyType for the convert panel: 1 for "Coins" and 6 for
        // "Foods". Other parents do nothing. Confirming refreshes the asset labels.
        if (go.name == "PlusBtn") {
            switch (go.transform.parent.name) {
                case "Coins":
                    DiamondConvertUIScene.buyType = 1;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert")._confirmHandler = ()=> {
                        SetAssetsInfo();
                    };
                    break;
                case "Foods":
                    DiamondConvertUIScene.buyType = 6;
                    UIManager.Instance.SetVisible<DiamondConvertUIScene>("Panel_DiamondConvert")._confirmHandler = () => {
                        SetAssetsInfo();
                    };
                    break;
            }
        }
        switch (go.name) {
            // Opens the recharge panel, loads the main city as its return panel, and destroys this
            // lobby.
            case "PayBtn":
                RechargeSystem.RechargeUIControl recharge = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
                GameObject mainCity = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
                recharge.SetReturnPanel(mainCity);
                Destroy(this.gameObject);
                break;
            // The room id comes from the row. StateSprit is visible only for rooms with
            // passwardflag 1, and those open the password box. An open room is joined at once with
            // an empty password, and the three lobby buttons stay disabled until EnterRoomPrepare.
            case "JoinBtn":
                joinRoomid = int.Parse(go.transform.parent.Find("RoomId").GetComponent<UILabel>().text);
                if (go.transform.parent.Find("StateSprit").gameObject.activeSelf) {
                    RoomUI.transform.Find("InputRoomPassWard").gameObject.SetActive(true);
                } else {
                    isOpenRoomMode = true;
                    LoadNetWork(true, true);
                    GameManager.Instance.NetworkManager.SendRequestJoinRoomReq(joinRoomid, string.Empty);
                    btnClose.GetComponent<BoxCollider>().enabled = false;
                    btnCreate.GetComponent<BoxCollider>().enabled = false;
                    btnMatch.GetComponent<BoxCollider>().enabled = false;
                }
                break;
            // Sends the joinRoomid stored by JoinBtn together with the typed password. The
            // ADD_ROOM_REQ reply hides the password box.
            case "OkPassWardBtn":
                isOpenRoomMode = true;
                string pw = RoomUI.transform.Find("InputRoomPassWard/PassWardText").GetComponent<UIInput>().value;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendRequestJoinRoomReq(joinRoomid, pw);
                break;
            // Reloads the CopyTeamManager prefab in place of this object, which resets every piece
            // of lobby state after a dissolve or kick.
            case "DissolveCloseBtn":
                LoadPrefab(RESOURCES_LOAD_PREFABS.CopyTeamManager, this.gameObject);
                break;
            // Asks the server to move the local player into the empty slot stored in emptyPostion,
            // then hides the swap button.
            case "EmptyExchangeBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendExchangeRequestReq(emptyPostion);
                FormationChooseUI.transform.Find("EmptyExchangeBtn").gameObject.SetActive(false);
                break;
            // Sends 1 to refuse or 0 to agree (next case) to the requester stored in peerUid, then
            // closes the request popup.
            case "RefuseExchangeBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendAskExchangeReq(1, peerUid);
                ExchangeRequest.SetActive(false);
                break;
            case "AgreeExchangeBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendAskExchangeReq(0, peerUid);
                ExchangeRequest.SetActive(false);
                break;
            // Ignored before the local hero exists and on the player's own slot, whose UId label
            // matches the local uid.
            case "ArmyBtn":
                if (oneTeamPlayer == null) {
                    return;
                }
                string uid = go.transform.parent.Find("PlayerInfo/UId").GetComponent<UILabel>().text;
                if (uid == GameManager.Instance.UserInfo.uid.ToString()) {
                    return;
                }
                // Closes every other member mask before opening the one for the clicked troop.
                foreach (Transform traster in FormationChooseUI.transform.Find("ArmyFormation").transform) {
                    if (traster.Find("PlayerInfo/Masking") != null) {
                        traster.Find("PlayerInfo/Masking").gameObject.SetActive(false);
                    }
                }
                if (go.transform.parent.Find("PlayerInfo/Masking") != null) {
                    go.transform.parent.Find("PlayerInfo/Masking").gameObject.SetActive(true);
                    // The owner sees the exchange and kick buttons stacked at y 40 and y -40.
                    // Everyone else sees the exchange button alone, centred at y 0.
                    if (isRoomOwner) {
                        go.transform.parent.Find("PlayerInfo/Masking/ExchangeBtn").localPosition = new Vector3(30f, 40f);
                        go.transform.parent.Find("PlayerInfo/Masking/KickedOutBtn").localPosition = new Vector3(30f, -40f);
                        go.transform.parent.Find("PlayerInfo/Masking/KickedOutBtn").gameObject.SetActive(true);
                    } else {
                        go.transform.parent.Find("PlayerInfo/Masking/ExchangeBtn").localPosition = new Vector3(30f, 0);
                        go.transform.parent.Find("PlayerInfo/Masking/KickedOutBtn").gameObject.SetActive(false);
                    }
                }
                break;
            // The UId label sits two levels above the button (PlayerInfo/UId). The matching
            // player's current pos is sent as the slot to swap with.
            case "ExchangeBtn":
                warprotocol.OnePlayer peer = playerlist.Find(
                    p => {
                        return p.id == int.Parse(go.transform.parent.parent.Find("UId").GetComponent<UILabel>().text);
                    }
                    );
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendExchangeRequestReq(peer.pos);
                go.transform.parent.gameObject.SetActive(false);
                break;
            // Kicks the player in the clicked slot, sending that player's pos. Only the owner's
            // masks have this button wired and shown.
            case "KickedOutBtn":
                warprotocol.OnePlayer per = playerlist.Find(
                    p => {
                        return p.id == int.Parse(go.transform.parent.parent.Find("UId").GetComponent<UILabel>().text);
                    }
                    );
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendKickedOutRoomReq(per.pos);
                go.transform.parent.gameObject.SetActive(false);
                break;
            // Opens the dungeon picker in room mode. Picking a card then opens the room-name
            // dialog instead of starting a match.
            case "CreateRoomBtn":
                isOpenRoomMode = true;
                SetUserInfo();
                MakeCopyTeamItmeList();
                break;
            case "FreedomMatchingBtn":
                isOpenRoomMode = false;
                SetUserInfo();
                MakeCopyTeamItmeList();
                LeanTween.delayedCall(0.1f, () => {
                    NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0); });
                break;
            // The cost is parsed from the ConsumeText label by removing "x", so "x3" gives 3. If
            // tokenNum is lower, a warning appears and nothing is sent.
            case "CopyTeamItme":
                int costid = int.Parse(go.transform.Find("ConsumeText").GetComponent<UILabel>().text.Replace("x", string.Empty));
                if (tokenNum < costid) {
                    GameObject error = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                    error.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "令牌數量不足");
                    return;
                }
                // In room mode, the name dialog is prefilled with the player's name plus a fixed
                // suffix. In matching mode, the match request is sent at once.
                teamCopyId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);
                if (isOpenRoomMode) {
                    SetRoomInfo.transform.Find("RoomNameInput/RoomName").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.name + "創建的房間";
                    SetRoomInfo.transform.Find("RoomNameInput").GetComponent<UIInput>().value = GameManager.Instance.UserInfo.name + "創建的房間";
                    SetRoomInfo.SetActive(true);
                } else {
                    LoadNetWork();
                    GameManager.Instance.NetworkManager.SendFreedomMatchingReq(teamCopyId);
                }

                break;
            case "GetWork":
                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
                LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MissionManager], GameObject.Find("UI Root/Camera").transform);
                break;
            // The case label ends with a space, so it matches only an object whose name also ends
            // with one. It sets PassUIScene statics and then loads the copy screen.
            case "GetCopy " :
                PassUIScene.skipPassId = 1;
                PassUIScene.passType = 1;
                GameManager.Instance.AudioManager.StopPlayBackgroundMusic();
                PassUIScene.isPlay = true;
                LoadPrefab(RESOURCES_LOAD_PREFABS.UICopy, this.gameObject);
                break;
            case "CancelMatchBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendCancelFreedomMatchingReq(teamCopyId);
                break;
            case "ReturnRoomUIBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendLeaveRoomReq(roomid);
                break;
            // Rejects an empty name or the placeholder text and shows a prompt instead.
            case "OkRoomNameBtn":
                string roomName = SetRoomInfo.transform.Find("RoomNameInput").GetComponent<UIInput>().value;
                if (roomName == "請輸入房間名稱" || roomName.Length == 0)
				{
					PromptBox prompt = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel")).GetComponent<PromptBox>();
					prompt.Set("請輸入房間名稱!", 20, 10, true);
					return;
				}

                string roomPass = SetRoomInfo.transform.Find("RoomPassInput").GetComponent<UIInput>().value;
                // A password equal to the placeholder text is treated as no password.
                if (roomPass == "請輸入房間密碼") {
                    roomPass = string.Empty;
                }
                // The name is checked as a substring against every entry of the local shield list.
                // Any hit shows a warning and stops the creation.
                for (int i = 0; i < GameManager.Instance.localPBshield.shieldList.Count; i++) {
                    if (roomName.IndexOf(GameManager.Instance.localPBshield.shieldList[i].name)>-1) {
                        GameObject error = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
                        error.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning, "暱稱包含敏感詞彙.");
                        return;
                    }
                }
                isOpenRoomMode = true;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendCreateRoomReq(teamCopyId, roomName, roomPass);
                break;
            // The panel is shown at once, and the rows are filled later when FriendUIScene passes
            // the online friends to MakeInviterFriendList.
            case "InviteFriendsBtn":
                FriendUIScene.GetOnLineFriend(MakeInviterFriendList);
                InviterFriend.SetActive(true);
                break;
            case "InviteMemberBtn":
                MakeInviterMemberList();
                InviterFriend.SetActive(true);
                break;
            // The invite request is sent for the uid in the clicked row's UId label.
            case "InviterTeamBtn":
                InviteFriendUid = int.Parse(go.transform.parent.Find("UId").GetComponent<UILabel>().text);
                if (InviteFriendUid < 0) {
                    return;
                }
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendInviteFriendReq(InviteFriendUid);
                break;
            case "RefreshBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendFlushRoomInfoListReq();
                break;
            case "ChatBtn":
                ChatUIScene.CopyTeamOpenChat(roomid.ToString());
                break;
            // Stores the card in tran so that the SET_HERO_REQ reply can tick it, then sends the
            // hero id from its Id label.
            case "BattleHeroItem":
                tran = go.transform;
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendPreparationBattleHeroReq(int.Parse(tran.Find("Id").GetComponent<UILabel>().text));
                break;
            case "PrepareBtn":
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendBattlePrepareReq();
                break;
            // Leaves the current sub-panel for the room list, refreshes the asset labels and
            // requests a new room list.
            case "BacktrackBtn":
                SetAssetsInfo();
                go.transform.parent.gameObject.SetActive(false);
                RoomUI.SetActive(true);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendFlushRoomInfoListReq();
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
                go.transform.parent.gameObject.SetActive(false);
                break;
            // Loads OpenUIPrefabName once if it is set, or the main city otherwise. LoadPrefab is
            // passed this object each time.
            case "ReturnBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Return);
                if (OpenUIPrefabName != RESOURCES_LOAD_PREFABS.None) {
                    LoadPrefab(OpenUIPrefabName, this.gameObject);
                    OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;
                } else {
                    LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, this.gameObject);
                }
                break;
        }
    }

    /// <summary>
    /// 创建房间列表
    /// </summary>

    public void MakeCopyTeamItmeList() {
        // Builds one card per TeamFB entry at x = -460 + 230·n, so the third card sits at x = 0. A
        // card whose open days JudgeWeek rejects shows those days and gets no click handler.
        DestroyGameObject();
        int id = 0;
        int PosotionX = -460;

        foreach (GameData.PBTeamFBProperty item in GameManager.Instance.LocalPBTeamFB.TeamFBList) {
            GameObject go = NGUITools.AddChild(FreedomMatchingUI.transform.Find("ScrollView").gameObject, CopyTeamItme);
			string open=string.Empty;
			// JudgeWeek fills open with the day text that appears in the locked overlay.
			if(!MainCityManarge.JudgeWeek(item.openlimit,ref open)){
				go.transform.Find("isUnlock").gameObject.SetActive(true);
				go.transform.Find("isUnlock/OpenDateText").GetComponent<UILabel>().text = string.Format("每週{0}開啟",open);
			}else{
				go.transform.Find("isUnlock").gameObject.SetActive(false);
				UIEventListener.Get(go).onClick = OnClickButton;
			}
            go.name = "CopyTeamItme";
            go.transform.Find("Id").GetComponent<UILabel>().text = item.TeamID.ToString();
            go.transform.Find("TitleText").GetComponent<UILabel>().text = item.TeamName;
            go.transform.Find("CopyTeamIcon").GetComponent<UISprite>().spriteName = item.TeamIcon;
            // Only the first entry parsed from the cost table is used. The first card's cost item
            // id becomes the token item read below.
            warprotocol.OneItem cost = GameTool.Tool.AnalysisDateTable(item.cost)[0];
            if (id == 0) {
                id = cost.id;
            }
            int useNum = cost.num;
            // A cost of 0 hides ConsumeText; any other cost shows it as "x{n}".
            if (useNum == 0) {
                go.transform.Find("ConsumeText").gameObject.SetActive(false);
            } else {
                go.transform.Find("ConsumeText").gameObject.SetActive(true);
                go.transform.Find("ConsumeText").GetComponent<UILabel>().text = string.Format("x{0}", useNum);
            }
            go.transform.Find("Name").GetComponent<UILabel>().text = string.Format("{0}\n{1}人組隊", item.TeamKey, item.Teamnum);
            go.transform.Find("DescribeText").GetComponent<UILabel>().text = item.Teamdescribe;
            List<warprotocol.OneItem> items = GameTool.Tool.AnalysisDateTable(item.Teamrew);
            // Shows at most 8 rewards, in GoodsItem0 to GoodsItem7. Reward icons are looked up in
            // LocalPBItemDictionary by item id.
            for (int i = 0; i < items.Count && i < 8; i++) {
                Transform goodsItem = go.transform.Find("Rewards/GoodsItem" + i);
                GameData.PBItemProperty pbitemProperty = GameManager.Instance.LocalPBItemDictionary[items[i].id];
                goodsItem.gameObject.SetActive(true);
                goodsItem.transform.Find("Num").GetComponent<UILabel>().text = items[i].num.ToString();
                goodsItem.GetComponent<UISprite>().spriteName = pbitemProperty.Icon;
            }
            go.transform.localPosition = new Vector3(PosotionX, 0, 0);
            goList.Add(go);
            PosotionX += 230;
        }
		// Re-reads the token count for the cost item found above, so the picker shows the current
		// balance.
		tokenNum = GameManager.Instance.ItemDictionary[id].num;
		FreedomMatchingUI.transform.Find("ToDaySurplusCountText").GetComponent<UILabel>().text = string.Format("x{0}",tokenNum);
    }
    /// <summary>
    /// Switches from the room list to the dungeon picker. The caller sets isOpenRoomMode first.
    /// </summary>
    public void SetUserInfo() {
        RoomUI.SetActive(false);
        FreedomMatchingUI.SetActive(true);
    }
    /// <summary>
    /// 资产显示
    /// </summary>
    public void SetAssetsInfo() {
        // Updates only the labels under RoomUI's top bar from UserInfo gold, diamond and food.
        RoomUI.transform.Find("Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
        RoomUI.transform.Find("Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
        RoomUI.transform.Find("Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
    }

    /// <summary>
    /// Lists friends at or above CopyTeamOpenLevle, leaving out the local uid. Rows start at y 200
    /// and step down 85, giving 200, 115, 30, and so on.
    /// </summary>
    public void MakeInviterFriendList(List<warprotocol.OneFriend> friendList) {
        DestroyInviterFriendItem();
        InviterFriend.transform.Find("TitleText").GetComponent<UILabel>().text = "邀請好友";
        int Posotion = 200;
        foreach (warprotocol.OneFriend item in friendList) {
            if (item.lv >= MainCityManarge.CopyTeamOpenLevle && GameManager.Instance.UserInfo.uid != item.uid) {
                GameObject go = NGUITools.AddChild(InviterFriend.transform.Find("ScrollView").gameObject, InviterFriendItem);
                UIEventListener.Get(go.transform.Find("InviterTeamBtn").gameObject).onClick = OnClickButton;
                go.transform.Find("UId").GetComponent<UILabel>().text = item.uid.ToString();
                go.transform.Find("PlayerName").GetComponent<UILabel>().text = item.name;
                go.transform.Find("PlayerLevle").GetComponent<UILabel>().text = item.lv.ToString();
                go.transform.localPosition = new Vector3(0, Posotion, 0);
                InviterFriendItemList.Add(go);
                Posotion -= 85;
            }
        }
        // Scrolling is turned off when fewer than 6 rows fit on screen.
        if (InviterFriendItemList.Count < 6) {
            InviterFriend.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
        } else {
            InviterFriend.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Same layout as the friend list, but it uses ArmyMemberListUIScene.listMenber and identifies
    /// members by id.
    /// </summary>
    public void MakeInviterMemberList() {
        DestroyInviterFriendItem();
        InviterFriend.transform.Find("TitleText").GetComponent<UILabel>().text = "邀請團員";
        int Posotion = 200;
        foreach (warprotocol.OneMember item in ArmyMemberListUIScene.listMenber) {
            // A member is listed only when online equals 0, the level reaches CopyTeamOpenLevle
            // and the id is not the local uid.
            if (item.online == 0 && item.lv >= MainCityManarge.CopyTeamOpenLevle && GameManager.Instance.UserInfo.uid != item.id) {
                GameObject go = NGUITools.AddChild(InviterFriend.transform.Find("ScrollView").gameObject, InviterFriendItem);
                UIEventListener.Get(go.transform.Find("InviterTeamBtn").gameObject).onClick = OnClickButton;
                go.transform.Find("UId").GetComponent<UILabel>().text = item.id.ToString();
                go.transform.Find("PlayerName").GetComponent<UILabel>().text = item.name;
                go.transform.Find("PlayerLevle").GetComponent<UILabel>().text = item.lv.ToString();
                go.transform.localPosition = new Vector3(0, Posotion, 0);
                InviterFriendItemList.Add(go);
                Posotion -= 85;
            }
        }
        if (InviterFriendItemList.Count < 6) {
            InviterFriend.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
        } else {
            InviterFriend.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Up to 60 returns seconds. Below 3600 returns minutes and seconds, so 125 gives 2 and 5.
    /// Below 86400 returns hours and minutes, so 7260 gives 2 and 1. Anything else returns days and
    /// hours.
    /// </summary>
    private string TimeFormat(float time) {
        string timeStr = string.Empty;
        if (time <= 60) {
            timeStr = string.Format("{0}秒", time);
        } else if (time < 3600) {
            timeStr = string.Format("{0}分{1}秒", (int)time / 60, time % 60);
        } else if (time < 3600 * 24) {
            timeStr = string.Format("{0}时{1}分", (int)time / 3600, (int)(time % 3600) / 60);
        } else {
            timeStr = string.Format("{0}天{1}時", (int)time / (3600 * 24), (int)(time % (3600 * 24)) / 3600);
        }
        return timeStr;
    }
    /// <summary>
    /// 准备界面开启
    /// </summary>
    public void EnterRoomPrepare() {
        // Cancelling before InvokeRepeating keeps a single countdown running when the formation
        // screen is entered again.
        CancelInvoke("FormationCountdown");
        InvokeRepeating("FormationCountdown", 0, 1);
        // The hero list and slot set-up run only when the hero list is empty. Leave, kick and
        // close empty it through DestroyGameObject, so the next entry rebuilds it.
        if (FormationChooseUI.transform.Find("HeroList/ScrollView").childCount == 0) {
            InitializeLocation();
            StartCoroutine(MakeGeneralskList());
        }
        // PrepareBtn stays greyed and unclickable until the SET_HERO_REQ reply turns it on.
        FormationChooseUI.transform.Find("PrepareBtn").GetComponent<BoxCollider>().enabled = false;
        FormationChooseUI.transform.Find("PrepareBtn/Label").GetComponent<UILabel>().effectColor = new Color(0.14901961f, 0.14901961f, 0.14901961f, 0.5019608f);
        FormationChooseUI.transform.Find("PrepareBtn/Label").GetComponent<UILabel>().color = new Color(0.84705883f, 0.84705883f, 0.84705883f);
        FormationChooseUI.transform.Find("PrepareBtn/Background").GetComponent<UISprite>().spriteName = "200304";
        // Clears all troops before the caller draws the new member list.
        foreach (Transform item in FormationChooseUI.transform.Find("ArmyFormation")) {
            Destroy(item.gameObject);
        }
        FormationChooseUI.SetActive(true);
        if (isOpenRoomMode) {
            FormationChooseUI.transform.Find("ReturnRoomUIBtn").gameObject.SetActive(true);
            FormationChooseUI.transform.Find("CrewsBtnGroups").gameObject.SetActive(true);
        } else {
            FormationChooseUI.transform.Find("ReturnRoomUIBtn").gameObject.SetActive(false);
            FormationChooseUI.transform.Find("CrewsBtnGroups").gameObject.SetActive(false);
        }
        // Turns back on the lobby buttons that JoinBtn disabled while waiting for the join.
        btnClose.GetComponent<BoxCollider>().enabled = true;
        btnCreate.GetComponent<BoxCollider>().enabled = true;
        btnMatch.GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// 进入战斗队列
    /// </summary>
    /// <param name="playerlists">玩家列表</param>
    public void EnterRoom(List<warprotocol.OnePlayer> playerlists = null, int ownerid = 0, int lefttime = 0, int copyid = 0) {
        // Applies a full room snapshot. It takes the owner, dungeon and remaining time from the
        // server, then runs EnterRoomPrepare, replaces playerlist with the server's list and draws
        // each member.
        roomOwnerUid = ownerid;
        teamCopyId = copyid;
        RoomUI.SetActive(false);
        countdownTime = lefttime;
        EnterRoomPrepare();
        if (playerlists != null) {
            playerlist = playerlists;
            for (int i = 0; i < playerlist.Count; i++) {
                PrepareBattle(playerlist[i]);
            }
        }
    }
    /// <summary>
    /// Handles server replies and pushes for team play by command. Requests sent from OnClickButton
    /// come back here.
    /// </summary>
    protected override void onMessageSuccessCallback(warprotocol.SCPackage packet) {
        switch (packet.head.cmd) {
            // The room list is rebuilt only when both the flush reply and its room array are
            // present.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_FLUSH_INFO_REQ:
                if (packet.body.teamoprsq.flushinforsq != null) {
                    if (packet.body.teamoprsq.flushinforsq.oneroominfo != null) {
                        StartCoroutine(MakeRoomList(packet.body.teamoprsq.flushinforsq.oneroominfo));
                    }
                }
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_ADD_ROOM_REQ: // 申请入房
                RoomUI.transform.Find("InputRoomPassWard").gameObject.SetActive(false);
                break;
            // The create reply carries the room id, so the local player is built here as the owner
            // at slot 0 and drawn. The countdown starts from MatchingWaitSartTime.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_CREATE_ROOM_REQ:
                SetRoomInfo.SetActive(false);
                FreedomMatchingUI.SetActive(false);
                countdownTime = GameManager.Instance.MatchingWaitSartTime;
                roomid = packet.body.teamoprsq.creareroomrsq.roomid;
                EnterRoomPrepare();
                playerlist = new List<warprotocol.OnePlayer>();
                warprotocol.OnePlayer player = new warprotocol.OnePlayer();
                // This chained assignment gives the new player's id and roomOwnerUid the same
                // local uid.
                roomOwnerUid = player.id = GameManager.Instance.UserInfo.uid;
                player.pos = 0;
                player.name = GameManager.Instance.UserInfo.name;
                player.res = GameManager.Instance.UserInfo.iconId;
                playerlist.Add(player);
                PrepareBattle(player);
                isRoomOwner = true;
                FreedomMatchingUI.SetActive(false);
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_INVITE_REQ:
                InviterFriend.SetActive(false);
                break;
            // The full room state arrives when joining, and EnterRoom applies it.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_ROOM_INFO_PUSH:
                roomid = packet.body.teamoprsq.inroomrsq.roomid;
                EnterRoom(packet.body.teamoprsq.inroomrsq.oneplayer, packet.body.teamoprsq.inroomrsq.ownerid, packet.body.teamoprsq.inroomrsq.lefttime, packet.body.teamoprsq.inroomrsq.copyid);
                break;
            // A newcomer is added to playerlist and drawn in its slot.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_IN_ROOM_BROADCAST:
                if (packet.body.teamoprsq.inroombroad != null) {
                    if (packet.body.teamoprsq.inroombroad.oneplayer != null) {
                        roomid = packet.body.teamoprsq.inroombroad.roomid;
                        warprotocol.OnePlayer newPlayer = packet.body.teamoprsq.inroombroad.oneplayer;
                        playerlist.Add(newPlayer);
                        PrepareBattle(newPlayer);
                    }
                }
                break;
            // Leaving clears the team chat, closes the chat panel, returns to the room list and
            // requests a new list.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_LEAVE_ROOM_REQ:
                ChatManager.listTeamChatData.Clear();
                ChatUIScene chatUI = UIManager.Instance.GetUI<ChatUIScene>("Panel_NewChat");
                if (chatUI != null) {
                    Destroy(chatUI.gameObject);
                }
                FormationChooseUI.SetActive(false);
                RoomUI.SetActive(true);
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendFlushRoomInfoListReq();
                isRoomOwner = false;
                // Destroys the hero cards so that the next EnterRoomPrepare builds them again. It
                // then blanks every head icon, ready mark and owner mark.
                DestroyGameObject();
                foreach (Transform trans in FormationChooseUI.transform.Find("HeadGroup")) {
                    trans.GetComponent<UISprite>().enabled = false;
                    trans.Find("isPrepare").gameObject.SetActive(false);
                    trans.Find("isHouseOwner").gameObject.SetActive(false);
                }
                break;
            // Shows which invited player declined.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_INVITE_ASK_PUSH:
                PromptBox prompt = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel")).GetComponent<PromptBox>();
                prompt.Set(packet.body.teamoprsq.inviteaskrsq.name + "拒絕你的組隊請求!", 20, 10, true);
                break;
            // The match was accepted: the timer restarts from 0 with one tick per second, and the
            // wait panel replaces the picker.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_AUTO_MATCH_REQ:
                FreedomMatchingUI.SetActive(false);
                time = 0;
                CancelInvoke("MatchTiming");
                InvokeRepeating("MatchTiming", 0, 1);
                MatchingWaitUI.SetActive(true);
                NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_AUTO_MATCH_CANCEL_REQ:
                CancelInvoke("MatchTiming");
                MatchingWaitUI.SetActive(false);
                FreedomMatchingUI.SetActive(true);
                break;
            // A finished match replaces playerlist with the matched team and draws every member.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_FINISH_MATCH_PUSH:
                if (packet.body.teamoprsq.matchroompush != null) {
                    if (packet.body.teamoprsq.matchroompush.oneplayer != null) {
                        roomid = packet.body.teamoprsq.matchroompush.roomid;
                        playerlist = packet.body.teamoprsq.matchroompush.oneplayer;
                        warprotocol.OnePlayer mainPlayer = playerlist.Find(x => { return x.id == GameManager.Instance.UserInfo.uid; });
                        EnterRoomPrepare();
                        for (int i = 0; i < playerlist.Count; i++) {
                            PrepareBattle(playerlist[i]);
                        }
                        // A matched team gets a third of the room wait time, so a value of 60
                        // gives 20 seconds.
                        countdownTime = GameManager.Instance.MatchingWaitSartTime / 3;
                        MatchingWaitUI.SetActive(false);
                    }
                }
                break;
            // Confirms the local hero choice. It ticks only the card in tran, and it builds a
            // broadcast-shaped record from the player's own HeroDictionary entry so that
            // HeroBattle can redraw the player's slot.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_SET_HERO_REQ:
                foreach (Transform trans in FormationChooseUI.transform.Find("HeroList/ScrollView").transform) {
                    trans.Find("isChecked").gameObject.SetActive(false);
                }
                tran.Find("isChecked").gameObject.SetActive(true);
                // soldierid is left unset here. That is allowed because HeroBattle takes the local
                // player's soldier from HeroDictionary rather than from this field.
                warprotocol.SCTeamSetHeroBroadcast heroBroadcast = new warprotocol.SCTeamSetHeroBroadcast();
                warprotocol.OnePlayer selfPlayer = playerlist.Find(x => { return x.id == GameManager.Instance.UserInfo.uid; });
                heroBroadcast.pos = selfPlayer.pos;
                heroBroadcast.heroid = int.Parse(tran.Find("Id").GetComponent<UILabel>().text);
                Hero selfHero = GameManager.Instance.HeroDictionary[heroBroadcast.heroid];
                heroBroadcast.herolv = selfHero.lv;
                heroBroadcast.convertnum = selfHero.convertnum;
                heroBroadcast.herostar = selfHero.starid;
                if (FormationChooseUI.transform.Find("ArmyFormation/Army" + selfPlayer.pos)!=null) {
                    Destroy(FormationChooseUI.transform.Find("ArmyFormation/Army" + selfPlayer.pos).gameObject);
                }
                HeroBattle(heroBroadcast);
                FormationChooseUI.transform.Find("PrepareBtn").GetComponent<BoxCollider>().enabled = true;
                FormationChooseUI.transform.Find("PrepareBtn/Label").GetComponent<UILabel>().effectColor = new Color(0.76862746f, 0.36078432f, 0.078431375f, 0.5019608f);
                FormationChooseUI.transform.Find("PrepareBtn/Label").GetComponent<UILabel>().color = new Color(0.98039216f, 0.9098039f, 0.76862746f);
                FormationChooseUI.transform.Find("PrepareBtn/Background").GetComponent<UISprite>().spriteName = "201233";
                LeanTween.delayedCall(0.1f, () => {
                    NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0); });
                break;
            // Another member changed hero, so that member's slot is redrawn from the broadcast.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_SET_HERO_BROADCAST:
                if (packet.body.teamoprsq.setherobroad != null) {
                    HeroBattle(packet.body.teamoprsq.setherobroad);
                }
                break;
            // Marks the local player ready, locks every hero card and greys PrepareBtn again so
            // the choice cannot change.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_READY_REQ:
                warprotocol.OnePlayer readyPlayer = playerlist.Find(x => { return x.id == GameManager.Instance.UserInfo.uid; });
                FormationChooseUI.transform.Find("HeadGroup/UserHead" + readyPlayer.pos + "/isPrepare").gameObject.SetActive(true);
                foreach (Transform trans in FormationChooseUI.transform.Find("HeroList/ScrollView")) {
                    trans.GetComponent<BoxCollider>().enabled = false;
                }
                FormationChooseUI.transform.Find("PrepareBtn").GetComponent<BoxCollider>().enabled = false;
                FormationChooseUI.transform.Find("PrepareBtn/Label").GetComponent<UILabel>().effectColor = new Color(0.14901961f, 0.14901961f, 0.14901961f, 0.5019608f);
                FormationChooseUI.transform.Find("PrepareBtn/Label").GetComponent<UILabel>().color = new Color(0.84705883f, 0.84705883f, 0.84705883f);
                FormationChooseUI.transform.Find("PrepareBtn/Background").GetComponent<UISprite>().spriteName = "200304";
                break;
            // Shows the ready mark on the head icon for the broadcast slot.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_READY_BROADCAST:
                if (packet.body.teamoprsq.readyrsq != null) {
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.readyrsq.pos + "/isPrepare").gameObject.SetActive(true);
                }
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_REQ:
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_OWNER_T_PLAYER_REQ:
                break;
            // A slot is emptied only if its troop object exists. If it belongs to the local
            // player, the dissolve message appears and the owner state, hero cards and team chat
            // are cleared.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_T_PLAYER_BROADCAST:// 踢人
                if (packet.body.teamoprsq.tplayerbroad != null) {
                    if (FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.tplayerbroad.pos) != null) {
                        Destroy(FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.tplayerbroad.pos).gameObject);
                        if (packet.body.teamoprsq.tplayerbroad.pos == playerlist.Find(x => { return x.id == GameManager.Instance.UserInfo.uid; }).pos) {//如果是自己被踢出房间房主解散房间,返回房间UI
                            FormationChooseUI.transform.Find("DissolveMessageUI/Content").GetComponent<UILabel>().text = "你被房主踢出了房間!";
                            FormationChooseUI.transform.Find("DissolveMessageUI").gameObject.SetActive(true);
                            isRoomOwner = false;
                            DestroyGameObject();
                            ChatManager.listTeamChatData.Clear();
                            ChatUIScene chatUI2 = UIManager.Instance.GetUI<ChatUIScene>("Panel_NewChat");
                            if (chatUI2 != null) {
                                Destroy(chatUI2.gameObject);
                            }
                        }
                        // Clears the kicked player's head icon and marks, then drops that player
                        // from playerlist.
                        warprotocol.OnePlayer peerPlayer = playerlist.Find(x => { return x.pos == packet.body.teamoprsq.tplayerbroad.pos; });
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + peerPlayer.pos).GetComponent<UISprite>().enabled = false;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + peerPlayer.pos + "/isPrepare").gameObject.SetActive(false);
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + peerPlayer.pos + "/isHouseOwner").gameObject.SetActive(false);
                        playerlist.Remove(peerPlayer);
                    }
                }
                break;
            // Stores the requester's uid in peerUid for the Agree and Refuse buttons and shows
            // their name in the request popup.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_PUSH:
                if (packet.body.teamoprsq.changepospush != null) {
                    peerUid = packet.body.teamoprsq.changepospush.senderuid;
                    warprotocol.OnePlayer peer = playerlist.Find(x => { return x.id == peerUid; });
                    ExchangeRequest.transform.Find("Content").GetComponent<UILabel>().text = peer.name + "請求與你換位!";
                    ExchangeRequest.SetActive(true);
                }
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_ASK_REQ:
                break;
            // peerUid is overwritten with the uid of the player who refused, and their name is
            // shown.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_ASK_PUSH:
                if (packet.body.teamoprsq.nochangepospush != null) {
                    peerUid = packet.body.teamoprsq.nochangepospush.askuid;
                    warprotocol.OnePlayer askPlayer = playerlist.Find(x => { return x.id == peerUid; });
                    PromptBox prompt1 = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.MessageBox], transform.Find("FramePanel")).GetComponent<PromptBox>();
                    prompt1.Set(askPlayer.name + "拒絕你的換位請求!", 20, 10, true);
                }
                break;
            // Swaps askerpos and senderpos on screen and in playerlist. Troops, head icons, ready
            // marks and owner marks all move between the two slots.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_BROADCAST:
                if (packet.body.teamoprsq.changeposbroad != null) {
                    warprotocol.OnePlayer askPlayer = playerlist.Find(x => { return x.pos == packet.body.teamoprsq.changeposbroad.askerpos; });
                    warprotocol.OnePlayer senderPlayer = playerlist.Find(x => { return x.pos == packet.body.teamoprsq.changeposbroad.senderpos; });
                    warprotocol.OnePlayer mainPlayer = playerlist.Find(x => { return x.id == GameManager.Instance.UserInfo.uid; });
                    string isEmpty = string.Empty;
                    bool prepareState = false;
                    bool houseOwnerState = false;
                    // An occupied askerpos means two troops trade places. The asker's troop moves
                    // first and takes the temporary name "temName", so the sender's troop can be
                    // renamed to Army{askerpos} without a name clash. The asker's ready and owner
                    // marks are saved before they are overwritten.
                    if (FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.changeposbroad.askerpos) != null) {//空位更换位子
                        FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.changeposbroad.askerpos).localPosition = PosotionCoordinates[packet.body.teamoprsq.changeposbroad.senderpos];
                        FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.changeposbroad.askerpos).name = "temName";
                        isEmpty = "temName";
                        prepareState = FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos + "/isPrepare").gameObject.activeSelf;
                        houseOwnerState = FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos + "/isHouseOwner").gameObject.activeSelf;
                    }
                    //战斗队交换位置
                    string temSpriteName = FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos).GetComponent<UISprite>().spriteName;
                    // The sender's troop always moves to askerpos, and the asker's head takes the
                    // sender's sprite and marks.
                    FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.changeposbroad.senderpos).localPosition = PosotionCoordinates[packet.body.teamoprsq.changeposbroad.askerpos];
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos).GetComponent<UISprite>().enabled = true;
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos).GetComponent<UISprite>().spriteName = FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos).GetComponent<UISprite>().spriteName;
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos + "/isPrepare").gameObject.SetActive(FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos + "/isPrepare").gameObject.activeSelf);
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.askerpos + "/isHouseOwner").gameObject.SetActive(FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos + "/isHouseOwner").gameObject.activeSelf);
                    // For a two-way swap, temName becomes Army{senderpos}. The asker's pos and
                    // saved head state then move to senderpos.
                    if (isEmpty == "temName") {
                        FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.changeposbroad.senderpos).name = "Army" + packet.body.teamoprsq.changeposbroad.askerpos;
                        FormationChooseUI.transform.Find("ArmyFormation/temName").name = "Army" + packet.body.teamoprsq.changeposbroad.senderpos;
                        askPlayer.pos = packet.body.teamoprsq.changeposbroad.senderpos;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos).GetComponent<UISprite>().enabled = true;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos).GetComponent<UISprite>().spriteName = temSpriteName;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos + "/isPrepare").gameObject.SetActive(prepareState);
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos + "/isHouseOwner").gameObject.SetActive(houseOwnerState);
                    } else {
                        // For a move into an empty slot, the sender's old head is blanked and the
                        // empty-slot colliders switch: askerpos becomes occupied and senderpos
                        // becomes clickable.
                        FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.changeposbroad.senderpos).name = "Army" + packet.body.teamoprsq.changeposbroad.askerpos;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos + "/isPrepare").gameObject.SetActive(false);
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos).GetComponent<UISprite>().enabled = false;
                        FormationChooseUI.transform.Find("EmptyPostion" + packet.body.teamoprsq.changeposbroad.askerpos).GetComponent<BoxCollider>().enabled = false;
                        FormationChooseUI.transform.Find("EmptyPostion" + packet.body.teamoprsq.changeposbroad.senderpos).GetComponent<BoxCollider>().enabled = true;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + packet.body.teamoprsq.changeposbroad.senderpos + "/isHouseOwner").gameObject.SetActive(false);
                    }
                    // When the local player, not the owner, was the sender, PrepareBattle() locks
                    // slot clicks and masks.
                    if (packet.body.teamoprsq.changeposbroad.senderpos == mainPlayer.pos && !isRoomOwner) {
                        PrepareBattle();
                    }
                    senderPlayer.pos = packet.body.teamoprsq.changeposbroad.askerpos;
                    if (oneTeamPlayer != null && packet.body.teamoprsq.changeposbroad.askerpos == oneTeamPlayer.pos) {
                        oneTeamPlayer.pos = packet.body.teamoprsq.changeposbroad.senderpos;
                    }
                    if (oneTeamPlayer != null && packet.body.teamoprsq.changeposbroad.senderpos == oneTeamPlayer.pos) {
                        oneTeamPlayer.pos = packet.body.teamoprsq.changeposbroad.askerpos;
                    }
                }
                break;
            // The leaving player is removed by slot, and that slot's troop, head icon and marks
            // are cleared.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_LEAVE_ROOM_BROADCAST:
                if (packet.body.teamoprsq.leavevroad != null) {
                    warprotocol.OnePlayer player1 = playerlist.Find(x => { return x.pos == packet.body.teamoprsq.leavevroad.pos; });
                    playerlist.Remove(player1);
                    if (FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.leavevroad.pos) != null) {
                        Destroy(FormationChooseUI.transform.Find("ArmyFormation/Army" + packet.body.teamoprsq.leavevroad.pos).gameObject);
                    }
                    if (FormationChooseUI.transform.Find("HeadGroup/UserHead" + player1.pos) != null) {
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + player1.pos).GetComponent<UISprite>().enabled = false;
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + player1.pos + "/isPrepare").gameObject.SetActive(false);
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + player1.pos + "/isHouseOwner").gameObject.SetActive(false);
                    }
                }
                break;
            // Acts only while the formation screen is visible. Room mode shows that the owner
            // dissolved the room; matching mode shows that the team broke up for lack of
            // readiness.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_ROOM_CLOSE_BROADCAST:
                if (FormationChooseUI.activeSelf) {
                    if (isOpenRoomMode) {
                        FormationChooseUI.transform.Find("DissolveMessageUI/Content").GetComponent<UILabel>().text = "房主解散了該房間!";
                        FormationChooseUI.transform.Find("DissolveMessageUI").gameObject.SetActive(true);
                    } else {
                        FormationChooseUI.transform.Find("DissolveMessageUI/Content").GetComponent<UILabel>().text = "由於所有人未準備就緒,你的隊伍已解散!";
                        FormationChooseUI.transform.Find("DissolveMessageUI").gameObject.SetActive(true);
                    }
                    ChatManager.listTeamChatData.Clear();
                    ChatUIScene chatUI3 = UIManager.Instance.GetUI<ChatUIScene>("Panel_NewChat");
                    if (chatUI3 != null) {
                        Destroy(chatUI3.gameObject);
                    }
                    isRoomOwner = false;
                    DestroyGameObject();
                }
                break;
            // Starts combat. The local oneTeamPlayer is added to the server's team list, battle
            // data is loaded from playerlist and that list, and the Loading scene opens with
            // FBBattle queued.
            case warprotocol.CS_CMD.CS_REQ_CMD_TEAM_START_COMBAT_BROADCAST:
                if (packet.body.teamoprsq.startcombatbroad != null) {
                    if (packet.body.teamoprsq.startcombatbroad.teamplayerlist != null) {
                        List<warprotocol.OneTeamPlayer> teamPlayers = packet.body.teamoprsq.startcombatbroad.teamplayerlist;
                        teamPlayers.Add(oneTeamPlayer);
                        ChannelManager.Instance.profilerTool.StartLevel("level" + teamCopyId);
                        GameManager.Instance.PlayerActorProperty.Clear();
                        // Robot info comes from playerlist, whose robot entries PrepareBattle
                        // filled from local tables. Player info comes from the combined team list.
                        GameManager.Instance.LoadSCCopyTeamBattleRobotInfo(playerlist);
                        GameManager.Instance.LoadSCCopyTeamBattlePlayerInfo(teamPlayers);
                        CopyTeamChat.intoTeamBattle = true;
                        BattleSystemHelper.Instance.InitTeamEnemyBattleData(teamCopyId);
                        BattleSystemHelper.Instance.InitTeamPlayerBattleData();
                        SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
                        Application.LoadLevel("Loading");
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 阵容排序
    /// </summary>
    private void PrepareBattle() {
        // Locks the formation: empty slots and troop buttons stop taking clicks.
        foreach (Transform trans in FormationChooseUI.transform) {
            if (trans.name.Contains("EmptyPostion")) {
                trans.GetComponent<BoxCollider>().enabled = false;
            }
        }
        foreach (Transform traster in FormationChooseUI.transform.Find("ArmyFormation").transform) {
            traster.Find("ArmyBtn").GetComponent<BoxCollider>().enabled = false;
            if (traster.Find("PlayerInfo/Masking") != null) {
                // Renaming the masks hides them from the "PlayerInfo/Masking" lookups in
                // OnClickButton, so they cannot be opened.
                traster.Find("PlayerInfo/Masking").name = "Masking_Used";
            }
        }
    }
    /// <summary>
    /// 初始化位置设置
    /// </summary>
    private void InitializeLocation() {
        // Undoes PrepareBattle()'s renaming and turns empty-slot clicks back on. Troop buttons are
        // still left disabled here.
        foreach (Transform trans in FormationChooseUI.transform) {
            if (trans.name.Contains("EmptyPostion")) {
                trans.GetComponent<BoxCollider>().enabled = true;
            }
        }
        foreach (Transform traster in FormationChooseUI.transform.Find("ArmyFormation").transform) {
            traster.Find("ArmyBtn").GetComponent<BoxCollider>().enabled = false;
            if (traster.Find("PlayerInfo/Masking_Used") != null) {
                traster.Find("PlayerInfo/Masking_Used").name = "Masking";
            }
        }
    }

    /// <summary>
    /// 房间准备阶段设置
    /// </summary>
    private void PrepareBattle(warprotocol.OnePlayer onePlayer) {
        // Draws one member. Ids below 10000 are robots filled from LocalPBTeamProperty. The local
        // player gets only a head icon here, because that slot is drawn by HeroBattle after the
        // hero is confirmed.
        int modelID = 0;
        int skillId = 0;
        GameObject hero;
        Hero hero1 = new Hero();
        // Robot fields come from local tables and overwrite the player record in place. Robots
        // always show as ready.
        if (onePlayer.id < 10000) {
            GameData.PBTeamProperty teamProperty = GameManager.Instance.LocalPBTeamProperty[onePlayer.id];
            GameData.PBMonsterProperty pbmonsterProperty = GameManager.Instance.LocalPBMonsterDicitionay[teamProperty.HeroID];
            onePlayer.heroid = teamProperty.HeroID;
            onePlayer.name = teamProperty.RobotName;
			// Random.Range with int arguments excludes the upper bound, so the head sprite name is
			// one of 200001 to 200010.
			onePlayer.res = UnityEngine.Random.Range(200001,200011);
            onePlayer.herolv = teamProperty.HeroLV;
            onePlayer.herostar = teamProperty.Herostar;
            modelID = GameManager.Instance.LocalPBLittleProperty[pbmonsterProperty.ArmsType].ModelID;
            hero1.soldiertypeid = pbmonsterProperty.ArmsType;
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().enabled = true;
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos + "/isPrepare").gameObject.SetActive(true);
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().enabled = true;
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().spriteName = onePlayer.res.ToString();
            FormationChooseUI.transform.Find("EmptyPostion" + onePlayer.pos).GetComponent<BoxCollider>().enabled = false;
            skillId = pbmonsterProperty.TeamSkill;
            hero = Resources.Load("Prefabs/BattleSystem/Hero/Actor" + GameManager.Instance.LocalPBMonsterDicitionay[onePlayer.heroid].ModelID) as GameObject;
        } else {//玩家
            // For the local player, the head icon and owner badge are set, the empty slot is
            // locked, and the method returns without drawing a troop.
            if (GameManager.Instance.UserInfo.uid == onePlayer.id) {
                FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().enabled = true;
                if (isOpenRoomMode) {
                    for (int i = 0; i < 9; i++) {
                        FormationChooseUI.transform.Find("HeadGroup/UserHead" + i + "/isHouseOwner").gameObject.SetActive(false);
                    }
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + playerlist.Find(p => { return p.id == roomOwnerUid; }).pos + "/isHouseOwner").gameObject.SetActive(true);
                }
                FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().spriteName = onePlayer.res.ToString();
                FormationChooseUI.transform.Find("EmptyPostion" + onePlayer.pos).GetComponent<BoxCollider>().enabled = false;
                return;
            }
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().enabled = true;
            if (isOpenRoomMode) {
                for (int i = 0; i < 9; i++) {
                    FormationChooseUI.transform.Find("HeadGroup/UserHead" + i + "/isHouseOwner").gameObject.SetActive(false);
                }
                FormationChooseUI.transform.Find("HeadGroup/UserHead" + playerlist.Find(p => { return p.id == roomOwnerUid; }).pos + "/isHouseOwner").gameObject.SetActive(true);
            }
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().spriteName = onePlayer.res.ToString();
            FormationChooseUI.transform.Find("EmptyPostion" + onePlayer.pos).GetComponent<BoxCollider>().enabled = false;
            // A remote member without a hero yet has a head icon but no troop.
            if (onePlayer.heroid == 0) {
                return;
            }

            GameData.PBArmsProperty arms = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => { return p.ID == onePlayer.soldierid; });
            modelID = arms.ModelID;
            hero1.soldiertypeid = arms.Type;
            skillId = GameManager.Instance.LocalPBGeneralsDictionary[onePlayer.heroid].TeamSkill;
            hero = Resources.Load("Prefabs/BattleSystem/Hero/Actor" + (onePlayer.convertnum > 0 ? GameManager.Instance.LocalPBGeneralsDictionary[onePlayer.heroid].ZS1ModelID : GameManager.Instance.LocalPBGeneralsDictionary[onePlayer.heroid].ModelID)) as GameObject;
        }
        // Names the troop Army{pos}. Swaps, kicks, leaves and hero changes all look the slot up by
        // this name.
        GameObject GroupsP = NGUITools.AddChild(FormationChooseUI.transform.Find("ArmyFormation").gameObject, Army);
        GroupsP.name = string.Format("Army{0}", onePlayer.pos);
        GameObject heroPre = NGUITools.AddChild(GroupsP, hero);
        heroPre.name = "Hero";
        // An x scale of -100 mirrors the sprite horizontally at 100× size.
        heroPre.GetComponent<tk2dSprite>().scale = new Vector3(-100, 100, 1);
        heroPre.GetComponent<tk2dSprite>().SortingOrder = 1;
        heroPre.GetComponent<tk2dSpriteAnimator>().Play("idle45-up");
        heroPre.GetComponent<tk2dSpriteAnimator>().GetClipByName("idle45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
        UIEventListener.Get(GroupsP.transform.Find("ArmyBtn").gameObject).onClick = OnClickButton;
        UIEventListener.Get(GroupsP.transform.Find("PlayerInfo/Masking/ExchangeBtn").gameObject).onClick = OnClickButton;
        if (isRoomOwner) {
            UIEventListener.Get(GroupsP.transform.Find("PlayerInfo/Masking/KickedOutBtn").gameObject).onClick = OnClickButton;
        }
        hero1.lv = onePlayer.herolv;
        GameManager.Instance.SetHeroTragbarSoldiersNum(hero1);
        // The first five soldiers step from (-60,-10) by (+17,-10) to (8,-50). After the fifth,
        // the line restarts at (-80,-30), so the sixth sits there and the seventh at (-63,-40).
        int benX = -60;
        int benY = -10;
        for (int i = 1; i <= hero1.TragbarSoldiersNum; i++) {
            GameObject ben = Resources.Load("Prefabs/BattleSystem/Soldier/Actor" + modelID) as GameObject;
            GameObject bent = NGUITools.AddChild(GroupsP, ben);
            bent.name = "Soldier" + i;
            bent.GetComponent<tk2dSprite>().scale = new Vector3(-100, 100, 1);
            bent.GetComponent<tk2dSprite>().SortingOrder = i;
            bent.transform.localPosition = new Vector3(benX, benY);
            tk2dSpriteAnimator anim = GroupsP.transform.Find("Soldier" + i).GetComponent<tk2dSpriteAnimator>();
            benX += 17;
            benY -= 10;
            if (i == 5) {
                benX = -80;
                benY = -30;
            }
            anim.Play("idle45-up");
            anim.GetClipByName("idle45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
        }
        // Adding pos to the info panel's sorting order draws higher slots above lower ones.
        GroupsP.transform.Find("PlayerInfo").GetComponent<UIPanel>().sortingOrder += onePlayer.pos;
        GroupsP.transform.Find("PlayerInfo/Lv").GetComponent<UILabel>().text = string.Format("Lv{0}", onePlayer.herolv);
        GroupsP.transform.Find("PlayerInfo/SkillIcon").GetComponent<UISprite>().spriteName = string.Format("Skill_{0}", skillId);
        for (int i = 0; i < 10; i++) {
            GroupsP.transform.Find("PlayerInfo/Star" + i).gameObject.SetActive(false);
        }
        // All 10 star icons are hidden, and then the star count from LocalPBStargrowthDictionary
        // for the hero's star id is shown.
        for (int i = 0; i < GameManager.Instance.LocalPBStargrowthDictionary[onePlayer.herostar].Star; i++) {
            GroupsP.transform.Find("PlayerInfo/Star" + i).gameObject.SetActive(true);
        }
        SetPlayerInfo(GroupsP, onePlayer);
    }
    /// <summary>
    /// 修改当前英雄显示在阵容位置
    /// </summary>
    private void HeroBattle(warprotocol.SCTeamSetHeroBroadcast heroBroadcast) {
        // Rebuilds the troop at the broadcast slot, replacing any existing one, with the converted
        // model when convertnum is above 0.
        if (FormationChooseUI.transform.Find("ArmyFormation/Army" + heroBroadcast.pos) != null) {
            Destroy(FormationChooseUI.transform.Find("ArmyFormation/Army" + heroBroadcast.pos).gameObject);
        }
        GameObject GroupsP = NGUITools.AddChild(FormationChooseUI.transform.Find("ArmyFormation").gameObject, Army);
        GroupsP.name = string.Format("Army{0}", heroBroadcast.pos);

        int modelID = 0;

        GameObject hero = Resources.Load("Prefabs/BattleSystem/Hero/Actor" + (heroBroadcast.convertnum > 0 ? GameManager.Instance.LocalPBGeneralsDictionary[heroBroadcast.heroid].ZS1ModelID : GameManager.Instance.LocalPBGeneralsDictionary[heroBroadcast.heroid].ModelID)) as GameObject;
        GameObject heroPre = NGUITools.AddChild(GroupsP, hero);
        heroPre.name = "Hero";
        heroPre.GetComponent<tk2dSprite>().scale = new Vector3(-100, 100, 1);
        heroPre.GetComponent<tk2dSprite>().SortingOrder = 1;
        heroPre.GetComponent<tk2dSpriteAnimator>().Play("idle45-up");
        heroPre.GetComponent<tk2dSpriteAnimator>().GetClipByName("idle45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
        UIEventListener.Get(GroupsP.transform.Find("ArmyBtn").gameObject).onClick = OnClickButton;
        UIEventListener.Get(GroupsP.transform.Find("PlayerInfo/Masking/ExchangeBtn").gameObject).onClick = OnClickButton;
        if (isRoomOwner) {
            UIEventListener.Get(GroupsP.transform.Find("PlayerInfo/Masking/KickedOutBtn").gameObject).onClick = OnClickButton;
        }
        Hero hero1 = new Hero();
        hero1.lv = heroBroadcast.herolv;
        // Any other slot takes its soldier from the arms table by the broadcast soldierid. The
        // local slot uses the hero's own soldier type instead.
        if (heroBroadcast.pos != playerlist.Find(p => { return p.id == GameManager.Instance.UserInfo.uid; }).pos) {
            GameData.PBArmsProperty arms = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => { return p.ID == heroBroadcast.soldierid; });
            modelID = arms.ModelID;
            hero1.soldiertypeid = arms.Type;
        } else {
			int soldiertypeId = GameManager.Instance.HeroDictionary[heroBroadcast.heroid].soldiertypeid;
			SoldierData info = DataManager.Instanta.GetSoldierDataByTypeId(soldiertypeId);
            modelID = info.modeId;
            hero1.soldiertypeid = info.type;
            // Records the local hero, soldier and slot in oneTeamPlayer. This unlocks slot clicks
            // and supplies the local entry when combat starts.
            oneTeamPlayer = new warprotocol.OneTeamPlayer();
            oneTeamPlayer.pos = heroBroadcast.pos;
            oneTeamPlayer.onehero = new warprotocol.OneHero();
            oneTeamPlayer.onehero.id = heroBroadcast.heroid;
            oneTeamPlayer.onesoldier = new warprotocol.OneSoldier();
            oneTeamPlayer.onesoldier.soldierid = info.id;
            oneTeamPlayer.playerinfo = new warprotocol.SCPlayerInfo();
            oneTeamPlayer.playerinfo.uid = GameManager.Instance.UserInfo.uid;
        }
        GameManager.Instance.SetHeroTragbarSoldiersNum(hero1);
        int benX = -60;
        int benY = -10;
        for (int i = 1; i <= hero1.TragbarSoldiersNum; i++) {
            GameObject ben = Resources.Load("Prefabs/BattleSystem/Soldier/Actor" + modelID) as GameObject;
            GameObject bent = NGUITools.AddChild(GroupsP, ben);
            bent.name = "Soldier" + i;
            bent.GetComponent<tk2dSprite>().scale = new Vector3(-100, 100, 1);
            bent.GetComponent<tk2dSprite>().SortingOrder = i;
            bent.transform.localPosition = new Vector3(benX, benY);
            tk2dSpriteAnimator anim = GroupsP.transform.Find("Soldier" + i).GetComponent<tk2dSpriteAnimator>();
            anim.Play("idle45-up");
            anim.GetClipByName("idle45-up").wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
            benX += 17;
            benY -= 10;
            if (i == 5) {
                benX = -80;
                benY = -30;
            }
        }
        GroupsP.transform.Find("PlayerInfo").GetComponent<UIPanel>().sortingOrder += heroBroadcast.pos;
        GroupsP.transform.Find("PlayerInfo/Lv").GetComponent<UILabel>().text = string.Format("Lv{0}", heroBroadcast.herolv);
        GroupsP.transform.Find("PlayerInfo/SkillIcon").GetComponent<UISprite>().spriteName = string.Format("Skill_{0}", GameManager.Instance.LocalPBGeneralsDictionary[heroBroadcast.heroid].TeamSkill);
        for (int i = 0; i < 10; i++) {
            GroupsP.transform.Find("PlayerInfo/Star" + i).gameObject.SetActive(false);
        }
        for (int i = 0; i < GameManager.Instance.LocalPBStargrowthDictionary[heroBroadcast.herostar].Star; i++) {
            GroupsP.transform.Find("PlayerInfo/Star" + i).gameObject.SetActive(true);
        }
        // Labels and position come from the playerlist entry at this slot.
        warprotocol.OnePlayer peerPlayer = playerlist.Find(p => { return p.pos == heroBroadcast.pos; });
        SetPlayerInfo(GroupsP, peerPlayer);
    }
    /// <summary>
    /// 设置玩家信息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="onePlayer"></param>
    private void SetPlayerInfo(GameObject go, warprotocol.OnePlayer onePlayer) {
        // Fills the troop's labels and moves it to its slot point. It sets the head sprite, locks
        // the empty slot and shows the ready mark when ready equals 3.
        go.transform.Find("PlayerInfo/UId").GetComponent<UILabel>().text = onePlayer.id.ToString();
        go.transform.Find("PlayerInfo/UserName").GetComponent<UILabel>().text = onePlayer.name;
        go.transform.localPosition = PosotionCoordinates[onePlayer.pos];
        // The rotation is copied from the Army template so that the clone matches it.
        go.transform.localRotation = Army.transform.localRotation;
        FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().enabled = true;
        if (isOpenRoomMode) {
            for (int i = 0; i < 9; i++) {
                FormationChooseUI.transform.Find("HeadGroup/UserHead" + i + "/isHouseOwner").gameObject.SetActive(false);
            }
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + playerlist.Find(p => { return p.id == roomOwnerUid; }).pos + "/isHouseOwner").gameObject.SetActive(true);
        }
        FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos).GetComponent<UISprite>().spriteName = onePlayer.res.ToString();
        FormationChooseUI.transform.Find("EmptyPostion" + onePlayer.pos).GetComponent<BoxCollider>().enabled = false;
        // Any ready value other than 3 leaves the ready mark unchanged.
        if (onePlayer.ready == 3) {
            FormationChooseUI.transform.Find("HeadGroup/UserHead" + onePlayer.pos + "/isPrepare").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 制作房间列表
    /// </summary>
    /// <param name="roomlist"></param>
    /// <returns></returns>
    IEnumerator MakeRoomList(List<warprotocol.OneRoomInfo> roomlist) {
        // Destroys the old rows and builds new ones from y 190, stepping down 75 each. Each row
        // shows its index from 1, the room details and whether it is locked.
        foreach (GameObject item in roomItemList) {
            Destroy(item);
        }
        roomItemList.Clear();
        int PosotionY = 190;
        for (int i = 0; i < roomlist.Count; i++) {
            warprotocol.OneRoomInfo roomInfoItem = roomlist[i];
            GameObject go = NGUITools.AddChild(RoomUI.transform.Find("ScrollView").gameObject, CopyRoomItem);
            if (go.GetComponent<BoxCollider>().enabled == false) {
                go.GetComponent<BoxCollider>().enabled = true;
            }
            GameData.PBTeamFBProperty teamFBProperty = GameManager.Instance.LocalPBTeamFBProperty[roomInfoItem.copyid];
            go.transform.Find("Num").GetComponent<UILabel>().text = (i + 1).ToString();
            go.transform.Find("RoomId").GetComponent<UILabel>().text = roomInfoItem.roomid.ToString();
            go.transform.Find("RoomName").GetComponent<UILabel>().text = roomInfoItem.roomname;
            go.transform.Find("HeorCount").GetComponent<UILabel>().text = string.Format("{0}/{1}", roomInfoItem.playernum, teamFBProperty.Teamnum);
            go.transform.Find("CopyName").GetComponent<UILabel>().text = teamFBProperty.TeamName;
            go.transform.Find("LandlordName").GetComponent<UILabel>().text = roomInfoItem.roomowner;
            go.transform.Find("StateSprit").gameObject.SetActive(roomInfoItem.passwardflag == 1);
            // Join stays active while playernum is below the dungeon's Teamnum. For example, 2/3
            // can be joined while 3/3 shows as full with its collider off.
            if (roomInfoItem.playernum < teamFBProperty.Teamnum) {
                UIEventListener.Get(go.transform.Find("JoinBtn").gameObject).onClick = OnClickButton;
                go.transform.Find("JoinBtn").GetComponent<BoxCollider>().enabled = true;
                go.transform.Find("JoinBtn/Background").GetComponent<UISprite>().spriteName = "200102";
                go.transform.Find("JoinBtn/Label").GetComponent<UILabel>().text = "加入";
                go.transform.Find("JoinBtn/Label").GetComponent<UILabel>().effectColor = new Color(0.76862746f, 0.36078432f, 0.078431375f, 0.5019608f);
                go.transform.Find("JoinBtn/Label").GetComponent<UILabel>().color = new Color(0.98039216f, 0.9098039f, 0.76862746f);
            } else {
                go.transform.Find("JoinBtn").GetComponent<BoxCollider>().enabled = false;
                go.transform.Find("JoinBtn/Background").GetComponent<UISprite>().spriteName = "200306";
                go.transform.Find("JoinBtn/Label").GetComponent<UILabel>().text = "已滿";
                go.transform.Find("JoinBtn/Label").GetComponent<UILabel>().effectColor = new Color(0.14901961f, 0.14901961f, 0.14901961f, 0.5019608f);
                go.transform.Find("JoinBtn/Label").GetComponent<UILabel>().color = new Color(0.84705883f, 0.84705883f, 0.84705883f);
            }
            go.transform.localPosition = new Vector3(0, PosotionY, 0);
            roomItemList.Add(go);
            PosotionY -= 75;
        }
        // Scrolling is turned off for fewer than 6 rooms.
        if (roomlist.Count < 6) {
            RoomUI.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = false;
        } else {
            RoomUI.transform.Find("ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
        // All rows are built before this single yield, so the coroutine only ends one frame later.
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// 制作英雄列表
    /// </summary>
    /// <returns></returns>
    IEnumerator MakeGeneralskList() {
        // Lists the player's heroes as cards from x = -400, stepping 145 each, in place of
        // whatever goList held.
        DestroyGameObject();
        int PosotionX = -400;
        foreach (Hero item in GameManager.Instance.HeroList) {
            GameData.PBGeneralsProperty generalsProperty = GameManager.Instance.LocalPBGeneralsDictionary[item.id];
            GameObject go = NGUITools.AddChild(FormationChooseUI.transform.Find("HeroList/ScrollView").gameObject, BattleHeroItem);
            go.name = "BattleHeroItem";
            if (go.GetComponent<BoxCollider>().enabled == false) {
                go.GetComponent<BoxCollider>().enabled = true;
            }
            int titleLv = 0;

            titleLv = item.titlelv;

            for (int i = 0; i < 10; i++) {
                go.transform.Find("Star" + i).gameObject.SetActive(false);
            }
            for (int i = 0; i < GameManager.Instance.LocalPBStargrowthDictionary[item.starid].Star; i++) {
                go.transform.Find("Star" + i).gameObject.SetActive(true);
            }
            UIEventListener.Get(go).onClick = OnClickButton;
            go.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
            Color color = new Color();
            // The title level sets the name colour. Level 6 uses a top-to-bottom gradient, and
            // unknown levels fall back to grey.
            switch (titleLv) {
                case 1:
                    color = new Color(0.61960787f, 0.9254902f, 0.3647059f, 1f);
                    break;
                case 2:
                    color = new Color(0.27450982f, 0.76862746f, 1f, 1f);
                    break;
                case 3:
                    color = new Color(0.89411765f, 0.47843137f, 1f, 1f);
                    break;
                case 4:
                    color = new Color(1f, 0.69803923f, 0.3764706f, 1f);
                    break;
                case 5:
                    color = new Color(1f, 0f, 0f, 1f);
                    break;
                case 6:                
                    color = Color.white;
                    Color color1 = new Color(1f, 0f, 0.68235296f);
                    Color color2 = new Color(1f, 0.972549f, 0f);
                    go.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
                    go.transform.Find("Name").GetComponent<UILabel>().gradientTop = color1;
                    go.transform.Find("Name").GetComponent<UILabel>().gradientBottom = color2;
                    break;
                default:
                    color = new Color(0.68f, 0.68f, 0.68f, 1f);
                    break;
            }
			if (item.titlelv >= 6) 
			{
				go.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = "23299";
			}
			else
			{
				// Below title level 6, the border sprite name is 200306 plus the level, so level 2
				// gives "200308".
				go.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + titleLv).ToString();
			}

            go.transform.Find("Id").GetComponent<UILabel>().text = generalsProperty.ID.ToString();
            go.transform.Find("Name").GetComponent<UILabel>().text = item.convertnum > 0 ? generalsProperty.ZS1name : generalsProperty.Name;

			go.transform.Find("Name").GetComponent<UILabel>().color = color;
			go.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0f, 0f, 0f, 0.23529412f);
            go.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = generalsProperty.Resources.ToString();
            go.transform.Find("Nobility").GetComponent<UISprite>().spriteName = string.Format("juewei{0}", titleLv);
            go.transform.localPosition = new Vector3(PosotionX, 0, 0);
            goList.Add(go);
            PosotionX += 145;
        }
        // Scrolling is turned off for fewer than 7 heroes.
        if (GameManager.Instance.HeroList.Count < 7) {
            FormationChooseUI.transform.Find("HeroList/ScrollView").GetComponent<UIScrollView>().enabled = false;
        } else {
            FormationChooseUI.transform.Find("HeroList/ScrollView").GetComponent<UIScrollView>().enabled = true;
        }
        // After waiting for the end of the frame, the first card is picked and sent as the hero
        // choice. This way every member has a hero without clicking.
        yield return new WaitForEndOfFrame();
        tran = FormationChooseUI.transform.Find("HeroList/ScrollView").GetChild(0);
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendPreparationBattleHeroReq(int.Parse(tran.Find("Id").GetComponent<UILabel>().text));
    }
    /// <summary>
    /// 组队界面倒计时
    /// </summary>
    private void FormationCountdown() {
        // Lowers the counter before showing it, so a start of 60 first shows 59. At 0 or below it
        // shows 0 and stops repeating.
        countdownTime--;
        FormationChooseUI.transform.Find("Countdown/CountdownText").GetComponent<UILabel>().text = string.Format("倒計時 : {0}", TimeFormat(countdownTime));
        if (countdownTime <= 0) {
            FormationChooseUI.transform.Find("Countdown/CountdownText").GetComponent<UILabel>().text = string.Format("倒計時 : {0}", 0);
            CancelInvoke("FormationCountdown");
        }
    }
    /// <summary>
    /// 自动匹配时间
    /// </summary>
    private void MatchTiming() {
        // Called once per second by InvokeRepeating while the match request is pending. The cancel
        // reply stops it.
        time++;
        MatchingWaitUI.transform.Find("PleaseWait").GetComponent<UILabel>().text = string.Format("自動匹配中,請稍候...{0}秒", time);
    }
    /// <summary>
    /// Destroys every invite row and empties the list before a new list is drawn.
    /// </summary>
    private void DestroyInviterFriendItem() {
        foreach (GameObject item in InviterFriendItemList) {
            Destroy(item);
        }
        InviterFriendItemList.Clear();
    }
    /// <summary>
    /// Destroys every card in goList, whether dungeon cards or hero cards, and empties the list.
    /// </summary>
    private void DestroyGameObject() {
        foreach (GameObject item in goList) {
            Destroy(item);
        }
        goList.Clear();
    }
    private void OnEnable() {
    }

    /// <summary>
    /// On destruction, references are dropped and then Resources.UnloadUnusedAssets is called.
    /// </summary>
    private void OnDestroy() {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Sets the list fields to null as well. Any code in this class that runs on the instance after
    /// OnDestroy would find them null.
    /// </summary>
    void ClearAll() {
        CopyRoomItem = null;
        CopyTeamItme = null;
        RoomUI = null;
        FreedomMatchingUI = null;
        MatchingWaitUI = null;
        FormationChooseUI = null;
        Army = null;
        BattleHeroItem = null;
        ExchangeRequest = null;
        SetRoomInfo = null;
        InviterFriend = null;
        tran = null;
        goList = null;
        InviterFriendItemList = null;
        roomItemList = null;
        btnClose = null;
        btnCreate = null;
        btnMatch = null;
    }
}
