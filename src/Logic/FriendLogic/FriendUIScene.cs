/*
 * Runs the friends panel. It keeps three sets of rows in step with server replies: friends,
 * incoming requests and search results. Friend data lives in static lists, so it outlasts the
 * panel. Button handlers call SendRequest and then a NetworkManager request; some of them first
 * record the pending action in responseFlag and waitResponseOneFriend. Every reply enters through
 * the static Handler. Handler forwards the reply to the open panel's Response method; when no
 * panel exists, it updates only the static lists. ResponseHandler acts on the recorded flag first
 * and falls back to ResponsePush, which switches on the command id. Rows are created only by
 * AddFirendItem and removed by DelFirendItem or ClearSearchFriendItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using warprotocol;
/// <summary>
/// 好友窗口
/// </summary>
public class FriendUIScene : UIScene {
     /// <summary>
     /// Callback type that receives the friend list from a list reply, used by GetOnLineFriend and
     /// consumed in Handler.
     /// </summary>
     public delegate void OnLineFriendHandler(List<OneFriend> friendList);
     /// <summary>
     /// 剩餘幫助次數
     /// </summary>
     public static int helpCount = 0;

     /// <summary>
     /// 已帮助的好友列表
     /// </summary>
     public static List<OneUid> listHelpFriendUID = new List<OneUid>();
     /// <summary>
     /// 好友请求列表
     /// </summary>
     public static List<OneFriend> listAppllyFriend = new List<OneFriend>();
     /// <summary>
     /// 好友列表
     /// </summary>
     public static List<OneFriend> listFriend = new List<OneFriend>();

     /// <summary>
     /// 好友列表
     /// </summary>
     public Dictionary<int, GameObject> dicFirend = new Dictionary<int,GameObject>();

     /// <summary>
     /// 好友请求列表
     /// </summary>
     public Dictionary<int, GameObject> dicApplyFirend = new Dictionary<int,GameObject>();

     /// <summary>
     /// 好友搜索列表
     /// </summary>
     public Dictionary<int, GameObject> dicSearchFirend = new Dictionary<int,GameObject>();
     /// <summary>
     /// Per instance rather than static, so a new panel starts with no search rows, which makes the
     /// first visit to the request tab trigger a flush.
     /// </summary>
     public List<OneFriend> listSearchFirend = new List<OneFriend>();

     private UISceneWidget Btn_FirendList;//好友列表按钮
     private UISceneWidget Btn_ApplyList;//申请列表按钮
     private UISceneWidget Btn_Search;//搜索
     private UISceneWidget Btn_Flush;//刷新列表
     private UISceneWidget Btn_AnyConfirm;//一键接受
     private UISceneWidget Btn_AnyRefuse;//一键拒绝
     private UILabel Label_FriendNum;//好友数量标签
     private UIInput input;//搜索寄存输入框
     private UIGrid Grid_Friend;//好友列表
     private UIGrid Grid_Search;//搜索成功的好友
     private UIGrid Grid_Apply;//申请列表
     /// <summary>
     /// Its local y position is saved per tab, so each tab can restore its own scroll offset.
     /// </summary>
     private Transform scrollView;
     private ScrollLimit friendAdapt;
     private ScrollLimit SearchAdapt;
     private ScrollLimit ApplyAdapt;
     /// <summary>
     /// Limit helper of the visible tab; most row changes end with ReViewLimit on it. On the
     /// request tab it is ApplyAdapt, even though the search grid is shown too.
     /// </summary>
     private ScrollLimit currentAdaptSize;
     /// <summary>
     /// Scroll offsets saved when a tab is left and passed to ReViewLimit when it is shown again;
     /// both start at 0.
     /// </summary>
     private float scrollFriend_Y = 0;
     private float scrollApply_Y = 0;
     private UILabel label_quickPropmt;
     private UILabel Label_AcceptNum;
     private GameObject FirendItemPrefab;//好友预设
     private GameObject ApplyItemGo;//申请好友的预设
     private GameObject SearchItemGo;//搜索好友的预设

     private GameObject New_Prompt;
     /// <summary>
     /// Set by the first list reply while the panel is open; until then, each ShowFiendItemInfo on
     /// the friend tab sends a fresh list request.
     /// </summary>
     private bool isRequestList;//是否请求过好友列表

     /// <summary>
     /// Friend the pending reply concerns; ResponseHandler clears it after every reply, so it must
     /// be set again before each request that needs it.
     /// </summary>
     public OneFriend waitResponseOneFriend;
     public int responseFlag = -1;//0删除 1申请 2申请通过 3申请拒绝 4一键申请通过 5一键申请拒绝 

     /// <summary>
     /// At 0 only the friend grid is shown; at 1 the search grid and the request grid are shown
     /// together.
     /// </summary>
     private int curretnStateType = 0;//当前状态 0好友列表 1申请列表

     /// <summary>
     /// Last friend row whose head was clicked; PrivateChatOnClick reads its friend name, so it
     /// must be set before the chat menu is used.
     /// </summary>
     private FirendItem operationItem;

     public GameObject playerHeadOperation;

     /// <summary>
     /// One-shot callback: Handler calls it once for a list reply that arrives while the panel is
     /// closed, then clears it.
     /// </summary>
     public static OnLineFriendHandler friendHandler;
    /// <summary>
    /// 初始化
    /// </summary>
     protected override void AwakeInit() {
          // Empties the static friend list so it is rebuilt from the list reply; the request and
          // helped lists are kept.
          listFriend.Clear();
          responseFlag = -1;
          Btn_FirendList = GetWidget("SelectButtons/Btn_List");
          Btn_ApplyList = GetWidget("SelectButtons/Btn_Apply");

          New_Prompt = Global.FindChild(Btn_ApplyList.transform, "Sprite_new");

          Btn_Search = GetWidget("Search_Bar/Btn_Search");
          Btn_Flush = GetWidget("Search_Bar/Btn_Flush");
          Btn_AnyConfirm = GetWidget("Btn_AnyConfirm");
          Btn_AnyRefuse = GetWidget("Btn_AnyRefuse");
          scrollView = Global.FindChild<Transform>(transform, "Scroll View");
          label_quickPropmt = Global.FindChild<UILabel>(transform, "Label_Propmt");
          Label_FriendNum = Global.FindChild<UILabel>(transform, "Label_FriendNum");
          Label_AcceptNum = Global.FindChild<UILabel>(transform, "Label_AcceptNum");
          input = Global.FindChild<UIInput>(transform, "Search_Bar/Input");
          Grid_Friend = Global.FindChild<UIGrid>(transform, "Grid_Friend");
          Grid_Search = Global.FindChild<UIGrid>(transform, "Grid_Search");
          Grid_Apply = Global.FindChild<UIGrid>(transform, "Grid_Apply");
          // Each grid's DragScrollLimit component is stored in a ScrollLimit field, one per grid.
          friendAdapt = Grid_Friend.GetComponent<DragScrollLimit>();
          SearchAdapt = Grid_Search.GetComponent<DragScrollLimit>();
          ApplyAdapt = Grid_Apply.GetComponent<DragScrollLimit>();
          // The panel opens on the friend tab, matching curretnStateType 0, so that grid's limits
          // are computed first.
          currentAdaptSize = friendAdapt;
          currentAdaptSize.ReViewLimit();
          FirendItemPrefab = Global.FindChild(transform, "FriendItem");
          ApplyItemGo = Global.FindChild(transform, "ApplyItem");
          SearchItemGo = Global.FindChild(transform, "SearchItem");
          playerHeadOperation = Global.FindChild(transform, "Operation");

          GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
          Btn_FirendList.OnMouseClick = FirendListOnClick;
          Btn_ApplyList.OnMouseClick = ApplyListOnClick;
          Btn_Search.OnMouseClick = SearchOnClick;
          Btn_Flush.OnMouseClick = FlushOnClick;
          Btn_AnyConfirm.OnMouseClick = AnyConfirmOnClick;
          Btn_AnyRefuse.OnMouseClick = AnyRefuseOnClick;
     }
     void Start() {
          AdaptScreen();
     }

     /// <summary>
     /// Builds request rows before FlushPromp so the badge counts them. CheackHelpState runs last
     /// so the help buttons match the rows that exist.
     /// </summary>
     void OnEnable() {
          InitApplyFriendItem();
          ShowFiendItemInfo();
          FlushPromp();
          CheackHelpState();
     }
     /// <summary>
     /// 提示刷新
     /// </summary>
     void FlushPromp() {
          // Counts built rows, not the static list, so the badge number and its visibility follow
          // what the request grid actually shows.
          Label_AcceptNum.text = dicApplyFirend.Count.ToString();
          New_Prompt.SetActive(dicApplyFirend.Count > 0);
     }
     void ShowFiendItemInfo() {
          // Hides all three grids, then shows only those of the current tab.
          Grid_Friend.gameObject.SetActive(false);
          Grid_Search.gameObject.SetActive(false);
          Grid_Apply.gameObject.SetActive(false);
          // Counts entries whose state is not 0, out of all entries; for example, five friends
          // with two at state 0 shows "3/5".
          int count = listFriend.FindAll(p => p.state != 0).Count;
          Label_FriendNum.text = count + "/" + listFriend.Count;
          switch (curretnStateType) {
               case 0: Grid_Friend.gameObject.SetActive(true);
                    // Requests the friend list only until a list reply has set isRequestList.
                    if (!isRequestList) {
                         SendRequest();
                         GameManager.Instance.NetworkManager.SendReqFriendInfo(true);
                    }
                    break;
               case 1: Grid_Search.gameObject.SetActive(true);
                    Grid_Apply.gameObject.SetActive(true);
                    break;
          }
     }

     void InitApplyFriendItem() {
          // AddFirendItem skips uids already present in dicApplyFirend, so enabling the panel
          // again does not duplicate request rows.
          for (int i = 0; i < listAppllyFriend.Count; i++) {
               AddFirendItem(dicApplyFirend, listAppllyFriend, listAppllyFriend[i], Grid_Apply, 2);
          }
     }
    /// <summary>
    /// 好友列表
    /// </summary>
    /// <param name="widget"></param>
     void FirendListOnClick(UISceneWidget widget) {
          GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
          // Clicking the tab that is already active changes nothing, though the click sound still
          // plays.
          if (curretnStateType == 0) {
               return;
          }
          playerHeadOperation.SetActive(false);
          curretnStateType = 0;
          // Saves the request tab's scroll offset before leaving it, so ApplyListOnClick can
          // restore it later.
          scrollApply_Y = scrollView.localPosition.y;
          ShowFiendItemInfo();
          // Restores the friend tab's saved offset and makes its limits the current ones.
          friendAdapt.ReViewLimit(scrollFriend_Y);
          currentAdaptSize = friendAdapt;
     }
    /// <summary>
    /// 申请列表
    /// </summary>
    /// <param name="widget"></param>
     void ApplyListOnClick(UISceneWidget widget) {
          GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
          if (curretnStateType == 1) {
               return;
          }
          curretnStateType = 1;
          playerHeadOperation.SetActive(false);
          // Saves the friend tab's scroll offset before switching to the request tab.
          scrollFriend_Y = scrollView.localPosition.y;
          ShowFiendItemInfo();
          // Asks for suggested players only while there are no search results, for example on the
          // first visit to this tab.
          if (listSearchFirend.Count == 0) {
               FlushOnClick(null);
          }
          ApplyAdapt.ReViewLimit(scrollApply_Y);
          currentAdaptSize = ApplyAdapt;
     }
    /// <summary>
    /// 搜索
    /// </summary>
    /// <param name="widget"></param>
     void SearchOnClick(UISceneWidget widget) {
          GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
          // An empty input sends nothing; the prompt box is shown instead and hidden again by the
          // timer.
          if (!string.IsNullOrEmpty(input.value)) {
               SendRequest();
               GameManager.Instance.NetworkManager.SendSearchFriend(input.value);
          } else {
               label_quickPropmt.transform.parent.gameObject.SetActive(true);
               label_quickPropmt.text = "請輸入玩家暱稱";
               StartCoroutine(TimerHandler(1, HideQuickPropmt));
          }
     }
     //提示框
     void HideQuickPropmt(string s = null) {
          label_quickPropmt.transform.parent.gameObject.SetActive(false);
     }
    //刷新
     void FlushOnClick(UISceneWidget widget) {
          GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
          SendRequest();
          // The reply, FRIEND_FLUSH_REQ, replaces all search rows in ResponsePush.
          GameManager.Instance.NetworkManager.SendReqBatFriend();
     }
    //一键接受
     void AnyConfirmOnClick(UISceneWidget widget) {
          GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
          print(listAppllyFriend.Count);
          // Does nothing when there are no requests. Otherwise it sends one accept per request and
          // sets flag 4. ResponseHandler resets the flag after handling, so the first reply moves
          // every pending request in one pass.
          if (listAppllyFriend.Count > 0) {
               SendRequest();
               foreach (OneFriend item in listAppllyFriend) {
                    GameManager.Instance.NetworkManager.SendResponseAddFriend(item.uid, 0);
               }
               responseFlag = 4;
          }
     }
    //一键拒绝
     void AnyRefuseOnClick(UISceneWidget widget) {
          GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");
          // Same as the accept-all handler, but sends the refuse value for each request and sets
          // flag 5, whose handling drops every request row.
          if (listAppllyFriend.Count > 0) {
               SendRequest();
               foreach (OneFriend item in listAppllyFriend) {
                    GameManager.Instance.NetworkManager.SendResponseAddFriend(item.uid, 1);
               }
               responseFlag = 5;
          }
     }

     void PrivateChatOnClick() {
          // Depends on operationItem having been set by PlayerHeadOperation; the menu is closed
          // after the chat opens.
          ChatUIScene.PrivateChat(operationItem.oneFriend.name);
          playerHeadOperation.SetActive(false);
     }

     public void PlayerHeadOperation(FirendItem item) {
          // True only when a previous row was clicked and the object still exists, because of
          // Unity's object-to-bool conversion.
          if (operationItem) {
               playerHeadOperation.transform.position = item.headIcon.transform.position;
               // Clicking the same head again toggles the menu; a different head moves it there
               // and shows it. For example: A shows it, A again hides it, then B shows it at B.
               if (operationItem == item) {
                    playerHeadOperation.SetActive(!playerHeadOperation.activeSelf);
               } else {
                    playerHeadOperation.SetActive(true);
               }
          } else {
               playerHeadOperation.transform.position = item.headIcon.transform.position;
               playerHeadOperation.SetActive(true);
          }
          operationItem = item;
     }

     void CheackHelpState() {
          // Here i holds the child count and j walks from 0 to it; every row in the friend grid is
          // updated.
          for (int i = Grid_Friend.transform.childCount, j = 0; j < i; j++) {
               Transform child = Grid_Friend.GetChild(j);
               if (child) {
                    FirendItem item = child.GetComponent<FirendItem>();
                    UISprite but = Global.FindChild<UISprite>(child, "Btn_help");
                    // Uses one sprite when no help is left or this friend was already helped, and
                    // the other sprite otherwise. For example, with helpCount 2 and the friend's
                    // uid in listHelpFriendUID, the first sprite is chosen.
                    but.spriteName = (helpCount <= 0 || listHelpFriendUID.FindIndex(p => p.uid == item.oneFriend.uid) != -1) ? "25008" : "25003";
               }
          }
          // Shows the remaining help count next to the friend list.
          Global.FindChild<UILabel>(transform, "Friend/Label_SurpHelpNum").text = helpCount.ToString();
     }

     protected override void ResponseHandler(SCPackage package) {
          // Flags 0 to 5 describe a reply this panel asked for. The class itself sets only 4 and
          // 5; other values arrive through the public field. Any other value, including the
          // default -1, routes by command id in ResponsePush.
          switch (responseFlag) {
               case 0:
                    // Flag 0 means a deletion: the row is removed, and the stored id is removed
                    // below.
                    DelFirendItem(dicFirend, listFriend, waitResponseOneFriend);
                    // Removes only the first id that matches the deleted friend's uid.
                    for (int i = 0; i < DataManager.Instanta.listFriendID.Count; i++) {
                         if (DataManager.Instanta.listFriendID[i].uid == waitResponseOneFriend.uid) {
                              DataManager.Instanta.listFriendID.RemoveAt(i);
                              break;
                         }
                    }

                    int count = listFriend.FindAll(p => p.state != 0).Count;
                    // Here the total comes from listFriendID's count, while the other label
                    // updates divide by listFriend.Count.
                    Label_FriendNum.text = count + "/" + DataManager.Instanta.listFriendID.Count;
                    Grid_Friend.enabled = true;
                    Grid_Friend.Reposition();
                    currentAdaptSize.ReViewLimit();
                    break;
               case 1:
                    // The indexer throws when the uid has no search row, so for flag 1
                    // waitResponseOneFriend must be one of the shown search results.
                    GameObject item = dicSearchFirend[waitResponseOneFriend.uid];
                    SeatchItem seatch = item.GetComponent<SeatchItem>();
                    if(seatch) {
                         // Marks the search row as applied and hides its apply button, so a second
                         // request cannot be sent from it.
                         seatch.yetApply.SetActive(true);
                         seatch.Btn_Apply.gameObject.SetActive(false);
                    }
                    Grid_Search.Reposition();
                    break;
               case 2:
                    // Flag 2 accepts one request: the friend gets a friend row and a stored id, if
                    // missing, and then the request row is removed.
                    AddFirendItem(dicFirend, listFriend, waitResponseOneFriend, Grid_Friend, 0);
                    if (DataManager.Instanta.listFriendID.FindIndex(p => p.uid == waitResponseOneFriend.uid) == -1) {
                         DataManager.Instanta.listFriendID.Add(new OneFriendId { uid = waitResponseOneFriend.uid });
                    }
                    DelFirendItem(dicApplyFirend, listAppllyFriend, waitResponseOneFriend);
                    Grid_Friend.Reposition();
                    Grid_Apply.Reposition();
                    Grid_Apply.enabled = true;
                    Grid_Apply.repositionNow = true;
                    currentAdaptSize.ReViewLimit();
                    break;
               case 3:
                    DelFirendItem(dicApplyFirend, listAppllyFriend, waitResponseOneFriend);
                    Grid_Apply.Reposition();
                    Grid_Apply.enabled = true;
                    Grid_Apply.repositionNow = true;
                    currentAdaptSize.ReViewLimit();
                    break;
               case 4:
                    // Walks backward because DelFirendItem removes each entry from
                    // listAppllyFriend. For three requests, j runs 2, 1, 0, and each remaining
                    // index stays valid.
                    for (int j = listAppllyFriend.Count - 1; j >= 0; j--) {
                         AddFirendItem(dicFirend, listFriend, listAppllyFriend[j], Grid_Friend, 0);
                         OneFriendId one = new OneFriendId { uid = listAppllyFriend[j].uid };
                         DataManager.Instanta.listFriendID.Add(one);//好友ID
                         DelFirendItem(dicApplyFirend, listAppllyFriend, listAppllyFriend[j]);
                    }
                    // Clears whatever the loop left, so the static request list ends empty.
                    listAppllyFriend.Clear();
                    Grid_Apply.Reposition();
                    Grid_Friend.Reposition();
                    currentAdaptSize.ReViewLimit();
                    break;
               case 5:
                    // Walks backward for the same reason as flag 4; refused requests are only
                    // removed and no friend rows are built.
                    for (int z = listAppllyFriend.Count - 1; z >= 0; z--) {
                         DelFirendItem(dicApplyFirend, listAppllyFriend, listAppllyFriend[z]);
                    }
                    listAppllyFriend.Clear();
                    Grid_Apply.Reposition();
                    currentAdaptSize.ReViewLimit();
                    break;
               default:ResponsePush(package); break;
          }
          // Refreshes the badge after any reply. The flag and pending friend are then reset so the
          // next reply is not read as the same action.
          FlushPromp();
          responseFlag = -1;
          waitResponseOneFriend = null;
     }

     void ResponsePush(SCPackage package) {
          switch (package.head.cmd) {
               case CS_CMD.CS_REQ_CMD_FRIEND_ADD_PUSH://收到好友申请
                    // A new incoming request gets a row at once, and the grid is flagged to lay
                    // out again.
                    OneFriend oneFri = package.body.friendoprsq.addpush.inviter;
                    AddFirendItem(dicApplyFirend, listAppllyFriend, oneFri, Grid_Apply, 2);
                    Grid_Apply.enabled = true;
                    Grid_Apply.repositionNow = true;
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_ADD_ASK_PUSH://别人接受好友申请
                    // The friend who accepted is stored by id if missing, removed from the search
                    // results and added as a friend row.
                    OneFriend be = package.body.friendoprsq.result.beinviter;
                    if (DataManager.Instanta.listFriendID.FindIndex(p => p.uid == be.uid) == -1) {
                         DataManager.Instanta.listFriendID.Add(new OneFriendId { uid = be.uid });
                    }
                    DelFirendItem(dicSearchFirend, listSearchFirend, be);
                    AddFirendItem(dicFirend, listFriend, be, Grid_Friend, 0);
                    Grid_Friend.Reposition();
                    // The search grid is laid out again only when it is visible, that is, on the
                    // request tab.
                    if (Grid_Search.gameObject.activeSelf) {
                         Grid_Search.repositionNow = true;
                         Grid_Search.Reposition();
                    }
                    Label_FriendNum.text = listFriend.FindAll(p => p.state != 0).Count + "/" + listFriend.Count;
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_DEL_BROAD_REQ://删除好友广播
                    // Each deleted id loses its friend row if one exists, and its first stored id
                    // entry; the label and layout are recomputed after each id.
                    List<OneFriendId> idListDel = package.body.friendoprsq.friendinfobroad.oneid;
                    for (int k = 0; k < idListDel.Count; k++) {
                         OneFriend o = listFriend.Find(p => p.uid == idListDel[k].uid);
                         if (o != null) {
                              DelFirendItem(dicFirend, listFriend, o);
                         }

                         for (int i = 0; i < DataManager.Instanta.listFriendID.Count; i++) {
                              if (DataManager.Instanta.listFriendID[i].uid == idListDel[k].uid) {
                                   DataManager.Instanta.listFriendID.RemoveAt(i);
                                   break;
                              }
                         }

                         int count = listFriend.FindAll(p => p.state != 0).Count;
                         Label_FriendNum.text = count + "/" + listFriend.Count;
                         Grid_Friend.enabled = true;
                         Grid_Friend.Reposition();
                         currentAdaptSize.ReViewLimit();
                    }
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_LIST_REQ://好友列表
                    // Marks the list as received, so ShowFiendItemInfo stops asking for it.
                    isRequestList = true;
                    if (package.body != null && package.body.friendoprsq != null && package.body.friendoprsq.listrsq != null && package.body.friendoprsq.listrsq.onefriend != null) {
                         List<OneFriend> FriendList = package.body.friendoprsq.listrsq.onefriend;
                         Debug.Log("在线------");
                         for (int i = 0; i < FriendList.Count; i++) {
                              Debug.Log("uid:" + FriendList[i].uid + " name:" + FriendList[i].name + " lv:" + FriendList[i].lv + " state:" + FriendList[i].state);
                         }
                         for (int i = 0; i < FriendList.Count; i++) {
                              // Rows are built only for entries with a name and a positive level,
                              // but every uid is stored as a friend id.
                              if (!string.IsNullOrEmpty(FriendList[i].name) && FriendList[i].lv > 0) {
                                   AddFirendItem(dicFirend, listFriend, FriendList[i], Grid_Friend, 0);
                              }
                              if (DataManager.Instanta.listFriendID.FindIndex(p => p.uid == FriendList[i].uid) == -1) {
                                   DataManager.Instanta.listFriendID.Add(new OneFriendId { uid = FriendList[i].uid });
                              }
                         }
                         // Here the numerator is the reply's entry count, not a state count.
                         Label_FriendNum.text = FriendList.Count + "/" + listFriend.Count;
                    } else {
                         Label_FriendNum.text = "0/" + listFriend.Count;
                    }
                    // Asks for details of every stored id that has no entry in listFriend. For
                    // example, ids {1,2,3} with entries 1 and 2 requests only uid 3.
                    List<OneId> listget = new List<OneId>();
                    var msl = DataManager.Instanta.listFriendID;
                    if (msl != null) {
                         for (int i = 0; i < msl.Count; i++) {
                              if (listFriend.FindIndex(p => p.uid == msl[i].uid) == -1) {
                                   listget.Add(new OneId { uid = msl[i].uid });
                              }
                         }
                         if (listget.Count > 0) {
                              SendRequest();
                              GameManager.Instance.NetworkManager.SendReqFriendInfo(false, listget);
                         }
                    }
                    
                    Grid_Friend.Reposition();
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_LIST_OFFLINE_REQ://获取离线用户列表
                    // Adds a row for each returned friend; uids that already have a row are
                    // skipped by AddFirendItem.
                    if (package.body != null && package.body.friendoprsq != null && package.body.friendoprsq.listrsq != null && package.body.friendoprsq.listrsq.onefriend != null) {
                         List<OneFriend> FriendList = package.body.friendoprsq.listrsq.onefriend;
                         for (int i = 0; i < FriendList.Count; i++) {
                              AddFirendItem(dicFirend, listFriend, FriendList[i], Grid_Friend, 0);
                         }
                         Label_FriendNum.text = listFriend.FindAll(p => p.state != 0).Count + "/" + listFriend.Count;
                         Grid_Friend.Reposition();
                    }
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_FLUSH_REQ://一键刷新玩家
                    // Replaces all search rows with the returned players; a missing list shows the
                    // not-found prompt for one second instead.
                    if (package.body != null && package.body.friendoprsq != null && package.body.friendoprsq.playerlistrsq != null && package.body.friendoprsq.playerlistrsq.onefriend != null) {
                         List<OneFriend> searchList = package.body.friendoprsq.playerlistrsq.onefriend;
                         ClearSearchFriendItem();
                         for (int i = 0; i < searchList.Count; i++) {
                              AddFirendItem(dicSearchFirend, listSearchFirend, searchList[i], Grid_Search, 1);
                         }
                         Grid_Search.repositionNow = true;
                         SearchAdapt.ReViewLimit();
                    } else {
                         label_quickPropmt.text = "搜尋不到玩家";
                         label_quickPropmt.transform.parent.gameObject.SetActive(true);
                         StartCoroutine(TimerHandler(1, HideQuickPropmt));
                    }
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_FIND_NAME_REQ://根据昵称查找
                    // Same as the flush reply, but an empty result also counts as not found.
                    if (package.body != null && package.body.friendoprsq != null && package.body.friendoprsq.findname != null && package.body.friendoprsq.findname.onefriend != null && package.body.friendoprsq.findname.onefriend.Count > 0) {
                         List<OneFriend> searchList = package.body.friendoprsq.findname.onefriend;
                         ClearSearchFriendItem();
                         for (int i = 0; i < searchList.Count; i++) {
                              AddFirendItem(dicSearchFirend, listSearchFirend, searchList[i], Grid_Search, 1);
                         }
                         Grid_Search.repositionNow = true;
                         SearchAdapt.ReViewLimit();
                    } else {
                         label_quickPropmt.text = "搜尋不到玩家";
                         label_quickPropmt.transform.parent.gameObject.SetActive(true);
                         StartCoroutine(TimerHandler(1, HideQuickPropmt));
                    }
                    break;
               case CS_CMD.CS_REQ_CMD_FRIEND_SEND_FOODS_REQ:
                    // Expects waitResponseOneFriend to be set while responseFlag is outside 0 to
                    // 5; that friend is recorded as helped and the buttons are refreshed.
                    helpCount--;
                    OneUid uid = new OneUid();
                    uid.uid = waitResponseOneFriend.uid;
                    listHelpFriendUID.Add(uid);
                    CheackHelpState();
                    break;
          }
          // Runs after every pushed reply, so the current tab's limits follow the row changes.
          StartCoroutine(ReViewSize());
     }

     IEnumerator ReViewSize() {
          // Waits one frame so the grids flagged with repositionNow have laid out before the
          // limits are measured.
          yield return null;
          currentAdaptSize.ReViewLimit();
     }

     void ClearSearchFriendItem() {
          // Destroys every search row, then empties both the search dictionary and list so they
          // stay paired.
          foreach (GameObject item in dicSearchFirend.Values) {
               Destroy(item.gameObject);
          }
          dicSearchFirend.Clear();
          listSearchFirend.Clear();
          Grid_Search.Reposition();
     }
     void AddFirendItem(Dictionary<int, GameObject> dicItem, List<OneFriend> listFri, OneFriend friend, UIGrid grid, int type) {
          // Does nothing when the uid already has a row, and the list is not updated then either.
          // Type 0 builds a friend row, 1 a search row and 2 a request row; any other type is
          // ignored.
          if (!dicItem.ContainsKey(friend.uid)) {
               switch (type) {
                    case 0:
                         GameObject go = NGUITools.AddChild(grid.gameObject, FirendItemPrefab);
                         go.SetActive(true);
                         FirendItem firend = go.GetComponent<FirendItem>();
                         firend.oneFriend = friend;
                         // Adds the entry to the list only if no entry with this uid exists,
                         // because OnEnable passes entries that are already in the list.
                         if (listFri.FindIndex(p => p.uid == friend.uid) == -1) {
                              listFri.Add(friend);
                         }
                         dicItem.Add(friend.uid, firend.gameObject);
                         firend.isLine = friend.state == 1;//1在线正常 2 忙碌 3 离开 4隐身 5 离线
                         firend.SetLineState(friend);
                         // Rescans the whole friend grid after each added friend, so the new row's
                         // help button matches helpCount and the helped list.
                         CheackHelpState();
                         break;
                    case 1:
                         GameObject sgo = NGUITools.AddChild(grid.gameObject, SearchItemGo);
                         sgo.SetActive(true);
                         SeatchItem seatch = sgo.GetComponent<SeatchItem>();
                         seatch.oneFriend = friend;
                         if (listFri.FindIndex(p => p.uid == friend.uid) == -1) {
                              listFri.Add(friend);
                         }
                         dicItem.Add(friend.uid, seatch.gameObject);
                         seatch.SetItem(friend);
                         break;
                    case 2:
                         GameObject ago = NGUITools.AddChild(grid.gameObject, ApplyItemGo);
                         ago.SetActive(true);
                         ApplyItem apply = ago.GetComponent<ApplyItem>();
                         apply.oneFriend = friend;
                         if (listFri.FindIndex(p => p.uid == friend.uid) == -1) {
                              listFri.Add(friend);
                         }
                         dicItem.Add(friend.uid, apply.gameObject);
                         apply.SetItem(friend);
                         break;
               }
          }
     }

     void DelFirendItem(Dictionary<int, GameObject> dicItem, List<OneFriend> listFri, OneFriend friend) {
          // The list entry is removed by the list's own equality, while the row is found by uid.
          // Passing an object that is not the stored one can leave the entry in the list while its
          // row is destroyed.
          listFri.Remove(friend);
          if (dicItem.ContainsKey(friend.uid)) {
               GameObject item = dicItem[friend.uid];
               dicItem.Remove(friend.uid);
               Destroy(item);
          }
     }

     public static void Handler(SCPackage package) {
          // Forwards to the open panel when it exists; otherwise only the static lists are updated
          // for the commands handled below.
          FriendUIScene ui = UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend");
          if (ui != null) {
               ui.Response(package);
          } else {
               switch (package.head.cmd) {
                    case CS_CMD.CS_REQ_CMD_FRIEND_ADD_PUSH:
                         OneFriend oneFri = package.body.friendoprsq.addpush.inviter;
                         // Appended with no uid check; IsPrompt and the main city button reflect
                         // it.
                         listAppllyFriend.Add(oneFri);
                         if(MainCityManarge.Instance) {
                              MainCityManarge.Instance.RefreshFriendBtnState();
                         }
                         break;
                    case CS_CMD.CS_REQ_CMD_FRIEND_LIST_REQ://好友列表
                         List<OneFriend> FriendList;
                         if (package.body != null && package.body.friendoprsq != null && package.body.friendoprsq.listrsq != null && package.body.friendoprsq.listrsq.onefriend != null) {
                              FriendList = package.body.friendoprsq.listrsq.onefriend;
                         } else {
                              FriendList = new List<OneFriend>();
                         }
                         // The callback runs once and is then cleared. It takes the reply in place
                         // of updating listFriend.
                         if (friendHandler != null) {
                              friendHandler(FriendList);
                              friendHandler = null;
                         } else {
                              // Without a callback, the static list becomes the reply's list.
                              // Stored ids missing from it are then requested, as in ResponsePush.
                              listFriend = FriendList;
                              List<OneId> listget = new List<OneId>();
                              var msl = DataManager.Instanta.listFriendID;
                              if (msl != null) {
                                   for (int i = 0; i < msl.Count; i++) {
                                        if (listFriend.FindIndex(p => p.uid == msl[i].uid) == -1) {
                                             listget.Add(new OneId { uid = msl[i].uid });
                                        }
                                   }
                                   if (listget.Count > 0) {
                                        GameManager.Instance.NetworkManager.SendReqFriendInfo(false, listget);
                                   }
                              }
                         }
                         break;
                    case CS_CMD.CS_REQ_CMD_FRIEND_LIST_OFFLINE_REQ://获取离线用户列表
                         if (package.body != null && package.body.friendoprsq != null && package.body.friendoprsq.listrsq != null && package.body.friendoprsq.listrsq.onefriend != null) {
                              List<OneFriend> FriendLists = package.body.friendoprsq.listrsq.onefriend;
                              for (int i = 0; i < FriendLists.Count; i++) {
                                   // Adds only uids not already listed, so repeated replies do not
                                   // duplicate entries.
                                   if (listFriend.FindIndex(p => p.uid == FriendLists[i].uid) == -1) {
                                        listFriend.Add(FriendLists[i]);
                                   }
                              }
                         }
                         break;
                    case CS_CMD.CS_REQ_CMD_FRIEND_ADD_ASK_PUSH://别人接受好友申请
                         OneFriend be = package.body.friendoprsq.result.beinviter;
                         // Stores the new friend's id and entry only when missing, so repeats
                         // leave the lists unchanged.
                         if (DataManager.Instanta.listFriendID.FindIndex(p => p.uid == be.uid) == -1) {
                              DataManager.Instanta.listFriendID.Add(new OneFriendId { uid = be.uid });
                         }
                         if (listFriend.FindIndex(p => p.uid == be.uid) == -1) {
                              listFriend.Add(be);
                         }
                         break;
               }
          }
     }

     /// <summary>
     /// The callback must be set before sending. If the panel is open when the reply arrives, the
     /// panel handles it and the callback stays set for a later list reply.
     /// </summary>
     public static void GetOnLineFriend(OnLineFriendHandler handler) {
          friendHandler = handler;
          GameManager.Instance.NetworkManager.SendReqFriendInfo(true);
     }

     /// <summary>
     /// True while any incoming request is stored.
     /// </summary>
     public static bool IsPrompt() {
          return listAppllyFriend.Count > 0;
     }

     void OnDestroy() {
          // Refreshes the main city friend button while the static request list still describes
          // the pending requests.
          if (MainCityManarge.Instance) {
               MainCityManarge.Instance.RefreshFriendBtnState();
          }
          base.OnDestroy();
          Btn_FirendList = null;//好友列表按钮
          Btn_ApplyList = null;//申请列表按钮
          Btn_Search = null;//搜索
          Btn_Flush = null;//刷新列表
          Btn_AnyConfirm = null;//一键接受
          Btn_AnyRefuse = null;//一键拒绝
          Label_FriendNum = null;//好友数量标签
          input = null;//搜索寄存输入框
          Grid_Friend = null;//好友列表
          Grid_Search = null;//搜索成功的好友
          Grid_Apply = null;//申请列表
          scrollView = null;
          friendAdapt = null;
          SearchAdapt = null;
          ApplyAdapt = null;
          currentAdaptSize = null;
          label_quickPropmt = null;
          Label_AcceptNum = null;
          FirendItemPrefab = null;//好友预设
          ApplyItemGo = null;//申请好友的预设
          SearchItemGo = null;//搜索好友的预设
          New_Prompt = null;
          playerHeadOperation = null;
          // Only the per-instance dictionaries are dropped; the static lists and helpCount survive
          // for the next panel.
          dicFirend = null;
          dicApplyFirend = null;
          dicSearchFirend = null;
     }
}
