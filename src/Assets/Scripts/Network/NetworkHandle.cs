/*
 * Runs the client's network loop from Unity's frame callbacks and routes each decoded server
 * packet. Update pumps NetworkManager and sends a heartbeat every ten seconds, and LateUpdate
 * passes the frame's end on to it. OnReceive, registered under TCPPeer.ReceiveMark, picks a
 * receiver in order. First comes the waiting UIScene, when the packet's seq matches its request.
 * Next is a static per-command handler, for successful packets only. Last is the current or most
 * recent GameBehaviour, after any actor, mail and arena data have been loaded into shared game
 * state. Sent records waitingSeq from an outgoing head only while a scene is waiting and no seq
 * has been recorded yet.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using warprotocol;

namespace UnityNetwork
{
    /// <summary>
    /// 网络处理组件(挂在GameManager上): 每帧驱动NetworkManager的收发队列,
    /// 把服务器回包交给等待它的GameBehaviour, 并保持心跳
    /// </summary>
    public class NetworkHandle : MonoBehaviour
    {
        /// <summary>
        /// 当前等待回包的界面
        /// </summary>
        public GameBehaviour _gameBehaviour;
        /// <summary>
        /// 最后一个发起请求的界面, 接收推送消息
        /// </summary>
        public GameBehaviour _gameBehaviour_queue;

        //心跳间隔(秒)
        private const float heatInterval = 10f;
        /// <summary>
        /// Seconds since the last heartbeat check. Update adds Time.deltaTime, which is scaled, so
        /// a timeScale of 0 stops the count. It resets to 0 on reaching heatInterval, and
        /// ResetHeatTimer lets other code restart it.
        /// </summary>
        private float heatTimer;

        /// <summary>
        /// Maps reply commands to the coarser names that GameBehaviour callbacks switch on. Several
        /// commands share one name; for example, account login, server list and online-count
        /// replies all arrive as VERIFY_REQ.
        /// </summary>
        private static readonly Dictionary<CS_CMD, NET_MSG_NAME> msgNames = new Dictionary<CS_CMD, NET_MSG_NAME>
        {
            { CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ, NET_MSG_NAME.VERIFY_REQ },
            { CS_CMD.CS_REQ_CMD_VERIFY, NET_MSG_NAME.VERIFY_REQ },
            { CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR, NET_MSG_NAME.VERIFY_REQ },
            { CS_CMD.CS_REQ_CMD_SVRLIST, NET_MSG_NAME.VERIFY_REQ },
            { CS_CMD.CS_REQ_CMD_CHOSE_SVR, NET_MSG_NAME.VERIFY_REQ },
            { CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ, NET_MSG_NAME.VERIFY_REQ },
            { CS_CMD.CS_REQ_CMD_ACCOUNT_REGISTER_REQ, NET_MSG_NAME.REGISTE_REQ },
            { CS_CMD.CS_REQ_CMD_ACCOUNT_REG_REQ, NET_MSG_NAME.REGISTE_REQ },
            { CS_CMD.CS_REQ_CMD_REGISTE, NET_MSG_NAME.REGISTE_REQ },
            { CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ, NET_MSG_NAME.BINDREGIST_REQ },
            { CS_CMD.CS_REQ_CMD_SET_NAME, NET_MSG_NAME.SET_NAME_REQ },
            { CS_CMD.CS_REQ_CMD_NEW_GUIDE_REQ, NET_MSG_NAME.NEWLEAD },
            { CS_CMD.CS_REQ_CMD_FUNCTION_GUIDE_REQ, NET_MSG_NAME.UPDATE_FUCTION_GUIDE },
            { CS_CMD.CS_REQ_CMD_WISH_REQ, NET_MSG_NAME.REST_WISH },
            { CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ, NET_MSG_NAME.ACHIEVECHANGE_MESSAGE },
            { CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ, NET_MSG_NAME.MAIL_LIST_REQUEST },
            { CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ, NET_MSG_NAME.MAIL_ATTACHMENT_REQUEST },
        };

        /// <summary>
        /// 发出请求(UIScene.SendRequest)、等待回包的界面
        /// </summary>
        public static UIScene waitingScene;

        /// <summary>
        /// 等待中的界面所发请求的 seq(服务器把它抄进回包头): 只有这个回包交给界面, 其间的推送照常交给各自的处理
        /// </summary>
        public static int waitingSeq;

        /// <summary>
        /// 请求进入发送队列(NetworkManager.sendReq): 界面发出请求后的第一个包是它的请求
        /// </summary>
        public static void Sent(CSPackageHead head)
        {
            // Captures the seq only when a scene is waiting and none has been recorded. While
            // waitingSeq is nonzero, later sends leave it unchanged, so the scene keeps matching
            // on its first request.
            if (waitingScene != null && waitingSeq == 0)
            {
                waitingSeq = head.seq;
            }
        }

        /// <summary>
        /// 没有界面在等的回包与推送: 按命令交给界面类的静态处理(界面开着时它再转给界面)
        /// </summary>
        static readonly Dictionary<CS_CMD, Action<SCPackage>> sceneHandlers = new Dictionary<CS_CMD, Action<SCPackage>>
        {
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_LIST_REQ, ArmyListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_IN_PUSH, ArmyListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_INFO_REQ, ArmyMainUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_APPLY_BROAD, ArmyMemberListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_CREATE_BROAD, ArmyMemberListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_ENTER_BROAD, ArmyMemberListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_NO_APPLY_BROAD, ArmyMemberListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_T_BROAD, ArmyMemberListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_LEAVE_BROAD, ArmyMemberListUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_BROAD, ArmyDiscussUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_GROUP_EXP_REQ, ArmyDiscussUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_REPORT_REQ, ArmyDiscussUIScene.ArmyResponse },
            { CS_CMD.CS_REQ_CMD_ARMY_START_BOSS_REQ, ArmyWelfareUIScene.BossBloodResponse },
            { CS_CMD.CS_REQ_CMD_FRIEND_ADD_PUSH, FriendUIScene.Handler },
            { CS_CMD.CS_REQ_CMD_FRIEND_ADD_ASK_PUSH, FriendUIScene.Handler },
            { CS_CMD.CS_REQ_CMD_FRIEND_DEL_BROAD_REQ, FriendUIScene.Handler },
            { CS_CMD.CS_REQ_CMD_FRIEND_LIST_REQ, FriendUIScene.Handler },
            { CS_CMD.CS_REQ_CMD_FRIEND_LIST_OFFLINE_REQ, FriendUIScene.Handler },
            { CS_CMD.CS_REQ_CMD_CHAT_PUSH_REQ, ChatManager.Receive },
            { CS_CMD.CS_REQ_CMD_EMPEROR_ON_OFF_BROAD, package => GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.SendBroadcastUI],
                "UI Root/Camera").GetComponent<SendBroadcastUI>().ShowBroadcastSet(package.body.actorList.baseInfo.playerinfo.onebroadinfo[0].str) },
            { CS_CMD.CS_REQ_CMD_TIME_DROW_INFO_REQ, NowGeneralsUIScene.NowGeneralsResponse },
            { CS_CMD.CS_REQ_CMD_WISH_REQ, package => TreeFreeActivityContains.Instance.Response(package) },
            { CS_CMD.CS_REQ_CMD_WISH_REWARD_REQ, package => TreeFreeActivityContains.Instance.Response(package) },
        };

        /// <summary>
        /// 登录环境准备好后连接登录服务器
        /// </summary>
        public void initNetWork()
        {
            // A new NetworkManager is built on each call and published on GameManager before
            // connecting, because Update and LateUpdate read it from there and do nothing while it
            // is null.
            NetworkManager networkManager = new NetworkManager();
            // Packets that the reader thread tags with TCPPeer.ReceiveMark come back to OnReceive
            // through this handler.
            networkManager.AddHandler(TCPPeer.ReceiveMark, OnReceive);
            GameManager.Instance.NetworkManager = networkManager;
            ChannelManager.Instance.mChannel.InitLoginEnvOver();
            networkManager.initNetWork(Config.IP_Extranet_Login, Config.Port_Login);
        }

        /// <summary>
        /// 选服后断开登录服务器, 连接游戏服务器
        /// </summary>
        public void ResetLoginNetWork(string ip, int port)
        {
            // Set before reconnecting, because TCPPeer.Connect reads isResetLogin to report
            // success as OnInitLogin instead of OnConnected.
            GameManager.Instance.isResetLogin = true;
            GameManager.Instance.NetworkManager.disconnectNetwork();
            GameManager.Instance.NetworkManager.initNetWork(ip, port);
        }

        public void ResetHeatTimer()
        {
            heatTimer = 0f;
        }

        void Update()
        {
            NetworkManager networkManager = GameManager.Instance.NetworkManager;
            // Nothing is pumped until initNetWork has installed a manager.
            if (networkManager == null)
            {
                return;
            }
            networkManager.Update();
            heatTimer += Time.deltaTime;
            if (heatTimer >= heatInterval)
            {
                heatTimer = 0f;
                // The heartbeat is skipped, not queued, while the socket is disconnected. The
                // timer was already reset, so the next attempt comes a full interval later.
                if (networkManager.Client.socket.Connected)
                {
                    networkManager.SendHeatBeat(GameManager.Instance.UserInfo.uid);
                }
            }
        }

        void LateUpdate()
        {
            if (GameManager.Instance.NetworkManager != null)
            {
                GameManager.Instance.NetworkManager.LateUpdate();
            }
        }

        void OnReceive(NetPacket packet)
        {
            // Set before the heartbeat filter, so heartbeat and time replies set it as well.
            NetworkManager._isDone = true;
            SCPackage package = NetPacket.Deserialize<SCPackage>(packet.bodyBytes);
            CS_CMD cmd = package.head.cmd;
            Debug.Log(string.Format("[接收数据包] 长度:{0} uid:{1} seq:{2} cmd:{3} errno:{4}", packet.Length, package.head.uid, package.head.seq, cmd, package.head.errno));
            // Heartbeat and server-time replies stop here. They never reach ClearNetWorkObserver
            // or any handler.
            if (cmd == CS_CMD.CS_REQ_CMD_HEATBEAT || cmd == CS_CMD.CS_REQ_CMD_NOWTIME_REQ)
            {
                return;
            }
            // Every other packet, push or reply, reaches ClearNetWorkObserver before routing,
            // whatever its errno.
            GameManager.Instance.NetworkManager.ClearNetWorkObserver();

            // The waiting scene gets the packet only if no GameBehaviour is waiting, the scene has
            // not yet had a response, and the seq matches. For example, with waitingSeq 42, a push
            // carrying seq 0 falls through to the handlers below. errno is not checked here, so a
            // failed reply also goes to Response. The reference is cleared before Response runs.
            if (_gameBehaviour == null && waitingScene != null && !waitingScene.isResponse && package.head.seq == waitingSeq)
            {
                UIScene scene = waitingScene;
                waitingScene = null;
                scene.Response(package);
                return;
            }
            Action<SCPackage> sceneHandler;
            // Static handlers only see packets with errno 0; a failed packet for these commands
            // takes the error path below. A command in both maps, such as CS_REQ_CMD_WISH_REQ, is
            // consumed here when it succeeds and never reaches a GameBehaviour.
            if (package.head.errno == 0 && sceneHandlers.TryGetValue(cmd, out sceneHandler))
            {
                sceneHandler(package);
                return;
            }

            // The GameBehaviour waiting for a reply takes priority. Otherwise the packet goes to
            // the last requester as a push.
            GameBehaviour target = _gameBehaviour != null ? _gameBehaviour : _gameBehaviour_queue;
            NET_MSG_NAME name;
            // TryGetValue leaves name as NONE for commands that are not in msgNames.
            msgNames.TryGetValue(cmd, out name);
            if (package.head.errno != 0)
            {
                // With no behaviour to notify, a failed packet is dropped after the observer has
                // been cleared.
                if (target == null)
                {
                    return;
                }
                // Reflection chooses the overload. The NET_MSG_NAME form is used only if the
                // target's class overrides onMessageFailCallback(NET_MSG_NAME); otherwise the raw
                // CS_CMD form is used.
                if (Overrides(target, "onMessageFailCallback", typeof(NET_MSG_NAME)))
                {
                    target.ReceiveMessageFail(name, package.head.errno);
                }
                else
                {
                    target.ReceiveMessageFail(cmd, package.head.errno);
                }
                return;
            }

            // These loads run before the null-target check, so shared state is updated even when
            // no behaviour will be notified.
            if (cmd == CS_CMD.CS_REQ_CMD_ACTORLIST && package.body.actorList != null)
            {
                LoadActorList(package.body.actorList);
            }
            if (cmd == CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ && package.body.mailrsp != null)
            {
                LoadMailList(package.body.mailrsp.maillist);
            }
            // Any successful packet with an arenaop body, whatever its command, refreshes the PVP
            // base data and player list.
            if (package.body != null && package.body.arenaop != null)
            {
                PVPSystem.UIPVPHelp.Instance.SetPvpBaseData(package.body.arenaop.arenainfo);
                PVPSystem.UIPVPHelp.Instance.SetPvpPlayerList(package.body.arenaop.playerlist);
            }
            if (target == null)
            {
                return;
            }
            // Uses the same reflection test as the failure path: the named overload is used only
            // when the target overrides onMessageSuccessCallback(NET_MSG_NAME, SCPackage).
            if (Overrides(target, "onMessageSuccessCallback", typeof(NET_MSG_NAME), typeof(SCPackage)))
            {
                target.ReceiveMessageSuccess(name, package);
            }
            else
            {
                target.ReceiveMessageSuccess(package);
            }
        }

        /// <summary>
        /// 界面实现的是哪一种回调
        /// </summary>
        static bool Overrides(GameBehaviour target, string method, params Type[] args)
        {
            // Looks up a non-public instance method with exactly these parameter types. For a
            // virtual method, GetMethod returns the most derived override, so DeclaringType
            // differs from GameBehaviour only when a subclass overrides it.
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, args, null);
            return info.DeclaringType != typeof(GameBehaviour);
        }

        /// <summary>
        /// 邮件列表: 交给邮件界面, 新邮件数刷新主城的红点
        /// </summary>
        void LoadMailList(SCMailGetList mailList)
        {
            GameManager.Instance.MailList = mailList;
            // The count is the full number of mails in the list, not a difference from the
            // previous list.
            MailSystem.MailPageHelper.NewMailNum = mailList.mail.Count;
            if (MailSystem.MailPageHelper.MailUIEventCallBack != null)
            {
                // The UI refresh runs only if a callback has been registered.
                MailSystem.MailPageHelper.MailUIEventCallBack();
            }
        }

        /// <summary>
        /// 角色数据: 回包带了哪一部分就刷新哪一部分
        /// </summary>
        void LoadActorList(SCActorList actorList)
        {
            GameManager gameManager = GameManager.Instance;
            var info = actorList.baseInfo;
            // Player info is not loaded for a player that IsSealAcutor matches. Monster info is
            // passed to DeityAnimalUIScene only when player info was loaded.
            if (info.playerinfo != null && !gameManager.IsSealAcutor(info.playerinfo))
            {
                gameManager.LoadUserInfo(info.playerinfo);
                if (info.playerinfo.monsterinfo != null)
                {
                    DeityAnimalUIScene.AnimalEventTrigger(info.playerinfo.monsterinfo);
                }
            }
            // Each section replaces its collection only when the packet carries it. A non-empty
            // list clears and reloads that collection, while an empty list keeps the previous
            // data, so a partial update leaves other sections untouched.
            if (info.cityinfo.Count > 0)
            {
                gameManager.BuildingDictionary.Clear();
                gameManager.LoadBuildingInfo(info.cityinfo);
            }
            if (info.heroinfo.Count > 0)
            {
                gameManager.HeroList.Clear();
                gameManager.HeroDictionary.Clear();
                gameManager.LoadSCHeroDictionary(info.heroinfo);
            }
            if (info.heropos.Count > 0)
            {
                gameManager.CurHeroPos.Clear();
                gameManager.LoadHeroPartyPosition(info.heropos);
            }
            if (info.iteminfo.Count > 0)
            {
                // Unlike the sections above, items and recharge info go to their loaders without
                // being cleared here.
                gameManager.LoadSCItemList(info.iteminfo);
            }
            if (info.rechargeinfo.Count > 0)
            {
                gameManager.InitFirstRechargeInfo(info.rechargeinfo);
            }
            if (info.travelinfo != null)
            {
                TravelOuterUIScene.travelInfo = info.travelinfo;
            }
            if (info.copyinfo.Count > 0)
            {
                DataManager.Instanta.LoadCopyInfo(info.copyinfo);
            }
            if (info.soldierinfo.Count > 0)
            {
                DataManager.Instanta.LoadSoldierInfo(info.soldierinfo);
            }
            if (info.skillinfo != null)
            {
                gameManager.TherionSkillDictionary.Clear();
                for (int i = 0; i < info.skillinfo.onelv.Count; i++)
                {
                    // Skill levels are keyed by position: index 0 goes to 143001 and index 2 to
                    // 143003. The dictionary is cleared first, so Add cannot hit an existing key.
                    gameManager.TherionSkillDictionary.Add(143001 + i, info.skillinfo.onelv[i].lv);
                }
            }
            if (info.lawinfo != null)
            {
                FormationUIScene.formationInfo = info.lawinfo;
            }
            if (info.coinshop != null)
            {
                // The gold store is converted with the second argument set to 0, and the boss
                // store with 1.
                StoreUIScene.listGoldArenaStore = StoreUIScene.StoreDataConvert(info.coinshop.info, 0);
            }
            if (info.bossshop != null)
            {
                StoreUIScene.listBossArenaStore = StoreUIScene.StoreDataConvert(info.bossshop.info, 1);
            }
            if (info.robinfo != null)
            {
                gameManager.LoadSCMyCity(info.robinfo);
            }
            if (info.questioninfo != null)
            {
                AnswerUIScene.answerInfo = info.questioninfo;
            }
            if (info.boxquestioninfo != null)
            {
                BoxAnswerUIScene.answerInfo = info.boxquestioninfo;
            }
        }
    }
}
