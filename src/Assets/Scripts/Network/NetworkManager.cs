/*
 * Sits between game code and one TCPPeer connection. Each request method builds a protobuf
 * CSPackage with a shared head, fills one branch of its body and puts it on a locked send queue;
 * Update later takes at most one package per call and writes it to the socket. NetPackets handed
 * to AddPacket wait on a second locked queue until LateUpdate takes at most one per call and runs
 * the OnReceive handler registered under the packet's mark string. The static _isDone flag gates
 * that dispatch: it is cleared before a handler runs, and the non-empty connection handlers here
 * set it back. When the network is unreachable or the socket has dropped, warning views offer a
 * retry that reconnects and resends; after more than three counted views in a row, the next view's
 * OK reloads the game instead.
 */
using XTool;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using warprotocol;
using System;
using GameTool;
using R;
using Common.Audio;

namespace UnityNetwork
{
    /// <summary>
    /// Instantia hands out one lazily created shared instance. Any instance built with new also
    /// resets the static _isDone and registers its own handler table, so every instance shares that
    /// one gate.
    /// </summary>
    public class NetworkManager
    {
        /// <summary>
        /// Static, so every instance shares it. LateUpdate dispatches only while it is true and
        /// sets it false just before calling a handler. OnConnected, OnInitLogin, OnSendTimeOut,
        /// OnConnectFailed and OnLost each set it back to true when they finish.
        /// </summary>
        public static bool _isDone = true;
        /// <summary>
        /// Signature of every handler stored in handlers. The argument is the packet LateUpdate has
        /// just dequeued, except that ReconnectNetWorkWithReq calls OnLost directly with null.
        /// </summary>
        public delegate void OnReceive(NetPacket packet);
        public delegate void OnSend(NetPacket packet);
        /// <summary>
        /// Maps a packet's mark string to its handler. Keys must be unique because AddHandler uses
        /// Dictionary.Add. A key can map to null; LateUpdate skips it, but the packet is still
        /// dequeued and lost.
        /// </summary>
        public Dictionary<string, OnReceive> handlers;
        /// <summary>
        /// Received packets waiting for LateUpdate. AddPacket and GetPacket both lock this queue
        /// object, so an enqueue and a dequeue never interleave, even from different threads.
        /// </summary>
        private Queue Packets = new Queue();
        /// <summary>
        /// Outgoing packages put here by sendReq and taken one at a time by Update. It is locked
        /// the same way as Packets; only CSPackage objects can enter through AddPacket_Send.
        /// </summary>
        private Queue SendPackets = new Queue();
        /// <summary>
        /// Backing field for Instantia; it stays null until the first read of that property.
        /// </summary>
        private static NetworkManager instantia;
        /// <summary>
        /// Created by initNetWork or assigned through Client. Reconnect and disconnectNetwork check
        /// it for null, but SendSocketReq, the retry closures and ClearNetWorkObserver use it
        /// directly. Queued requests therefore need a client before Update drains them.
        /// </summary>
        private TCPPeer client;
        /// <summary>
        /// While true, Update sends nothing and requests pile up in SendPackets. This class only
        /// reads the flag, so whoever sets it must also clear it for sending to resume.
        /// </summary>
        public bool isSendSuccess = false;
        /// <summary>
        /// Counts retry warning views shown by ReconnectNetWorkWithReq. Once it is above 3 when a
        /// view is chosen, that view's OK reloads the game. It returns to 0 on a successful resend,
        /// on that reload, or in OnConnected.
        /// </summary>
        private int reconnectnum2 = 0;
        /// <summary>
        /// Counts warning views shown by ReconnectNetWorkWithWarnView, which OnConnectFailed calls.
        /// It follows the same rule: above 3 the view reloads the game, and it is reset by that
        /// reload or by OnConnected.
        /// </summary>
        private int reconnectnum1 = 0;

        /// <summary>
        /// Registers the six connection-level handlers under their mark strings. Because AddHandler
        /// throws on a duplicate key, other code must call RemoveHandler on one of these keys
        /// before adding its own handler for it.
        /// </summary>
        public NetworkManager()
        {
            _isDone = true;
            this.handlers = new Dictionary<string, OnReceive>();
            this.AddHandler("OnAccepted", OnAccepted);
            this.AddHandler("OnConnected", OnConnected);
            this.AddHandler("OnConnectFailed", OnConnectFailed);
            this.AddHandler("OnSendTimeOut", OnSendTimeOut);
            this.AddHandler("OnLost", OnLost);
            this.AddHandler("OnInitLogin", OnInitLogin);

        }

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// The constructor therefore runs once through this path.
        /// </summary>
        public static NetworkManager Instantia
        {
            get
            {
                if (instantia == null)
                {
                    instantia = new NetworkManager();
                }
                return NetworkManager.instantia;
            }
        }


        /// <summary>
        /// The setter lets other code swap in a different TCPPeer. The previous peer is neither
        /// disconnected nor cleared here.
        /// </summary>
        public TCPPeer Client
        {
            get { return client; }
            set { client = value; }
        }


        //init network
        public void initNetWork(string ip, int port)
        {
            // Rejects only a null ip or a port of 0, logging instead of connecting. Any other pair
            // replaces the current client with a fresh TCPPeer built around this manager, without
            // disconnecting the old one, and then connects it.
            if (ip != null && port != 0)
            {
                client = new TCPPeer(this);
                client.Connect(ip, port);
            }
            else
            {
                XTool.XDebug.Log("xxxxip and port error");
            }
        }

        public void Reconnect()
        {
            // Before initNetWork has created a client this does nothing. Otherwise it reuses the
            // existing peer, which disconnectNetwork leaves in the field.
            if (client != null)
            {
                client.Reconnect();
            }
        }

        //disconnect network
        public void disconnectNetwork()
        {
            Debug.Log("DisconnectNetwork");
            // Only asks the peer to disconnect; client keeps its reference, so Reconnect can use
            // the same peer again later.
            if (client != null)
            {
                client.Disconnected();
            }
        }

        //add net handler
        public void AddHandler(string msgid, OnReceive handler)
        {
            // Dictionary.Add throws ArgumentException when msgid is already present. Replacing a
            // handler therefore takes RemoveHandler first.
            this.handlers.Add(msgid, handler);
        }

        //remove net handler
        public void RemoveHandler(string msgid)
        {
            // The key is checked first, so removing an unknown msgid is a no-op and raises
            // nothing.
            if (this.handlers.ContainsKey(msgid))
            {
                this.handlers.Remove(msgid);
            }
        }

        public void AddPacket(NetPacket packet)
        {
            // Entry point for incoming packets. Nothing is dispatched here; the packet waits until
            // a LateUpdate call finds _isDone true.
            lock (Packets)
                Packets.Enqueue(packet);
        }

        public NetPacket GetPacket()
        {
            lock (Packets)
            {
                // Returns null on an empty queue instead of letting Queue.Dequeue throw. The as
                // cast also turns any item that is not a NetPacket into null.
                if (Packets.Count == 0)
                    return null;
                else
                    return Packets.Dequeue() as NetPacket;
            }
        }

        public void AddPacket_Send(CSPackage packet)
        {
            lock (SendPackets)
            {
                // Only sendReq in this class calls this. Items keep their order, so requests reach
                // the socket in the order they were built.
                SendPackets.Enqueue(packet);
            }
        }

        public CSPackage GetPacket_Send()
        {
            lock (SendPackets)
            {
                // Returns null when nothing is queued, which Update treats as no work for this
                // call.
                if (SendPackets.Count == 0)
                    return null;
                else
                    return (CSPackage)SendPackets.Dequeue();
            }
        }

        /// <summary>
        /// Drains at most one request per call. Three requests queued in the same frame leave over
        /// three successive Update calls, and none go out while isSendSuccess is true.
        /// </summary>
        public void Update()
        {
            if (! isSendSuccess)
            {
                CSPackage packet = GetPacket_Send();
                if (packet != null)
                {
                    // The package has left the queue at this point. If SendSocketReq takes the
                    // reconnect path, the retry view's closure is the only place the package is
                    // still held.
                    SendSocketReq(packet);
                    packet = null;
                }
            }
        }

        /// <summary>
        /// The while loop runs at most once because packet is set to null at the end of its body,
        /// so each call handles at most one packet. A packet whose mark has no handler, or only a
        /// null one, is dequeued and discarded without changing _isDone.
        /// </summary>
        public void LateUpdate()
        {
            NetPacket packet = null;
            if (_isDone)
            {
                packet = GetPacket();
                while (packet != null)
                {
                    OnReceive handler = null;
                    if (handlers.TryGetValue(packet.mark, out handler) && handler != null) {
                        // Cleared before the call so that later LateUpdate calls leave queued
                        // packets waiting until the handler, or other code, sets _isDone back to
                        // true.
                        _isDone = false;
                        handler(packet);
                    }
                    packet = null;
                }
            }
        }





        /// <summary>
        /// The body is empty. Unless a subclass overrides it, _isDone stays false after it is
        /// dispatched, and LateUpdate handles nothing more until other code sets the flag again.
        /// </summary>
        public virtual void OnAccepted(NetPacket packet)
        {

        }

        /// <summary>
        /// Clears the login panel's hot-update message when that panel exists and reopens dispatch.
        /// It zeroes both reconnect counters, so later failures start a fresh count of warning
        /// views, and calls ResetHeatTimer when GameManager has a NetworkHandle.
        /// </summary>
        public virtual void OnConnected(NetPacket packet)
        {
            XTool.XDebug.Log("connected server Success!");
            if (LogInPanelMgr.mInstance != null) {
                LogInPanelMgr.mInstance.RefreshHotUpdataMsg("");
            }
            _isDone = true;
            this.reconnectnum1 = 0;
            this.reconnectnum2 = 0;
            if (GameManager.Instance.NetworkHandle != null)
            {
                GameManager.Instance.NetworkHandle.ResetHeatTimer();
            }
        }

        /// <summary>
        /// Clears GameManager's isResetLogin flag, lets an open ChangeAreaPanel clone run
        /// invoke_dosomething, then reopens dispatch.
        /// </summary>
        public virtual void OnInitLogin(NetPacket packet)
        {
            Debug.Log("OnInitLogin");
            GameManager.Instance.isResetLogin = false;
            // GameObject.Find matches by object name, so only a panel instantiated from its prefab
            // and still carrying the "(Clone)" suffix is found.
            GameObject temp = GameObject.Find("ChangeAreaPanel(Clone)");
            if (temp != null)
            {
            	temp.GetComponent<ChangeAreaPageControl>().invoke_dosomething();
            }
            _isDone = true;
        }

        /// <summary>
        /// Removes any current message box with DestroyImmediate, so a GameObject.Find for that
        /// name later in the same frame no longer sees it. It then shows a warning whose OK reloads
        /// the game and reopens dispatch.
        /// </summary>
        public virtual void OnSendTimeOut(NetPacket packet)
        {
            GameObject msgboxObj = GameObject.Find("MessageBox(Clone)");
            if (msgboxObj != null)
            {
                GameObject.DestroyImmediate(msgboxObj);
            }
            System.Action confirm = delegate {
                GameManager.Instance.reloadGame();
            };
            // Title, button and text strings come from LanguageMgr lookups of resource ids, so the
            // warning follows the current language.
            Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),LanguageMgr.Get(R.Strings.btnOK),LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt),confirm);
            _isDone = true;
        }

        /// <summary>
        /// Reopens dispatch before showing the retry view, so packets queued behind the failure can
        /// still be handled while the view is up.
        /// </summary>
        public virtual void OnConnectFailed(NetPacket packet)
        {
            Debug.Log("connect failed");
            Debug.Log(_isDone);
            _isDone = true;
            // The retry view counts through reconnectnum1; repeated failures without an
            // OnConnected in between eventually switch its OK to a game reload.
            ReconnectNetWorkWithWarnView();
        }

        void ReconnectNetwork()
        {
            Debug.Log("ReconnectNetwork");
            client.Disconnected();
            client.Connect(GameManager.Instance.IP, GameManager.Instance.Port);
        }

        /// <summary>
        /// Reached for a lost-connection packet, or with null from ReconnectNetWorkWithReq. The
        /// packet argument is never read, so null is accepted.
        /// </summary>
        public virtual void OnLost(NetPacket packet) {
            Debug.Log("lost server");
            // The reload warning appears only while a CopyTeamManager object exists in the scene.
            // In other scenes a lost connection shows nothing from here.
            if (GameObject.Find("CopyTeamManager") != null)
            {
                GameObject msgboxObj = GameObject.Find("MessageBox(Clone)");
                if (msgboxObj != null)
                {
                    GameObject.DestroyImmediate(msgboxObj);
                }
                Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt), delegate
                {
                    GameManager.Instance.reloadGame();
                });
            }
			// In StrongholdBattleScene, a full stronghold info request is queued through
			// GameManager's NetworkManager. Like any request, it waits in the send queue until an
			// Update call drains it.
			if (Application.loadedLevelName == "StrongholdBattleScene")
			{
				GameManager.Instance.NetworkManager.SendAllStrongholdInfoReq();
			}
            _isDone = true;

        }

        /// <summary>
        /// 1训练
        /// </summary>
        /// <param name="type"></param>
        public void SendStudy(int type)
        {
            // Like every request builder here, it starts from getBasePackageWithCMD, which
            // supplies the head and an empty body. It then fills one branch of that body and hands
            // the package to sendReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SOLDIER_STUDY, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.soldierOpReq=new CSSoldierOpReq();
            CSSoldierStudy study=new CSSoldierStudy();
            study.type =type;
            package.body.soldierOpReq.soldierstudy = study;
            // After sendReq the package is only queued; the socket write happens on a later Update
            // call.
            sendReq(package);
        }

        public void SendStageFinish(int soldierTypeID)
        {
            // Uses object initializers to build the same nested shape as SendStage: a
            // CSSoldierOpReq holding one leaf message with the soldier type.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SOLDIER_UP_FINISH, CS_MSGID.CS_REQ_MSGID_SG);
            CSSoldierUpFinish soldierFinish = new CSSoldierUpFinish() { soldiertype = soldierTypeID };
            CSSoldierOpReq op = new CSSoldierOpReq() { soldierupfinish = soldierFinish };
            package.body.soldierOpReq = op;
            sendReq(package);
        }

        /// <summary>
        /// 2升阶
        /// </summary>
        /// <param name="soldierType"></param>
        public void SendStage(int soldierType)
        {
            // The soldier type is wrapped in CSSoldierUp inside CSSoldierOpReq and sent with the
            // SOLDIER_UP command under the SG msgid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SOLDIER_UP, CS_MSGID.CS_REQ_MSGID_SG);
            CSSoldierUp soldierUp = new CSSoldierUp() { soldiertype = soldierType };
            CSSoldierOpReq op =new CSSoldierOpReq();
            op.soldierup=soldierUp;
            package.body.soldierOpReq = op;
            sendReq(package);
        }

        /// <summary>
        /// 武将征战摆阵
        /// </summary>
        /// <param name="copyId">关卡Id</param>
        /// <param name="heroId">武将Id</param>
        /// <param name="type">类型：0删除 1出战</param>
        public void SendGeneralDefendOperation(int copyId, int heroId, int type)
        {
            // The copy id, hero id and type are copied into bindhero unchanged; no range check is
            // made here.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COPY_BIND_HERO, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.copyOpReq = new CSCopyOpReq();
            package.body.copyOpReq.bindhero = new CSBindHero();
            package.body.copyOpReq.bindhero.id = copyId;
            package.body.copyOpReq.bindhero.heroid = heroId;
            package.body.copyOpReq.bindhero.type = type;
            sendReq(package);
        }

        /// <summary>
        /// 征战结束
        /// </summary>
        /// <param name="copyId"></param>
        /// <param name="starNum"></param>
        /// <param name="poss"></param>
        public void SendBattleOver(int copyId, int starNum, int[] poss)
        {
            // Raises every position by one in the caller's own array: {0, 2} becomes {1, 3}. The
            // array is changed in place, so sending the same array twice sends values raised by
            // two.
            for (int i = 0; i < poss.Length; i++)
            {
                poss[i]++;
            }
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COPY_FINISH_COMBAT, CS_MSGID.CS_REQ_MSGID_SG);
            CSCopyOpReq op = new CSCopyOpReq();
            CSFinishCopyCombat cfc = new CSFinishCopyCombat();
            List<CopyItemPos> cip = new List<CopyItemPos>();
            // Each raised position becomes one CopyItemPos, in array order; an empty array sends
            // no positions.
            for (int i = 0; i < poss.Length; i++)
            {
                CopyItemPos item = new CopyItemPos();
                item.pos = poss[i];
                cip.Add(item);
            }
            // The int overload of Random.Range excludes its upper bound, so num is an eight-digit
            // value from 10000000 to 99999998. It is sent as randnum next to the sign built from
            // it.
            int num = UnityEngine.Random.Range(10000000, 99999999);
            cfc.itempos.AddRange(cip);
            cfc.id = copyId;
            cfc.star = starNum;
            // Only copyId and starNum feed the sign; the item positions are not part of it. For
            // example, num 10000000, copyId 12 and starNum 3 give (10000015) ^ 20160912.
            cfc.sign = GetSign(num, new int[]{ copyId, starNum});
            cfc.randnum = num;
            op.finishcopycombat = cfc;
            package.body.copyOpReq = op;
            sendReq(package);
        }

        /// <summary>
        /// 购买进攻次数
        /// </summary>
        /// <param name="buyNum"></param>
        public void SendBuyAttackNum(int buyNum)
        {
            // buyNum is carried in the id field of CSBuyAttNum under the COPY_BUY_ATT_NUM command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COPY_BUY_ATT_NUM, CS_MSGID.CS_REQ_MSGID_SG);
            CSCopyOpReq copyReq = new CSCopyOpReq() { buyattnum = new CSBuyAttNum() { id = buyNum } };
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }

        /// <summary>
        /// 购买粮食
        /// </summary>
        /// <param name="foodNum"></param>
        public void SendBuyFood(int foodNum)
        {
            // Sends the count in CSBuyFoods under the ADD_HP command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ADD_HP, CS_MSGID.CS_REQ_MSGID_SG);
            CSBuyFoods buyFood = new CSBuyFoods() { num = foodNum };
            CSCopyOpReq copyReq = new CSCopyOpReq() { buyfoods = buyFood };
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }


        /// <summary>
        /// 购买矿砂
        /// </summary>
        /// <param name="goldNum"></param>
        public void SendBuyGold(int goldNum)
        {
            // Uses the same buyfoods message as SendBuyFood but under ADD_MONEY_REQ, so the
            // command alone tells the two purchases apart.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ADD_MONEY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSBuyFoods buyFood = new CSBuyFoods() { num = goldNum };
            CSCopyOpReq copyReq = new CSCopyOpReq() { buyfoods = buyFood };
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }


        /// <summary>
        /// 购买铜钱
        /// </summary>
        public void SendBuyCoin()
        {
            // Same command as SendBuyGold but with an empty body; the absence of buyfoods is the
            // only difference between the two requests.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ADD_MONEY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }


        /// <summary>
        /// 购买元宝
        /// </summary>
        public void SendBuyDiamond()
        {
            // Carries no body fields; the ADD_DIAMOND_REQ command is the whole request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ADD_DIAMOND_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }



        /// <summary>
        /// 领取通关宝石
        /// </summary>
        /// <param name="listPassId">Id列表</param>
        public void SendCollectDiamond(List<OneCopyId> listPassId)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COPY_BIND_COLLECT, CS_MSGID.CS_REQ_MSGID_SG);
            CSCopyOpReq copyReq = new CSCopyOpReq() {  bindcollect = new CSBindCollect()};
            // Every entry of listPassId is appended to onecopyid in order; an empty list sends a
            // collect request with no ids.
            copyReq.bindcollect.onecopyid.AddRange(listPassId);
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }
        /// <summary>
        /// 领取星数宝箱
        /// </summary>
        /// <param name="passType"></param>
        /// <param name="rewardPos"></param>
        public void OpenStarReward(int passType,int rewardPos)
        {
            // passType goes into type and rewardPos into starnum of CSStarReward.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COPY_STAR_REWARD, CS_MSGID.CS_REQ_MSGID_SG);
            CSStarReward starReward = new CSStarReward()
            { 
                type = passType,
                starnum = rewardPos
            };
            CSCopyOpReq copyReq = new CSCopyOpReq()
            {
                starreward = starReward
            }; 
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }
        /// <summary>
        /// 领取幸运礼包
        /// </summary>
        /// <param name="copyId">Copy identifier.</param>
        public void OpenGoodLuck(int copyId)
        {
            // copyId travels in the id field of CSOpenPack under the COPY_OPEN_PACK command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COPY_OPEN_PACK, CS_MSGID.CS_REQ_MSGID_SG);
            CSOpenPack openPack = new CSOpenPack() 
            {
                id = copyId
            };
            CSCopyOpReq copyReq = new CSCopyOpReq() 
            {
                openpack = openPack 
            };
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }

        /// <summary>
        /// 领取分享免费挑战次数
        /// </summary>
        public void SendDeityAnimalSharde()
        {
            // No body fields are set; the share command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MONSTER_INFO_SHARE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }


        /// <summary>
        /// 神兽战结束
        /// </summary>
        /// <param name="flag">flag</param>
        /// <param name="hp">扣除的血量百分比</param>
        public void SendDeityAnimalBattleOver(int flag, int hp, int id)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MONSTER_FINISH_COMBAT, CS_MSGID.CS_REQ_MSGID_SG);
            // Writes these statics when the request is queued, not when a reply arrives.
            // DeityAnimalUIScene sees the new start flag and hp even if the send waits behind a
            // reconnect.
            DeityAnimalUIScene.startBattle = flag == 0;  //当前发送的是战斗开始标记
            DeityAnimalUIScene.hp = hp;
            int num = UnityEngine.Random.Range(10000000, 99999999);
            // The sign covers hp and id but not flag. For example, num 12345678, hp 30 and id 7
            // give (12345715) ^ 20160912.
            int sign = GetSign(num, new int[] { hp, id });
            CSAttMonsterCombat csMonsCombat = new CSAttMonsterCombat()
            {
                combattype = flag,
                hp = hp,
                playerid = id,
                randnum = num,
                sign = sign
            };
            CSCopyOpReq copyReq = new CSCopyOpReq() {attfinish=csMonsCombat };
            package.body.copyOpReq = copyReq;
            sendReq(package);
        }

        /// <summary>
        /// 征募
        /// </summary>
        /// <param name="pos">列表位置号</param>
        public void SendHouseEnlist(int pos)
        {
            // The list position goes into CSHouseBuy.pos inside a CSHouseOpReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HOUSE_BUY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSHouseOpReq houseOpReq = new CSHouseOpReq();
            CSHouseBuy houseBuy = new CSHouseBuy() { pos = pos };
            houseOpReq.buy = houseBuy;
            package.body.houseopreq = houseOpReq;
            sendReq(package);
        }

        /// <summary>
        /// 刷新名将列表
        /// </summary>
        /// <param name="type"></param>
        public void SendHouseRefresh(int type)
        {
            // The refresh type travels in CSHouseFlush, which NowGeneralEnlist also reuses under a
            // different command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HOUSE_FLUSH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSHouseOpReq houseOpReq = new CSHouseOpReq();
            CSHouseFlush houseFlush = new CSHouseFlush() { type = type };
            houseOpReq.flush = houseFlush;
            package.body.houseopreq = houseOpReq;
            sendReq(package);
        }

        /// <summary>
        /// 防守城池的布阵情况
        /// </summary>
        /// <param name="setflag">0切防守 1放弃防守</param>
        /// <param name="towerId"> 选择的城池Id</param>
        /// <param name="pos">放哪个位置</param>
        public void SendCityDefend(int setflag, int towerId, int pos)
        {
            // setflag, the chosen city id and the slot are packed into one CSCitySetDef under
            // CITY_SET_DEF_REQ.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CITY_SET_DEF_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSCitySetDef cityDef =new CSCitySetDef() { setflag=setflag,id=towerId,pos=pos};
            CSCityOpReq cityReq= new CSCityOpReq(){citysetdef=cityDef};
            package.body.cityOpReq = cityReq;
            sendReq(package);

        }

        /// <summary>
        /// 添加好友申请请求
        /// </summary>
        /// <param name="friendId">Friend identifier.</param>
        public void SendReqAddFriend(int friendId){
            // The target player's id goes into beinviter of CSFriendAddReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_ADD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSFriendAddReq csFriendAddReq = new CSFriendAddReq () { beinviter = friendId} ;
            CSFriendOpReq friendOpReq = new CSFriendOpReq () { addreq = csFriendAddReq };
            package.body.friendopreq = friendOpReq;
            sendReq (package);
        }


        /// <summary>
        /// 添加好友请求回应
        /// </summary>
        /// <param name="friendId">Friend identifier.</param>
        /// <param name="askFlag">0拒绝，1同意</param>
        public void SendResponseAddFriend(int friendId,int askFlag){
            Debug.Log("---------------------------askFlag:"+askFlag);
            // friendId is sent as inviter, the player who asked, together with the caller's
            // askFlag.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_ADD_ASK_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSFriendAddAskReq csFriendAddAskReq = new CSFriendAddAskReq () { inviter=friendId,askflag=askFlag};
            CSFriendOpReq friendOpReq = new CSFriendOpReq () { addaskreq = csFriendAddAskReq } ;
            package.body.friendopreq = friendOpReq;
            sendReq (package);
        }

        /// <summary>
        /// 好友信息请求
        /// </summary>
        /// <param name="flag">Flag.</param>
        public void SendReqFriendInfo(bool flag, List<OneId> listOneId = null){
            CSPackage package;
            // When flag is true, it asks for the online list with no body. When it is false, it
            // uses the offline command and copies listOneId into the body, so listOneId is read
            // only when flag is false.
            if(flag){
                package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_LIST_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            }else{
                package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_LIST_OFFLINE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
                CSFriendListReq csFriendListReq = new CSFriendListReq();
                csFriendListReq.oneid.AddRange(listOneId);
                CSFriendOpReq friendOpReq = new CSFriendOpReq (){listreq=csFriendListReq};
                package.body.friendopreq = friendOpReq;
            }
            sendReq (package);
        }

        /// <summary>
        /// 删除好友请求
        /// </summary>
        /// <param name="friendId">Friend identifier.</param>
        public void SendReqDelFriend(int friendId){
            // The friend's id goes into CSFriendDel.friendid under FRIEND_DEL_REQ.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_DEL_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSFriendDel csFriendDel = new CSFriendDel () { friendid=friendId};
            CSFriendOpReq friendOpReq = new CSFriendOpReq () { frienddel = csFriendDel };
            package.body.friendopreq = friendOpReq;
            sendReq (package);
        }

        /// <summary>
        /// 刷新好友推荐列表请求
        /// </summary>
        public void SendReqBatFriend(){
            // No body fields are set; the FRIEND_FLUSH_REQ command alone asks for a new
            // recommendation list.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_FLUSH_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq (package);
        }

        /// <summary>
        /// 搜索好友请求
        /// </summary>
        /// <param name="keyName">Key name.</param>
        public void SendSearchFriend(string keyName){
            // The search text goes into CSFriendFindName.name as given, without trimming.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_FIND_NAME_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSFriendFindName csFriendFindName = new CSFriendFindName () { name=keyName};
            CSFriendOpReq friendOpReq = new CSFriendOpReq () { findname=csFriendFindName };
            package.body.friendopreq = friendOpReq;
            sendReq (package);
        }

        public void SendHelpFriendFood(int friendUID)
        {
            // friendUID is carried in CSFriendSendItem.frienduid under FRIEND_SEND_FOODS_REQ.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_SEND_FOODS_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSFriendSendItem csFriendFindName = new CSFriendSendItem() { frienduid = friendUID };
            CSFriendOpReq friendOpReq = new CSFriendOpReq() { senditem = csFriendFindName };
            package.body.friendopreq = friendOpReq;
            sendReq(package);
        }

        /// <summary>
        /// 解散军团请求
        /// </summary>
        public void SendArmyDismiss(){
            // No body fields are set; the ARMY_GROUP_DEL_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_DEL_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq (package);
        }

        /// <summary>
        /// 创建军团
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="icon">Icon.</param>
        /// <param name="notifyContent">Notify content.</param>
        /// <param name="type">Type.</param>
        public void SendArmyCreate(string name,int icon,string notifyContent,int type){
            // Name, icon id, notice text (in str) and type are packed into one CSArmyGroupCreate.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_CREATE_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmyGroupCreate csArmyGroupCreate = new CSArmyGroupCreate(){ 
                name=name,
                icon=icon,
                str=notifyContent,
                type=type
            };

            package.body.armygroupopreq = new CSArmyGroupOpReq(){create=csArmyGroupCreate};
            sendReq (package);
        }

        /// <summary>
        /// 审批申请
        /// </summary>
        /// <param name="uid">玩家uid</param>
        /// <param name="askFlag">1同意 0拒绝</param>
        public void SendApprove(int uid,int askFlag){
            // The applicant's uid goes into playerid, with askFlag carried as given.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_ASK_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmyGroupAsk csArmyGroupAsk = new CSArmyGroupAsk(){playerid=uid,askflag=askFlag};
            package.body.armygroupopreq = new CSArmyGroupOpReq(){ask=csArmyGroupAsk};
            sendReq (package);
        }

        /// <summary>
        /// 申请加入某个军团
        /// </summary>
        /// <param name="armyId">Army identifier.</param>
        public void SendArmyApply(int armyId){
            // The army id travels in CSArmuGroupApply.id under ARMY_GROUP_APPLY_REQ.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_APPLY_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmuGroupApply csArmyGroupApply = new CSArmuGroupApply(){id=armyId};
            package.body.armygroupopreq = new CSArmyGroupOpReq(){apply = csArmyGroupApply};
            sendReq (package);
        }

        /// <summary>
        /// 请将请求
        /// </summary>
        /// <param name="uid">玩家uid</param>
        public void SendKickOut(int uid){
            // The kicked player's uid goes into CSArmyGroupTPlayer.playerid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_T_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmyGroupTPlayer csArmyGroupTPlayer = new CSArmyGroupTPlayer(){playerid=uid};
            package.body.armygroupopreq = new CSArmyGroupOpReq(){tplayer = csArmyGroupTPlayer};
            sendReq (package);
        }

        /// <summary>
        /// 离开军团请求
        /// </summary>
        public void SendLeaveArmy(){
            // No body fields are set; the ARMY_GROUP_LEAVE_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_LEAVE_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq (package);
        }

        /// <summary>
        /// 修改公告
        /// </summary>
        /// <param name="context">公告信息</param>
        public void SendSetNotice(string context){
            // The notice text is carried in the str field of CSArmyGroupSetNotice.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_SET_NOTICE_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmyGroupSetNotice csArmyGroupSetNotice = new CSArmyGroupSetNotice(){str=context};
            package.body.armygroupopreq = new CSArmyGroupOpReq(){setnotice = csArmyGroupSetNotice};
            sendReq (package);
        }

        /// <summary>
        /// 修改职位
        /// </summary>
        /// <param name="uid">uid</param>
        /// <param name="jobType">type</param>
        public void SendChanegJob(int uid,int jobType){
            // The member's uid goes into playerid and the new job into jobid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_CHANGE_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmyGroupChange csArmyGroupChange = new CSArmyGroupChange(){playerid=uid,jobid=jobType};
            package.body.armygroupopreq = new CSArmyGroupOpReq(){change=csArmyGroupChange};
            sendReq (package);
        }

        /// <summary>
        /// 请求军团列表
        /// </summary>
        public void SendReqArmyList(){
            // Unlike SendReqArmyInfo, it attaches an empty CSArmyGroupOpReq rather than leaving
            // that branch unset.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_LIST_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            package.body.armygroupopreq = new CSArmyGroupOpReq();
            sendReq (package);
        }

        /// <summary>
        /// 请求军团信息
        /// </summary>
        public void SendReqArmyInfo(){
            // No body fields are set; the ARMY_GROUP_INFO_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_INFO_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq (package);
        }

        /// <summary>
        /// 请求军团经验
        /// </summary>
        public void SendReqArmyExp(){
            // No body fields are set; the ARMY_GROUP_EXP_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_EXP_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq (package);
        }

        /// <summary>
        /// Sends the army active.   //军团活动
        /// </summary>
        /// <param name="type">Type.</param>
        public void SendArmyActive(int type,int hp){
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_GROUP_ACTIVE_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            int num = UnityEngine.Random.Range(10000000, 99999999);
            // The sign covers type and hp. For example, num 20000000, type 2 and hp 500 give
            // (20000502) ^ 20160912, sent with randnum = num.
            int sign = GetSign(num, new int[] {type,hp});
            CSArmyGroupActive csArmyGroupActive = new CSArmyGroupActive(){ type=type,hp=hp,sign=sign,randnum=num};
            CSArmyGroupOpReq opd  = new CSArmyGroupOpReq(){active=csArmyGroupActive};
            package.body.armygroupopreq = opd;
            sendReq (package);
        }

        /// <summary>
        /// Sends the army store flush.   //军团商店刷新
        /// </summary>
        public void SendArmyStoreFlush(){
            // No body fields are set; the ARMY_SHOP_FLUSH_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_SHOP_FLUSH_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq (package);
        }

        /// <summary>
        /// Sends the army store buy.  //军团商店购买
        /// </summary>
        /// <param name="pos">Position.</param>
        public void SendArmyStoreBuy(int pos){
            // The shop slot goes into CSArmyGroupShopBuy.pos.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_SHOP_BUY_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            CSArmyGroupShopBuy csArmyGroupShopBuy = new CSArmyGroupShopBuy(){pos=pos};
            CSArmyGroupOpReq opd = new CSArmyGroupOpReq (){shopbuy=csArmyGroupShopBuy};
            package.body.armygroupopreq = opd;
            sendReq (package);
        }


        //Hash
        public int GetSign(int randnum, params int[] parms)
        {
            // Sums randnum and every parameter in int arithmetic, which wraps silently on overflow
            // in C#'s default unchecked context, then XORs the total with a fixed constant. For
            // example, randnum 10000000 with parms 5 and 3 gives 10000008 ^ 20160912. Because only
            // the sum is used, {5, 3} and {3, 5} give the same sign.
            int sign = randnum;
            foreach (int item in parms)
            {
                sign += item;
            }
            return sign ^ 20160912;
        }

        /// <summary>
        /// Sends the army boss attack hp.
        /// </summary>
        public void SendReqArmyBossBlood(){
            // No body fields are set; SendUnionBossBattleStartReq also routes here.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_START_BOSS_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }


        /// <summary>
        /// Sends the get first recharge.
        /// </summary>
        public void SendGetFirstRecharge()
        {
            // No body fields are set; the FRIST_PAY_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIST_PAY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// Sends the army loger.
        /// </summary>
        public void SendArmyLoger(){
            // No body fields are set; the ARMY_REPORT_REQ command is the request.
            CSPackage package=getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARMY_REPORT_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        //领取月卡
        public void SendMonth(int type)
        {
            // The card type goes into CSGetMonthCard.monthtype, attached under
            // cityOpReq.monthcard.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_GET_MONTH_CARD, CS_MSGID.CS_REQ_MSGID_SG);
            CSGetMonthCard csmc = new CSGetMonthCard();
            csmc.monthtype = type;
            CSCityOpReq csop = new CSCityOpReq();
            csop.monthcard = csmc;
            package.body.cityOpReq = csop;
            sendReq(package);
        }


        /// <summary>
        /// Sends the buy grow fund.
        /// </summary>
        public void SendBuyGrowFund()
        {
            // No body fields are set; the BUY_GROWTH_PLAN_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BUY_GROWTH_PLAN_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 黄金商城刷新
        /// </summary>
        public void SendGoldStoreFlush(int storeType)
        {
            // The store type goes into CSShopFlush.shoptype under cityOpReq.shopflush.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COIN_SHOP_FLUSH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSShopFlush flaush = new CSShopFlush()
            {
                shoptype = storeType,
            };
            CSCityOpReq opd = new CSCityOpReq()
            {
                shopflush = flaush
            };
            package.body.cityOpReq = opd;
            sendReq(package);
        }

        /// <summary>
        /// /+进入游戏最终购买 
        /// </summary>
        public void SendGoldStoreBuy(int pos,int storeType)
        {
            // Reuses the arena's CSArenaShopBuy message, with both pos and shoptype, but attaches
            // it under cityOpReq rather than arenaopreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COIN_SHOP_BUY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSArenaShopBuy csShopBuy = new CSArenaShopBuy()
            {
                pos = pos,
                shoptype = storeType
            };
            CSCityOpReq opd = new CSCityOpReq()
            {
                shopbuy = csShopBuy
            };
            package.body.cityOpReq = opd;
            sendReq(package);
        }

        /// <summary>
        /// 进入游戏最终获取时间
        /// </summary>
        public void SendNowTime()
        {

        }

        /// <summary>
        /// 开始游历任务
        /// </summary>
        /// <param name="pos"></param>
        public void SendStartTravelTask(int pos,List<OnePos> listHeroPos)
        {
            // The slot goes into pos and every hero slot entry from listHeroPos is appended to
            // onepos in order.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TRAVEL_START_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSTravelStartReq csTravelStartReq = new CSTravelStartReq() { pos = pos };
            csTravelStartReq.onepos.AddRange(listHeroPos);
            CSTravelReq csTravelReq = new CSTravelReq() { startreq = csTravelStartReq };
            package.body.travelreq = csTravelReq;
            sendReq(package);
        }

        /// <summary>
        /// 刷新游历事件
        /// </summary>
        public void SendFlushTravel(int flushType,List<OneEventPos> listPos)
        {
            // flushType and each entry of listPos are copied into CSTravelFlushReq inside
            // travelreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TRAVEL_FLUSH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSTravelFlushReq csTravelFlushReq = new CSTravelFlushReq() { flushtype = flushType };
            csTravelFlushReq.onepos.AddRange(listPos);
            CSTravelReq csTravelReq = new CSTravelReq() { flushreq = csTravelFlushReq };
            package.body.travelreq = csTravelReq;
            sendReq(package);
        }
        /// <summary>
        /// 游历活动宝箱最终领取
        /// </summary>
        public void SendTravelReward(int pos,List<OneEventId> listEventId,int _type)
        {
            // pos, _type and every event id in listEventId go into one CSTravelRewardReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TRAVEL_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSTravelRewardReq csTravelRewardReq = new CSTravelRewardReq() { pos = pos,type=_type};
            csTravelRewardReq.oneeventid.AddRange(listEventId);
            CSTravelReq csTravelReq = new CSTravelReq() { rewardreq = csTravelRewardReq };
            package.body.travelreq = csTravelReq;
            sendReq(package);
        }

        /// <summary>
        /// 许愿树信息请求 
        /// </summary>
        public void SendWishingTree(List<CSWishReq> listWishReq)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WISH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSCityOpReq csCityOpReq = new CSCityOpReq();
            // wishreq is a list on CSCityOpReq itself; all entries of listWishReq are appended in
            // order.
            csCityOpReq.wishreq.AddRange(listWishReq);
            package.body.cityOpReq = csCityOpReq;
            sendReq(package);
        }

        /// <summary>
        /// 领取许愿树最大值宝箱
        /// </summary>
        public void SendWishingTreeReward()
        {
            // No body fields are set; the WISH_REWARD_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WISH_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 分享战报
        /// </summary>
        public void SendBattleReportShare(int videoId)
        {
            // Sent under the POINT msgid, with the video id in CSPointReportShareReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_REPORT_SHARE_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            CSPointReportShareReq csPointReportShareReq = new CSPointReportShareReq() { videoid = videoId };
            CSPointReq csPointReq = new CSPointReq() { reportshare = csPointReportShareReq };
            package.body.pointreq = csPointReq;
            sendReq(package);
        }

        /// <summary>
        /// 阵法升级请求
        /// </summary>
        public void SendFormationUpgrade(int pos)
        {
            // The formation slot goes into CSLawUpLv.pos inside lawreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_LAW_UP_LV_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSLawUpLv csLawUpLv = new CSLawUpLv() { pos = pos };
            CSLawOpReq csLawOpReq = new CSLawOpReq() { uplv = csLawUpLv };
            package.body.lawreq = csLawOpReq;
            sendReq(package);
        }

        /// <summary>
        /// 阵法突破请求
        /// </summary>
        public void SendFormationBreak()
        {
            // No body fields are set; the LAW_BREAK_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_LAW_BREAK_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 绵延任务信息
        /// </summary>
        public void SendSCQuestProperty()
        {
            // Sent under the QUEST msgid with no body fields.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_QUEST_TABLE_REQ, CS_MSGID.CS_REQ_MSGID_QUEST);
            sendReq(package);
        }
		

		public void SendExtendCodeBind(int code)
		{
			// The code is carried in the uid field of CSFriendCode under FRIEND_CODE_REQ.
			CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_FRIEND_CODE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSFriendCode fc = new CSFriendCode() { uid = code };
            CSFriendOpReq fo = new CSFriendOpReq() { code = fc };
            package.body.friendopreq = fo;
			sendReq(package);
		}

        /// <summary>
        /// 获取当前战力排行榜的成绩和排名
        /// </summary>
        public void GetNowGeneralScoreRanking()
        {
            // No body fields are set; the TIME_DROW_INFO_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TIME_DROW_INFO_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 当下名将排行抽奖
        /// </summary>
        /// <param name="type">1抽1次，2十次</param>
        public void NowGeneralEnlist(int type)
        {
            // Reuses the CSHouseFlush message from SendHouseRefresh under the time-draw command,
            // so the draw count rides in its type field.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TIME_DROW_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSHouseFlush csHouseFlush = new CSHouseFlush() { type = type };
            CSHouseOpReq csHouseOpreq = new CSHouseOpReq { flush = csHouseFlush };
            package.body.houseopreq = csHouseOpreq;
            sendReq(package);
        }

        /// <summary>
        /// 答题答案请求
        /// </summary>
        public void SendAnswerResult(int id, int result)
        {
            // The question id and the chosen answer go into CSQuestionReq, attached directly as
            // questionreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_QUESTION_ANSWER_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSQuestionReq cq = new CSQuestionReq()
            {
                questionid = id,
                questionanswer = result
            };
            package.body.questionreq = cq;
            sendReq(package);
        }

        /// <summary>
        /// 答题宝箱答案请求
        /// </summary>
        public void SendBoxAnswerResult(int id, int result, int boxPos)
        {
            // Same message as SendAnswerResult plus boxplace, under the box question command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BOX_QUESTION_ANSWER_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            CSQuestionReq cq = new CSQuestionReq()
            {
                questionid = id,
                questionanswer = result,
                boxplace = boxPos
            };
            package.body.questionreq = cq;
            sendReq(package);
        }
        /// <summary>
        /// 领取红包
        /// </summary>
        public void SendGetRedPacket()
        {
            // No body fields are set; the WELFARE_GET_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WELFARE_GET_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }
        /// <summary>
        /// 发送心跳包
        /// </summary>
        public void SendHeatBeat(int uid)
        {
            // The only builder that overwrites head.uid, replacing UserInfo.uid with the argument,
            // and it uses its own CS_REQ_HEATBEAT msgid. When the package reaches the socket,
            // DontDelayTimeCMD returns true for this command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HEATBEAT, CS_MSGID.CS_REQ_HEATBEAT);
            package.head.uid = uid;
            sendReq(package);
        }
        /// <summary>
        /// /+进入游戏最终请求当前服务器在线状态
        /// </summary>
        public void SendServerStateReq(int platformID)
        {
            // Sent under the MAIL msgid, with the platform id in getonlinenumreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body.getonlinenumreq = new CSGetOnlineNumReq();
            package.body.getonlinenumreq.platform = platformID;
            sendReq(package);
        }


        /// <summary>
        /// 请求自身或他人信息
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="_flag">0自身 1他人 2登录</param>
        public void SendUpdateUserInfoReq(int uid, int _flag, int _itemFlag, int login, int moduleid = 0)
        {
            // accountid is read from GameManager's UserInfo at build time. moduleid defaults to 0,
            // and _flag and login are copied as given.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACTORLIST, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.actorListReq = new CSActorListReq();
            package.body.actorListReq.getinforeq = new CSGetInfoReq();
            package.body.actorListReq.getinforeq.flag = _flag;
            package.body.actorListReq.getinforeq.moduleid = moduleid;
            package.body.actorListReq.getinforeq.login = login;
            package.body.actorListReq.getinforeq.accountid = GameManager.Instance.UserInfo.account;
            XDebug.Log("uid:" + uid + "  flag:" + _flag + "   login:" + login);
            sendReq(package);
        }

        /// <summary>
        /// set up password
        /// </summary>
        public void SendRegisteReq(string account, string password,int platID,int serid)
        {
            // When password is null or empty, a fresh Guid in "N" format (32 hex digits, no
            // hyphens) is sent as key instead, so two such calls send different keys. The body
            // from getBasePackageWithCMD is replaced by another empty one first.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_REGISTE, CS_MSGID.CS_REQ_MSGID_REG);
            package.body = new CSPackageBody();
            package.body.userRegisterReq = new CSUserRegisterReq();
            package.body.userRegisterReq.user = account;
            package.body.userRegisterReq.key = string.IsNullOrEmpty(password) ? Guid.NewGuid().ToString("N") : password;
            package.body.userRegisterReq.platform = platID;
            package.body.userRegisterReq.serid = serid;
            sendReq(package);

        }

        /// <summary>
        /// 装备精炼
        /// </summary>
        /// <param name="heroid"></param>
        /// <param name="pos"></param>
        /// <param name="num"></param>
        public void SendEquipRefiningReq(int heroid, int pos, int num)
        {
            // The hero id, equipment slot and count are written into equipminup under
            // HERO_EQUIP_MIN_UP.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_EQUIP_MIN_UP, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.equipminup = new CSHeroEquipMinUp();
            package.body.heroOpReq.equipminup.heroid = heroid;
            package.body.heroOpReq.equipminup.num = num;
            package.body.heroOpReq.equipminup.pos = pos;
            sendReq(package);
        }

        /// <summary>
        /// 装备突破
        /// </summary>
        /// <param name="heroid">英雄id</param>
        /// <param name="pos"> 装备位置</param>
        public void SendEquipBreakReq(int heroid, int pos)
        {
            // The hero id and equipment slot go into equipmaxup; unlike refining, no count is
            // sent.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_EQUIP_MAX_UP, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.equipmaxup = new CSHeroEquipMaxUp();
            package.body.heroOpReq.equipmaxup.heroid = heroid;
            package.body.heroOpReq.equipmaxup.pos = pos;
            sendReq(package);
        }


        /// <summary>
        /// 武将升星
        /// </summary>
        /// <param name="heroid">武将id</param>
        public void SendHeroRisingStarReq(int heroid)
        {
            // Only the hero id is sent, in heroOpReq.upstar.
            XDebug.Log("xxxx" + heroid + "升星");
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_UP_STAR, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.upstar = new CSHeroUpStar();
            package.body.heroOpReq.upstar.heroid = heroid;
            sendReq(package);
        }


        /// <summary>
        /// 技能加点
        /// </summary>
        /// <param name="heroid">武将id</param>
        /// <param name="pos">技能pos</param>
        public void SendHeroSkillAddPointReq(int heroid, int pos)
        {
            // The hero id and skill slot are packed together with an initializer into skillpoint.
            XDebug.Log("xxxx" + heroid + "技能加点");
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_SKILL_ADD_POINT, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.skillpoint = new CSHeroSkillPoint() { heroid = heroid , pos = pos};
            sendReq(package);
        }

        /// <summary>
        /// 技能重置
        /// </summary>
        /// <param name="heroid">武将id</param>
        public void SendHeroSkillRevertReq(int heroid)
        {
            // Only the hero id is sent, in heroOpReq.skillreset.
            XDebug.Log("xxxx" + heroid + "武将技能重置");
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_SKILL_RESET, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.skillreset = new CSHeroSkillReset();
            package.body.heroOpReq.skillreset.heroid = heroid;
            sendReq(package);
        }


        /// <summary>
        /// 枭雄宣言
        /// </summary>
        /// <param name="sign">宣言文字</param>
        public void SendNewSignReq(string sign)
        {
            // The declaration text goes into robopreq.setsign.sign as given.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_SIGN_SET_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.setsign = new CSRobSetSign();
            package.body.robopreq.setsign.sign = sign;
            sendReq(package);
        }

        /// <summary>
        /// 枭雄驻守
        /// </summary>
        /// <param name="AddHeroList">添加的武将队列</param>
        public void SendSetStationedReq(int type, List<UIHeroPartyData> AddHeroList)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_POS_SET_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.posset = new CSRobPosSet();
            package.body.robopreq.posset.type = type;
            // Each UIHeroPartyData becomes one OnePos with a zero-based slot: Position 1 becomes
            // pos 0 and Position 5 becomes 4. An empty list sends no slots, only the type.
            foreach (UIHeroPartyData v in AddHeroList)
            {
                OnePos op = new OnePos();
                op.pos = v.Position - 1;
                op.heroid = v.ID;
                package.body.robopreq.posset.onepos.Add(op);
            }
            sendReq(package);
        }

        /// <summary>
        /// 枭雄占地领取奖励
        /// </summary>
        /// <param name="type">类型，0个人，1帮会</param>
        public void SendCityDefRewardReq(int type)
        {
            // The reward type goes into robopreq.citydefreward.type.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_CITY_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.citydefreward = new CSRobCityDefReward();
            package.body.robopreq.citydefreward.type = type;
            sendReq(package);
        }

        /// <summary>
        /// 武将归队请求
        /// </summary>
        /// <param name="heroid"></param>
        public void SendHeroTurnBackReq(int heroid)
        {
            // Only the hero id is sent, in heroconvertreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_CONVERY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroconvertreq = new CSHeroConvertReq();
            package.body.heroconvertreq.heroid = heroid;
            sendReq(package);
        }

        /// <summary>
        /// 刷新占地列表请求
        /// </summary>
        /// <param name="refreshType"></param>
        public void SendRefreshPlunderReq(int refreshType)
        {
            // The refresh type goes into robopreq.robflush.flushtype.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_FLUSH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.robflush = new CSRobFlush();
            package.body.robopreq.robflush.flushtype = refreshType;
            sendReq(package);
        }

        /// <summary>
        /// 任务列表请求
        /// </summary>
        public void SendMissionListReq()
        {
            // Sent under the QUEST msgid with no body fields.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_QUEST_LIST_REQ, CS_MSGID.CS_REQ_MSGID_QUEST);
            sendReq(package);
        }

        /// <summary>
        /// 铜钱天降请求
        /// </summary>
        public void SendGetCarnivalRewardReq()
        {
            // No body fields are set; the COIN_1_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_COIN_1_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 领取任务奖励
        /// </summary>
        /// <param name="MissionIdList">任务Id</param>
        public void SendGetMissionRewardReq(List<int> MissionIdList)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_QUEST_GET_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_QUEST);
            package.body.questopreq = new CSQuestOpReq();
            // csQest is filled separately and then assigned over the empty CSQuestGetReward set
            // just before it, so only csQest's ids are sent. Each int becomes one OneQuestId, in
            // list order.
            CSQuestGetReward csQest = new CSQuestGetReward();
            package.body.questopreq.getreward = new CSQuestGetReward();
            foreach (int questid in MissionIdList)
            {
                OneQuestId csOneQuest = new OneQuestId();
                csOneQuest.questid = questid;
                csQest.onequestid.Add(csOneQuest);
            }
            package.body.questopreq.getreward = csQest;
            sendReq(package);
        }

        /// <summary>
        /// Sends the get VIPR eward req.
        /// </summary>
        /// <param name="viplv">Viplv.</param>
        public void SendGetVIPRewardReq(int viplv)
        {
            // The VIP level goes into cityOpReq.vipgift.viplv.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_VIP_GIFT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.vipgift = new CSVIPGift();
            package.body.cityOpReq.vipgift.viplv = viplv;
            sendReq(package);
        }

        /// <summary>
        /// 领取活跃奖励请求
        /// </summary>
        public void SendGetMissionActiveRewardReq(int id)
        {
            // The reward id goes into questopreq.activeget.id, under the SG msgid rather than
            // QUEST.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACTIVE_GET_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.questopreq = new CSQuestOpReq();
            package.body.questopreq.activeget = new CSActiveGet();
            package.body.questopreq.activeget.id = id;
            sendReq(package);
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        /// <param name="id">类型 0代表一级  1代表二级 Id=-1代表一键领取</param>
        public void SendGetActiveGiftRewardReq(int id)
        {
            // The id is copied as given into activityopreq.getreq, so the special values listed
            // above travel unchanged.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACTIVITY_GET_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.activityopreq = new CSActivityReq();
            package.body.activityopreq.getreq = new CSActivityGetReq();
            package.body.activityopreq.getreq.id = id;
            sendReq(package);
        }

        /// <summary>
        /// 领取每日礼包
        /// </summary>
        public void SendGetActiveDailyGiftRewardReq()
        {
            // No body fields are set; the ACTIVITY_TODAY_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACTIVITY_TODAY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 请求拍卖信息
        /// </summary>
        public void SendGetBidInfoReq()
        {
            // No body fields are set; the AUCTION_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_AUCTION_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 取消拍卖
        /// </summary>
        public void SendCancelBidReq()
        {
            // No body fields are set; the AUCTION_CANCEL_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_AUCTION_CANCEL_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 参与拍卖
        /// </summary>
        public void SendParticipationBidReq(int shopid, int price)
        {
            // The shop id and bid price go together into auctionbidderreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BIDDER_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.auctionreq = new CSAuctionReq();
            package.body.auctionreq.auctionbidderreq = new CSAuctionBidderReq();
            package.body.auctionreq.auctionbidderreq.shopid = shopid;
            package.body.auctionreq.auctionbidderreq.price = price;
            sendReq(package);
        }

        /// <summary>
        /// 请求梟雄列表
        /// </summary>
        public void SendPlunderListReq(List<int> uidList)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_PLAYER_LIST_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.playerlist = new CSRobPlayerList();
            // The playerlist set just above is replaced by csRobPlayer, which gets one OneId per
            // uid in list order.
            CSRobPlayerList csRobPlayer = new CSRobPlayerList();
            for (int i = 0; i < uidList.Count; i++)
            {
                OneId csOneId = new OneId();
                csOneId.uid = uidList[i];
                csRobPlayer.oneid.Add(csOneId);
            }
            package.body.robopreq.playerlist = csRobPlayer;
            sendReq(package);
        }

        /// <summary>
        /// 刷新房间列表请求
        /// </summary>
        public void SendFlushRoomInfoListReq()
        {
            // No body fields are set; the TEAM_FLUSH_INFO_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_FLUSH_INFO_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 创建房间请求
        /// </summary>
        public void SendCreateRoomReq(int copyid, string roomname, string passward)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_CREATE_ROOM_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.creareroomreq = new CSTeamCreateRoomReq();
            package.body.teamopreq.creareroomreq.copyid = copyid;
            package.body.teamopreq.creareroomreq.roomname = roomname;
            package.body.teamopreq.creareroomreq.passward = passward;
            // passwardflag is 1 for any non-empty password and 0 for an empty one. passward.Length
            // is read directly, so passward must not be null.
            if (passward.Length > 0)
            {
                package.body.teamopreq.creareroomreq.passwardflag = 1;
            }
            else
            {
                package.body.teamopreq.creareroomreq.passwardflag = 0;
            }
            sendReq(package);
        }

        /// <summary>
        /// 邀请朋友加入房间
        /// </summary>
        public void SendInviteFriendReq(int beinviteruid)
        {
            XDebug.Log("xxxx" + beinviteruid + "邀请加入房间");
            // The invited player's uid goes into invitereq.beinviteruid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_INVITE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.invitereq = new CSTeamInviteReq();
            package.body.teamopreq.invitereq.beinviteruid = beinviteruid;
            sendReq(package);
        }

        /// <summary>
        /// 组队按钮请求加入房间
        /// </summary>
        public void SendRequestJoinRoomReq(int roomid, string passward)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_ADD_ROOM_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.addroomreq = new CSTeamAddRoomReq();
            package.body.teamopreq.addroomreq.roomid = roomid;
            // Same flag rule as SendCreateRoomReq: a non-empty passward gives 1 and an empty one
            // gives 0, and passward must not be null.
            if (passward.Length > 0)
            {
                package.body.teamopreq.addroomreq.passwardflag = 1;
            }
            else
            {
                package.body.teamopreq.addroomreq.passwardflag = 0;
            }
            package.body.teamopreq.addroomreq.passward = passward;
            sendReq(package);
        }

        /// <summary>
        /// 离开房间
        /// </summary>
        public void SendLeaveRoomReq(int roomid)
        {
            // The room id goes into leaveroomreq.roomid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_LEAVE_ROOM_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.leaveroomreq = new CSTeamLeaveRoomReq();
            package.body.teamopreq.leaveroomreq.roomid = roomid;
            sendReq(package);
        }

        /// <summary>
        /// 拒绝组队邀请
        /// </summary>
        public void SendRefuseTeamInviteReq(int inviteruid)
        {
            XDebug.Log("xxxx" + inviteruid + "拒绝组队邀请");
            // The inviter's uid goes into inviteaskreq.inviteruid; no accept or refuse flag is
            // set, since accepting uses a separate command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_INVITE_ASK_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.inviteaskreq = new CSTeamInviteAskReq();
            package.body.teamopreq.inviteaskreq.inviteruid = inviteruid;
            sendReq(package);
        }

        /// <summary>
        /// 接受组队邀请
        /// </summary>
        public void SendAcceptTeamInviteReq(int inviterRoomid)
        {
            // Accepting joins by room id through the IN_ROOM command, unlike refusing, which sends
            // the inviter's uid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_IN_ROOM_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.inroomreq = new CSTeamInRoomReq();
            package.body.teamopreq.inroomreq.roomid = inviterRoomid;
            sendReq(package);
        }

        /// <summary>
        /// 提交礼包激活码
        /// </summary>
        /// <param name="keycode">验证字符串</param>
        public void SendCashGiftBagReq(string keycode)
        {
            // channel and serverid are read from UserInfo's platform and serverID at build time,
            // and the request goes under the REG msgid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_KEY_CODE_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.keycode = new CSKeyCode();
            package.body.keycode.keycode = keycode;
            package.body.keycode.channel = GameManager.Instance.UserInfo.platform;
            package.body.keycode.serverid = GameManager.Instance.UserInfo.serverID;
            sendReq(package);
        }



        /// <summary>
        /// 自由匹配开关按钮请求
        /// </summary>
        public void SendFreedomMatchingReq(int copyid)
        {
            // The copy id goes into automatchreq under TEAM_AUTO_MATCH_REQ.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_AUTO_MATCH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.automatchreq = new CSTeamAutoMatchReq();
            package.body.teamopreq.automatchreq.copyid = copyid;
            sendReq(package);
        }

        /// <summary>
        /// 取消自动匹配请求
        /// </summary>
        public void SendCancelFreedomMatchingReq(int copyid)
        {
            // The same copy id is sent in automatchcancelreq under the cancel command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_AUTO_MATCH_CANCEL_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.automatchcancelreq = new CSTeamAutoMatchCancelReq();
            package.body.teamopreq.automatchcancelreq.copyid = copyid;
            sendReq(package);
        }

        /// <summary>
        /// 发送队友交换请求
        /// </summary>
        public void SendExchangeRequestReq(int askerpos)
        {
            // The asker's slot goes into changeposreq.askerpos.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.changeposreq = new CSTeamChangePosReq();
            package.body.teamopreq.changeposreq.askerpos = askerpos;
            sendReq(package);
        }

        /// <summary>
        /// 被房主踢出房间请求
        /// </summary>
        public void SendKickedOutRoomReq(int pos)
        {
            // The slot of the player to remove goes into tplayerreq.pos.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_OWNER_T_PLAYER_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.tplayerreq = new CSTeamOwnerTPlayerReq();
            package.body.teamopreq.tplayerreq.pos = pos;
            sendReq(package);
        }

        /// <summary>
        /// 同意交换请求
        /// </summary>
        public void SendAskExchangeReq(int askflag, int senderuid)
        {
            // askflag and the requesting player's uid go into changeposaskreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_CHANGE_POS_ASK_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.changeposaskreq = new CSTeamChangePosAskReq();
            package.body.teamopreq.changeposaskreq.askflag = askflag;
            package.body.teamopreq.changeposaskreq.senderuid = senderuid;
            sendReq(package);
        }

        /// <summary>
        /// 选择出阵武将请求
        /// </summary>
        public void SendPreparationBattleHeroReq(int heroid)
        {
            // The chosen hero id goes into setheroreq.heroid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_SET_HERO_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.setheroreq = new CSTeamSetHeroReq();
            package.body.teamopreq.setheroreq.heroid = heroid;
            sendReq(package);
        }

        /// <summary>
        /// 战斗准备请求
        /// </summary>
        public void SendBattlePrepareReq()
        {
            // Attaches an empty CSTeamReadyReq; the command plus that empty message form the
            // request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_READY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.readyreq = new CSTeamReadyReq();
            sendReq(package);
        }

        /// <summary>
        /// 使用物品请求
        /// </summary>
        public void SendUseGoodsReq(int type, int id, int num, int heroid = 0)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ITEM_USE, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.itemopreq = new CSItemOpReq();
            package.body.itemopreq.itemuse = new CSItemUse();
            package.body.itemopreq.itemuse.type = type;
            // Type 1 fills heroexp with heroid, id and num. Any other type fills open with id and
            // num only, so heroid is ignored for those types.
            if (type == 1)  // 1英雄经验道具
            {
                package.body.itemopreq.itemuse.heroexp = new CSItemHeroExp();
                package.body.itemopreq.itemuse.heroexp.heroid = heroid;
                package.body.itemopreq.itemuse.heroexp.id = id;
                package.body.itemopreq.itemuse.heroexp.num = num;
            }
            else
            {
                package.body.itemopreq.itemuse.open = new CSItemOpen();
                package.body.itemopreq.itemuse.open.id = id;
                package.body.itemopreq.itemuse.open.num = num;
            }
            sendReq(package);
        }


        /// <summary>
        /// 物品出售请求
        /// </summary>
        public void SendSellGoodsReq(int id, int num)
        {
            // The item id and count go into itemopreq.itemsell.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ITEM_SELL, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.itemopreq = new CSItemOpReq();
            package.body.itemopreq.itemsell = new CSItemSell();
            package.body.itemopreq.itemsell.id = id;
            package.body.itemopreq.itemsell.num = num;
            sendReq(package);
        }


        /// <summary>
        /// 购买物品请求
        /// </summary>
        public void SendBuyGoodsReq(int id, int num)
        {
            XDebug.Log("xxxx" + id + "商城购买" + num);
            // The item id and count go into shopopreq.buy under ITEM_BUY.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ITEM_BUY, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.shopopreq = new CSShopOpReq();
            package.body.shopopreq.buy = new CSShopBuyReq();
            package.body.shopopreq.buy.id = id;
            package.body.shopopreq.buy.num = num;
            sendReq(package);
        }
        /// <summary>
        /// 签到请求
        /// </summary>
        public void SendSignInReq()
        {
            // No body fields are set; the SIGN_IN_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SIGN_IN_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 签到奖励请求
        /// </summary>
        public void SendSignInRewardReq()
        {
            // No body fields are set; the SIGN_IN_TOTAL_GET_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SIGN_IN_TOTAL_GET_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 武将技能升级请求
        /// </summary>
        public void SendTherionSkillRisingStarReq(int index)
        {
            // The skill index goes into skillopreq.uplv.index.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SKILL_UP_LV_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.skillopreq = new CSSkillOpReq();
            package.body.skillopreq.uplv = new CSSkillUpLv();
            package.body.skillopreq.uplv.index = index;
            sendReq(package);
        }

        //武将换兵种
        public void SendHeroChangeSoldierReq(int heroid, int soldiertype)
        {
            // The hero id and new soldier type go into heroOpReq.updatesoldier.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_UPDATE_SOLDIER, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.updatesoldier = new CSHeroUpdateSoldier();
            package.body.heroOpReq.updatesoldier.heroid = heroid;
            package.body.heroOpReq.updatesoldier.soldiertype = soldiertype;
            sendReq(package);
        }

        /// <summary>
        /// 武将升阶请求
        /// </summary>
        public void SendHeroRisingNobilityReq(int heroid)
        {
            // Only the hero id is sent, in heroOpReq.uptitle.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_HERO_UP_TITLE, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.heroOpReq = new CSHeroOpReq();
            package.body.heroOpReq.uptitle = new CSHeroUpTheTitle();
            package.body.heroOpReq.uptitle.heroid = heroid;
            sendReq(package);
        }

        /// <summary>
        /// 选择上场将领请求
        /// </summary>
        /// <param name="AddHeroList">添加的武将队列</param>
        /// <param name="TotalBattleCount">队伍战力</param>
        public void SendSetPositionReq(List<UIHeroPartyData> AddHeroList, int TotalBattleCount, int postype = 0)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHANGE_POSITION, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.playerpos = new CSPlayerPos();
            package.body.cityOpReq.playerpos.combat = TotalBattleCount;
            package.body.cityOpReq.playerpos.postype = postype;
            // Same conversion as SendSetStationedReq: Position 1 to n becomes pos 0 to n-1. combat
            // carries TotalBattleCount, and postype defaults to 0.
            foreach (UIHeroPartyData v in AddHeroList)
            {
                OnePos op = new OnePos();
                op.pos = v.Position - 1;
                op.heroid = v.ID;
                package.body.cityOpReq.playerpos.onepos.Add(op);
                XDebug.Log("add hero id:" + op.heroid + "," + op.pos);
            }
            sendReq(package);
        }

        /// <summary>
        /// 升级建筑请求
        /// </summary>
        /// <param name="type">0府衙 1农田 2渔场 3藏宝阁 4军器阁</param>
        public void SendBuildingUpgradeReq(int type, int flag, int uptype)
        {
            // The building type, flag and upgrade type are copied into one CSCityUpLv.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CITY_UP_LV_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.cityuplv = new CSCityUpLv();
            package.body.cityOpReq.cityuplv.type = type;
            package.body.cityOpReq.cityuplv.flag = flag;
            package.body.cityOpReq.cityuplv.uptype = uptype;
            sendReq(package);
        }


        /// <summary>
        /// 立即完成建筑升级
        /// </summary>
        public void SendSpeedUpResourceReq(int type)
        {
            // The building type goes into cityuplvspeed.type.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CITY_SPEED_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.cityuplvspeed = new CSCityUpLvSpeed();
            package.body.cityOpReq.cityuplvspeed.type = type;
            sendReq(package);
        }

        /// <summary>
        /// 分享发送者收取奖励
        /// </summary>
        public void SendSpeedWeChatShareRewardsReq()
        {
            // No body fields are set; the SHARE_REWARD_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SHARE_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 完成升级建筑请求
        /// </summary>
        /// <param name="type">0建造1升级</param>
        public void SendBuildingUpgradeFinishReq(int type)
        {
            // Only the type is sent, in cityuplvfinish.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CITY_UP_FINISH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.cityuplvfinish = new CSCityUpLvFinish();
            package.body.cityOpReq.cityuplvfinish.type = type;
            sendReq(package);
        }

        /// <summary>
        /// 发送在线奖励请求
        /// </summary>
        public void SendOnlineGiftReq()
        {
            // No body fields are set; the ACTIVITY_ONLINE_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACTIVITY_ONLINE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 资源采集请求
        /// </summary>
        /// <param name="type">0府衙 1农田 2渔场 3藏宝阁 4军器阁</param>
        public void SendCollectResourceReq(int type)
        {
            // The building type goes into citycollect.type.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CITY_COLLECT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.citycollect = new CSCityCollect();
            package.body.cityOpReq.citycollect.type = type;
            sendReq(package);
        }

        /// <summary>
        /// 自动添加占地次数请求
        /// </summary>
        public void SendAddPlunderCountReq()
        {
            // Attaches an empty CSRobOpReq; the command alone states the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_AUTO_ADD_NUM_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            sendReq(package);
        }

        /// <summary>
        /// 开始占地探测请求
        /// </summary>
        public void SendStartPlunderDetectionReq(CSRobCombat rb)
        {
            // The caller's CSRobCombat is attached as given, with no sign or randnum added.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_CHECK_RIVAL_SAFE_TIME_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.combat = rb;
            sendReq(package);
        }

        /// <summary>
        /// 开始占地攻城请求
        /// </summary>
        public void SendPvpStartReq(CSRobCombat rb)
        {
            // The caller's CSRobCombat is attached unchanged, with no sign.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_START_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.combat = rb;
            sendReq(package);
        }

        /// <summary>
        /// 结束占地战斗请求
        /// </summary>
        public void SendPvpFinishReq(CSRobCombat rb)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ROB_FINISH_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.robopreq = new CSRobOpReq();
            package.body.robopreq.combat = rb;
            int num = UnityEngine.Random.Range(10000000, 99999999);
            // rb is attached to the package first and its sign and randnum are filled afterwards.
            // The sign covers combattype, rivaluid, citytype and result cast to int; for example,
            // num 50000000 with values 1, 100, 2 and 0 gives (50000103) ^ 20160912.
            rb.sign = GetSign(num, rb.combattype, rb.rivaluid, rb.citytype, (int)rb.result);
            rb.randnum = num;
            XDebug.Log("randnum:" + package.body.robopreq.combat.randnum + ",rb.sign:" + package.body.robopreq.combat.sign);
            sendReq(package);
        }




        /// <summary>
        /// 领取四海威名奖励（当下名将）
        /// </summary>
        public void SendAllServiceAwardReq()
        {
            // No body fields are set; the EMPEROR_GET_PRIZETIMES_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_GET_PRIZETIMES_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 万朝来贺叩拜请求（当下名将）
        /// </summary>
        public void SendSubjectsKowtowReq()
        {
            // No body fields are set; the EMPEROR_KNOEES_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_KNOEES_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 领取御赐天赐奖励请求
        /// </summary>
        public void SendEmperorAwardReq(int Id)
        {
            // The reward id goes into emperorreq.emperorprize.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_SEND_PRIZE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.emperorreq = new CSEmperor();
            package.body.emperorreq.emperorprize = new CSEmperorPrizeReq();
            package.body.emperorreq.emperorprize.id = Id;
            sendReq(package);
        }

        /// <summary>
        /// 天下争霸发言请求
        /// </summary>
        public void SendSendBroadcastReq(string words)
        {
            // The text goes into emperorreq.emperorbroad.words as given.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_BROAD_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.emperorreq = new CSEmperor();
            package.body.emperorreq.emperorbroad = new CSEmperorBroadReq();
            package.body.emperorreq.emperorbroad.words = words;
            sendReq(package);
        }

        /// <summary>
        /// 领取每日明君奖励
        /// </summary>
        public void SendReceiveEmperorRewardReq()
        {
            // No body fields are set; the EMPEROR_GET_PRIZE_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_GET_PRIZE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 请求排行榜信息请求
        /// </summary>
        public void SendGetRankingListInfoReq()
        {
            // No body fields are set; the EMPEROR_INFO_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_INFO_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 结束争霸战争请求
        /// </summary>
        public void SendEndCampaignAttackReq()
        {
            // No body fields are set; the EMPEROR_BATTLE_END_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_BATTLE_END_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 取消排行榜预约请求
        /// </summary>
        public void SendCancelRankingListSubscibeReq()
        {
            // No body fields are set; the EMPEROR_SUBSCRIBE_CANCLE_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_EMPEROR_SUBSCRIBE_CANCLE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 战场布阵请求
        /// </summary>
        public void SendStrongholdStartFormationReq(CSPointAddReq data)
        {
            // Attaches the caller's CSPointAddReq as given, under the SG msgid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_ADD_POINT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.addpointreq = data;
            sendReq(package);
        }
        /// <summary>
        /// 请求所有据点信息请求
        /// </summary>
        public void SendAllStrongholdInfoReq()
        {
            // Sent under the POINT msgid with no body. OnLost and the resend path also queue it
            // while StrongholdBattleScene is loaded.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_ALL_POINT_INFO_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            sendReq(package);
        }

        /// <summary>
        /// 开始出军请求
        /// </summary>
        public void SendStrongholdStartMarchrReq(int startpoint, int finishpoint)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_MARCH_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.marchreq = new CSPointMarchReq();
            package.body.pointreq.marchreq.finishpoint = finishpoint;
            sendReq(package);
        }

        /// <summary>
        /// 撤军请求
        /// </summary>
        public void SendStrongholdTroopWithdrawalReq(int pointid)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_CANCEL_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            sendReq(package);
        }

        /// <summary>
        /// 据点攻打防守方请求
        /// </summary>
        public void SendStrongholdStartBattleReq(int pointid, int defuid)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_START_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.startcombat = new CSPointStartCombatReq();
            package.body.pointreq.startcombat.defuid = defuid;
            sendReq(package);
        }

        /// <summary>
        /// 领取据点国战资源请求
        /// </summary>
        public void SendGetRewardsStrongholdReq(int pointid, int armyid)
        {
            // The point id and army id both go into rewardreq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_GET_REWARD_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.rewardreq = new CSPointRewardReq();
            package.body.pointreq.rewardreq.pointid = pointid;
            package.body.pointreq.rewardreq.armyid = armyid;
            sendReq(package);
        }

        /// <summary>
        /// 据点国战领取奖励
        /// </summary>
        public void SendStrongholdRewardReq()
        {
            // No body fields are set; the POINT_WIN_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_WIN_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            sendReq(package);
        }

        /// <summary>
        /// 据点详情信息请求
        /// </summary>
        public void SendStrongholdInfoReq(int pointid)
        {
            // The point id goes into onepointreq.pointid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_ONE_INFO_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.onepointreq = new CSPointOnePointReq();
            package.body.pointreq.onepointreq.pointid = pointid;
            sendReq(package);
        }
        /// <summary>
        /// 战报请求
        /// </summary>
        public void SendStrongholdBattlefieldReportsInfoReq()
        {
            // No body fields are set; the POINT_LOOK_REPORT_LIST_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_LOOK_REPORT_LIST_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            sendReq(package);
        }

        /// <summary>
        /// 战报回放请求
        /// </summary>
        public void SendStrongholdBattlefieldReportsPlaybackReq(int videoid)
        {
            // The video id goes into lookcombat.videoid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_LOOK_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.lookcombat = new CSPointLookCombat();
            package.body.pointreq.lookcombat.videoid = videoid;
            sendReq(package);
        }
        /// <summary>
        /// 军团神兽对战结束请求
        /// </summary>
        public void SendUnionBossBattleEndReq(int type, int hp)
        {
            // Raises the counter at index 5 of ArmyMainUIScene.listOneNum before delegating, so
            // the local count changes when the request is queued, whatever the reply.
            ArmyMainUIScene.listOneNum[5].num++;
            SendArmyActive(type, hp);
        }
        /// <summary>
        /// 军团神兽对战请求
        /// </summary>
        public void SendUnionBossBattleStartReq()
        {
            // Routes to SendReqArmyBossBlood, which sends the boss-start command with no body.
            SendReqArmyBossBlood();
        }


        #region 战术战中战斗结束
        public void SendTeamBattleFinishReq(bool isWin, int battleCount)
        {
            // result is 0 for a win and 1 for a loss, and combatval carries battleCount.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_TEAM_FINISH_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.teamopreq = new CSTeamOpReq();
            package.body.teamopreq.finishcombatreq = new CSTeamFinishCombatReq();
            package.body.teamopreq.finishcombatreq.result = isWin ? 0 : 1;
            package.body.teamopreq.finishcombatreq.combatval = battleCount;
            // The sign covers that result and battleCount. For example, a win with battleCount
            // 1500 and num 30000000 signs (30001500) ^ 20160912.
            int num = UnityEngine.Random.Range(10000000, 99999999);
            package.body.teamopreq.finishcombatreq.sign = GetSign(num, package.body.teamopreq.finishcombatreq.result, battleCount);
            package.body.teamopreq.finishcombatreq.randnum = num;

            sendReq(package);
        }
        #endregion


        #region 擂台赛请求
        /// <summary>
        /// 兑换记录
        /// </summary>
        /// <param name="id">礼品Id</param>
        public void SendARenaScoreExchageReq(int id)
        {
            // The gift id goes into arenaopreq.scorebuy.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_SCORE_BUY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.arenaopreq = new CSArenaOpReq();
            package.body.arenaopreq.scorebuy = new CSArenaScoreBuy() { id = id };
            sendReq(package);
        }

        /// <summary>
        /// 购买商品
        /// </summary>
        /// <param name="pos">商品位置</param>
        public void SendARenaShopBuyReq(int pos)
        {
            // Only pos is set on CSArenaShopBuy here; SendGoldStoreBuy fills the same message with
            // a shoptype too.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_SHOP_BUY_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.arenaopreq = new CSArenaOpReq();
            package.body.arenaopreq.shopbuy = new CSArenaShopBuy() { pos = pos };
            sendReq(package);
        }

        /// <summary>
        /// 请求最近战报请求
        /// </summary>
        public void SendARenaRankingReq()
        {
            // Sent under the REG msgid with no body fields.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_RANK_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            sendReq(package);
        }

        /// <summary>
        /// 请求武将排行榜
        /// </summary>
        public void SendTotalHeroBattleRankingReq()
        {
            // Sent under the REG msgid with no body fields.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_RANK_TYPE_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            sendReq(package);
        }

        /// <summary>
        /// 请求商店刷新
        /// </summary>
        public void SendARenaRefreshShopReq()
        {
            // No body fields are set; the ARENA_SHOP_FLUSH_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_SHOP_FLUSH_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 发送擂台赛购买挑战次数
        /// </summary>
        public void SendARenaBuyBattleNumReq()
        {
            // No body fields are set; the ARENA_BUY_CHALLENGE_NUM_REQ command is the request.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_BUY_CHALLENGE_NUM_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            sendReq(package);
        }

        /// <summary>
        /// 发送擂台赛战报请求
        /// </summary>
        public void SendARenabattleReportReq()
        {
            // Sent under the REG msgid with no body fields.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_REPORT_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            sendReq(package);
        }

        /// <summary>
        /// 擂台赛匹配对手
        /// </summary>
        /// <param name="isDefault">true代表冒泡挑战  false代表相邻名次挑战</param>
        public void SendARenaPlayerListReq(bool isDefault)
        {
            // isDefault true becomes type 0 and false becomes type 1, under the REG msgid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_PLAYER_LIST_REQ, CS_MSGID.CS_REQ_MSGID_REG);
            package.body.arenaopreq = new CSArenaOpReq();
            package.body.arenaopreq.getplayerlist = new CSArenaGetPlayerList() { type = isDefault ? 0 : 1 };
            sendReq(package);
        }

        /// <summary>
        /// Sends the A rena start battle request.
        /// </summary>
        /// <param name="uid">Uid.</param>
        /// <param name="ranking">Ranking.</param>
        public void SendARenaStartBattleReq(int uid, int ranking, int flag = 0)
        {
            // The opponent's uid and rank are sent with reqtype = flag, which defaults to 0.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_START_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.arenaopreq = new CSArenaOpReq();
            package.body.arenaopreq.combatstartreq = new CSCombatStartReq();
            package.body.arenaopreq.combatstartreq.uid = uid;
            package.body.arenaopreq.combatstartreq.rank = ranking;
            package.body.arenaopreq.combatstartreq.reqtype = flag;
            sendReq(package);

        }


        /// <summary>
        /// 发送擂台赛战斗结算请求
        /// </summary>
        public void SendARenaFlinshBattleReq(CSCombatFinishReq rb)
        {
            // The freshly made CSCombatFinishReq is replaced by rb on the next line, so rb's own
            // fields are what get sent.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ARENA_FINISH_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.arenaopreq = new CSArenaOpReq();
            package.body.arenaopreq.combatfinishreq = new CSCombatFinishReq();
            package.body.arenaopreq.combatfinishreq = rb;
            int num = UnityEngine.Random.Range(10000000, 99999999);
            // The sign covers result and uid, both cast to int; for example, num 60000000, result
            // 1 and uid 42 give (60000043) ^ 20160912.
            rb.sign = GetSign(num, (int)rb.result, (int)rb.uid);
            rb.randnum = num;
            sendReq(package);
        }


        /// <summary>
        /// 据点战斗结算请求
        /// </summary>
        public void SendCityPointFlinshBattleReq(CSPointFinishCombatReq rb)
        {
            // The caller's CSPointFinishCombatReq is attached as given, with no sign added.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_POINT_FINISH_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body.pointreq = new CSPointReq();
            package.body.pointreq.finishcombat = rb;
            sendReq(package);
        }
        #endregion



        /// <summary>
        /// 修改头像
        /// </summary>
        /// <param name="headId">表Id</param>
        public void SendUpdateUserHeadReq(int headId)
        {
            // The head table id goes into cityOpReq.playerres.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SET_HEADRESOURCE, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.playerres = new CSPlayerRes();
            package.body.cityOpReq.playerres.id = headId;
            sendReq(package);
        }

        /// <summary>
        /// 修改名称
        /// </summary>
        /// <param name="name"></param>
        public void SendUpdateUserNameReq(string name)
        {
            // The new name goes into cityOpReq.playername.name as given.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SET_NAME, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.playername = new CSPlayerName();
            package.body.cityOpReq.playername.name = name;
            sendReq(package);
        }


        #region 邮件
        //获取邮件列表
        public void SendMailListReq()
        {
            // Mail requests use the MAIL msgid and replace the body with a new empty one; the list
            // request carries nothing else.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            sendReq(package);
        }

        //收取邮件内附件
        public void SendMailAttachMentReq(List<onemailid> mailIdList)
        {
            // Every id in mailIdList is appended to collectmail.mailid in order.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            package.body.mailOpReq = new CSMailOpReq();
            package.body.mailOpReq.collectmail = new CSMailCollect();
            package.body.mailOpReq.collectmail.mailid.AddRange(mailIdList);
            sendReq(package);
        }

        //删除邮件
        public void SendMailDelReq(int mailId)
        {
            // The mail id goes into mailOpReq.deletetmail.id.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_DELETE_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            package.body.mailOpReq = new CSMailOpReq();
            package.body.mailOpReq.deletetmail = new CSMailDelete();
            package.body.mailOpReq.deletetmail.id = mailId;
            sendReq(package);
        }

        //邮件已读
        public void SendMailReadReq(int mailId)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_MAIL_READ_REQ, CS_MSGID.CS_REQ_MSGID_MAIL);
            package.body = new CSPackageBody();
            package.body.mailOpReq = new CSMailOpReq();
            package.body.mailOpReq.deletetmail = new CSMailDelete();
            package.body.mailOpReq.deletetmail.id = mailId;
            sendReq(package);
        }
        #endregion

        /// <summary>
        /// 账户请求服务器列表请求 发送平台id和平台种类
        /// </summary>
        public void SendSelectServer(PBUser user)
        {
            // Sent under the ACCOUNT msgid. The account's uid goes into token as text, its
            // password into ver, and channel is left empty.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_SVRLIST, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = user.platform;
            package.body.userSvrListReq.token = user.uid.ToString();
            package.body.userSvrListReq.user = user.account;
            package.body.userSvrListReq.ver = user.password;
            sendReq(package);
        }

        /// <summary>
        /// 选服处请求服务器列表请求
        /// </summary>
        public void SendNearLoginServer(int serverID, PBUser user)
        {
            // Same fields as SendSelectServer plus svrid, under the CHOSE_SVR command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHOSE_SVR, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.svrid = serverID;
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = user.platform;
            package.body.userSvrListReq.token = user.uid.ToString();
            package.body.userSvrListReq.user = user.account;
            package.body.userSvrListReq.ver = user.password;
            sendReq(package);
        }
        /// <summary>
        /// iphone注册账户请求
        /// </summary>
        public void SendRegisterUserByIphone(string user, string passwd, int platform)
        {
            // Here passwd goes into token and ver stays empty, unlike the server list requests,
            // which put the password in ver.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACCOUNT_REG_REQ, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = passwd;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            sendReq(package);
        }
        /// <summary>
        /// iphone登陆账户请求
        /// </summary>
        public void SendLoginrByIphone(string user, string passwd, int platform)
        {
            // Same field layout as SendRegisterUserByIphone, but under the ACCOUNT_LOGIN_REQ
            // command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = passwd;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            sendReq(package);
        }
        /// <summary>
        /// iphone绑定账户请求
        /// </summary>
        public void SendBindUserByIphone(string user, string passwd, string userbind, int platform)
        {
            // Same layout as the login request, with the account to bind added in userbind.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = passwd;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = string.Empty;
            package.body.userSvrListReq.userbind = userbind;
            sendReq(package);
        }


        /// <summary>
        /// 请求选择服务器请求
        /// </summary>
        public void SendLoginServer(string user, int platform,string passwd="")
        {
            // svrver is ChannelManager's localVersion when positive, otherwise 2: localVersion 0
            // sends 2 and localVersion 7 sends 7. token is empty, and passwd, which defaults to
            // empty, goes into ver.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = string.Empty;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = string.Empty;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = passwd;
            package.body.userSvrListReq.svrver = (ChannelManager.Instance.localVersion > 0) ? ChannelManager.Instance.localVersion : 2;
            sendReq(package);
        }

		/// <summary>
		/// Overload for callers that supply their own channel id, token and ver. It applies the
		/// same svrver rule as the overload above.
		/// </summary>
		public void SendLoginServer(string user, int platform, string channelid, string token, string ver)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR, CS_MSGID.CS_REQ_MSGID_ACCOUNT);
            package.body = new CSPackageBody();
            package.body.userSvrListReq = new CSUserGetSvrListReq();
            package.body.userSvrListReq.channel = channelid;
            package.body.userSvrListReq.platform = platform;
            package.body.userSvrListReq.token = token;
            package.body.userSvrListReq.user = user;
            package.body.userSvrListReq.ver = ver;
            package.body.userSvrListReq.svrver = (ChannelManager.Instance.localVersion > 0) ? ChannelManager.Instance.localVersion : 2;
            sendReq(package);
        }

        /// <summary>
        /// 新手引导结束请求
        /// </summary>
        public void SendNewerGuiderEndCmd(int setup)
        {
            // The guide step goes into cityOpReq.newguide.num.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_NEW_GUIDE_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body.cityOpReq = new CSCityOpReq();
            package.body.cityOpReq.newguide = new CSNewGuide();
            package.body.cityOpReq.newguide.num = setup;
            sendReq(package);
        }


        /// <summary>
        /// 聊天模块请求
        /// </summary>
        /// <param name="chattype">聊天频道的标签</param>
        /// <param name="addtype">文字类型</param>
        /// <param name="msg">聊天内容</param>
        public void SendChatMessageCmd(int chattype, int addtype, string msg)
        {
            // The channel, text type and content go straight into chatOpReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_CHAT_TALK_REQ,CS_MSGID.CS_REQ_MSGID_SG);
            package.body.chatOpReq = new CSChatOpReq();
            package.body.chatOpReq.chattype = chattype;
            package.body.chatOpReq.addtype = addtype;
            package.body.chatOpReq.content = msg;
            sendReq(package);
            // Logged after queuing, so the message has not reached the socket yet when this line
            // runs.
            Debug.Log("====> Chat send:" + chattype + "," + addtype + "," + msg);
        }


        /// <summary>
        /// 基本包
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="msgID"></param>
        /// <returns></returns>
        private CSPackage getBasePackageWithCMD(CS_CMD cmd, CS_MSGID msgID)
        {
            // seq comes from getRandomNumb, 1 to 99999, so two packages can share a seq. uid is
            // read from GameManager's UserInfo at build time, so a request built before that field
            // is set carries whatever value it holds then.
            CSPackage package = new CSPackage();
            package.head = new CSPackageHead();
            package.head.cmd = cmd;
            package.head.msgid = msgID;
            package.head.seq = getRandomNumb();
            package.head.uid = GameManager.Instance.UserInfo.uid;
            package.body = new CSPackageBody();
            return package;
        }

        /// <summary>
        /// send request to server
        /// </summary>
        /// <param name="package">SCPackage(protoBuf)</param>
        private void sendReq(CSPackage package)
        {
            // Queues only; the socket write waits for Update. NetworkHandle.Sent receives the head
            // at queue time, before any bytes leave.
            AddPacket_Send(package);
            NetworkHandle.Sent(package.head);
            XDebug.Log(">>>> add send cmd to Dequeue");
        }

        /// <summary>
        /// Called only from Update with a package already taken off the queue. It either writes the
        /// package to the socket or hands it to the retry view.
        /// </summary>
        private void SendSocketReq(CSPackage package)
        {
            NetPacket packet = new NetPacket();
            // Serialized before the checks, so the byte length shown in the log matches what Send
            // writes.
            packet.buildProtoPacket<CSPackage>(package);

            // Checked first: with no network reachability, the package goes to the retry view and
            // nothing is written.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ReconnectNetWorkWithReq(package);
                return;
            }

            // A null socket skips this branch and goes straight to Send; only an existing socket
            // that reports not Connected triggers the retry view.
            if (client.socket != null && !client.socket.Connected)
            {
                ReconnectNetWorkWithReq(package);
                return;
            }
            string builder = string.Format("[发送数据包] 长度 :packageLength:{0} uid:{1} seq:{2} msgid:{3} cmd:{4}", packet.bytes.Length, package.head.uid, package.head.seq, package.head.msgid, package.head.cmd);
            Debug.Log(builder);

            // The third argument is true only for the heartbeat and now-time commands, as decided
            // by DontDelayTimeCMD.
            client.Send(client.socket, packet,DontDelayTimeCMD(package.head.cmd));
        }


        /// <summary>
        /// Keeps the unsent package in closures behind a warning view. OK either resends it on a
        /// live socket or shows another view and asks the client to reconnect. Once reconnectnum2
        /// is above 3, the chosen view's OK reloads the game.
        /// </summary>
        private void ReconnectNetWorkWithReq(CSPackage package)
        {
            Debug.Log("Reconnect network with Req");

            // With a CopyTeamManager in the scene, it defers to OnLost, which shows a reload view
            // and reopens dispatch; this package is not resent.
            if (GameObject.Find("CopyTeamManager") != null)
            {
                OnLost(null);
                return;
            }

            NetPacket p = new NetPacket();
            // Serialized again here so the closure already holds the bytes to write if a resend
            // happens.
            p.buildProtoPacket<CSPackage>(package);

            // Reload path: resets the counter so the next session starts counting from zero, then
            // reloads the game.
            System.Action actionL = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                reconnectnum2 = 0;
                GameManager.Instance.reloadGame();
            };

            // Declared as null first because actionR refers to itself in its own body, and C# does
            // not allow a local to be read inside its own initializer.
            System.Action actionR = null;
            actionR = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);

                // Resends only when the socket now reports Connected, using the same timing flag
                // as SendSocketReq. In StrongholdBattleScene a full stronghold info request is
                // queued after the resend.
                if (client.socket != null && client.socket.Connected)
                {
                    reconnectnum2 = 0;
                    string builder = string.Format("[发送数据包] 长度 :packageLength:{0} uid:{1} seq:{2} msgid:{3} cmd:{4}", p.bytes.Length, package.head.uid, package.head.seq, package.head.msgid, package.head.cmd);
                    Debug.Log(builder);
                    client.Send(client.socket, p, DontDelayTimeCMD(package.head.cmd));
					if (Application.loadedLevelName == "StrongholdBattleScene")
					{
						GameManager.Instance.NetworkManager.SendAllStrongholdInfoReq();
					}
                }
                else
                {
                     // The choice is made before the increment: with the counter at 3 the new view
                     // still retries and the counter becomes 4; with 4 the view reloads. Reconnect
                     // is started after the view is created.
                     Action action = reconnectnum2 > 3 ? actionL : actionR;
                    GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt), action);
                    reconnectnum2++;
                    Reconnect();
                    XDebug.Log(client.socket);
                }
            };
            // Tracing from 0: this first view retries and sets the counter to 1. Failed retries
            // then show views chosen at 1, 2 and 3, which retry, and at 4, which reloads, so the
            // fifth view in a row reloads the game.
            Action actions = reconnectnum2 > 3 ? actionL : actionR;
            // If a message box already exists, no view is created and the counter stays unchanged.
            if (GameObject.Find("MessageBox(Clone)") == null)
            {           
                Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt),actions);
                reconnectnum2++;
            }
        }
        /// <summary>
        /// There is no package to resend here. OK only calls Reconnect when the socket is missing
        /// or not Connected, and a further view appears only on a later call to this method, not
        /// from the closure.
        /// </summary>
        private void ReconnectNetWorkWithWarnView()
        {
            Debug.Log("Reconnect network with warn view");

            Action action = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);

                // A socket that is still connected when the player taps leaves things as they are
                // and makes no reconnect call.
                if (client.socket == null || !client.socket.Connected)
                {
                    Reconnect();
                    XDebug.Log(client.socket);
                }
            };
            // Reload path: resets reconnectnum1 before reloading, so counting starts again from
            // zero.
            Action actionClearAcount = () =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
                reconnectnum1 = 0;
                GameManager.Instance.reloadGame();
            };
            // Chosen before the increment: calls made with reconnectnum1 at 0 to 3 offer a
            // reconnect, and the fifth call in a row, at 4, offers a reload. OnConnected resets
            // the counter between failures.
            Action actions = reconnectnum1 > 3 ? actionClearAcount : action;
            // An existing message box suppresses both the view and the increment, so failures that
            // arrive while a box is open are not counted.
            if (GameObject.Find("MessageBox(Clone)") == null)
            {           
                Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt),actions);
                reconnectnum1++;
            }
        }
        /// <summary>
        /// 获取随机数
        /// </summary>
        /// <returns></returns>
        private int getRandomNumb()
        {
            // The int overload of Random.Range excludes the maximum, so the result runs from 1 to
            // 99999.
            return UnityEngine.Random.Range(1, 100000);
        }

        /// <summary>
        /// 不进行超时计时的cmd
        /// </summary>
        /// <returns></returns>
        private bool DontDelayTimeCMD(CS_CMD cmd)
        {
            // Returns true for the heartbeat and now-time commands and false for every other
            // command. The result is passed as the third argument of client.Send, both in
            // SendSocketReq and in the resend closure.
            bool flag = false;
            switch (cmd)
            {
                case CS_CMD.CS_REQ_CMD_HEATBEAT:
                    flag = true;
                    break;
                case CS_CMD.CS_REQ_CMD_NOWTIME_REQ:
                    flag = true;
                    break;
            }
            return flag;
        }

        public void ClearNetWorkObserver()
        {
            // Passes straight to the client, so initNetWork or the Client setter must have
            // supplied one first.
            client.ClearNetWorkObserver();
        }


        #region WorldBossRequest

        /// <summary>
        /// 这个时间点的等级，血量等信息
        /// </summary>
        public void SendWorldBossInfoReq()
        {
            // World boss info, rank and reward requests go under the POINT msgid with a fresh
            // empty body.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_GET_INFO_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body = new CSPackageBody();
            sendReq(package);
        }

        /// <summary>
        /// 战斗开始请求
        /// </summary>
        /// <param name="bossid"></param>
        public void SendWorldBossStartCombatReq(int bossid,int fc)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_START_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.bossreq = new CSBossOpReq();
            // The sign covers bossid and fc. For example, num 40000000, bossid 3 and fc 9000 give
            // (40009003) ^ 20160912.
            int num = UnityEngine.Random.Range(10000000, 99999999);
            package.body.bossreq.startcombatreq = new CSBossStartCombatReq();
            package.body.bossreq.startcombatreq.bossid = bossid;
            package.body.bossreq.startcombatreq.fc = fc;
            package.body.bossreq.startcombatreq.sign = GetSign(num, bossid, fc);
            package.body.bossreq.startcombatreq.randnum = num;
            sendReq(package);
        }


        /// <summary>
        /// 战斗结束攻击
        /// </summary>
        /// <param name="rb"></param>
        public void SendWorldBossFinishCombatReq(CSBossFinishCombatReq rb)
        {
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_FINISH_COMBAT_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.bossreq = new CSBossOpReq();
            // Drawn from 10000000 to 99999998 like the other signed requests, and sent as randnum.
            int num = UnityEngine.Random.Range(10000000, 99999999);
            package.body.bossreq.finishcombatreq = new CSBossFinishCombatReq();
            package.body.bossreq.finishcombatreq = rb;
            package.body.bossreq.finishcombatreq.sign = GetSign(num, (int)rb.result, rb.addcoin, rb.attval, rb.fc, rb.bossid);
            package.body.bossreq.finishcombatreq.randnum = num;
            sendReq(package);

        }

        /// <summary>
        /// 战斗结束自己排行榜信息
        /// </summary>
        public void SendWorldBossSelfRankInfoReq()
        {
            // Sent under the POINT msgid with an empty body.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_SELF_RANK_INFO_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body = new CSPackageBody();
            sendReq(package);
        }

        /// <summary>
        /// 战斗结束公会排行榜信息
        /// </summary>
        public void SendWorldBossGroupRankInfoReq()
        {
            // Sent under the POINT msgid with an empty body.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_GROUP_RANK_INFO_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body = new CSPackageBody();
            sendReq(package);
        }


        /// <summary>
        /// 战斗结束，世界boss奖励信息
        /// </summary>
        public void SendWorldBossRewardInfoReq()
        {
            // Sent under the POINT msgid with an empty body.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_REARD_INFO_REQ, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body = new CSPackageBody();
            sendReq(package);
        }

        /// <summary>
        /// 购买攻击buff
        /// </summary>
        public void SendWorldBossBuyBuffReq()
        {
            // Sent under the SG msgid with an empty body; the command alone names the purchase.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_ADD_BUFF_TIMES_REQ, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            sendReq(package);
        }
        /// <summary>
        /// 购买大弓钱挑战次数
        /// </summary>
        public void SendWorldBossBuyABossReq()
        {
            // Type 0 in buyattboss selects this purchase, while SendWorldBossBuyBBossReq sends 1
            // under the same command.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_BUY_ATT_BOSS_TIMES, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.bossreq = new CSBossOpReq();
            package.body.bossreq.buyattboss = new CSBossBuyAttBossReq();
            package.body.bossreq.buyattboss.type = 0;
            sendReq(package);
        }
        /// <summary>
        /// 购买小boss挑战次数
        /// </summary>
        public void SendWorldBossBuyBBossReq()
        {
            // Type 1 in buyattboss; otherwise the request is identical to
            // SendWorldBossBuyABossReq.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_BUY_ATT_BOSS_TIMES, CS_MSGID.CS_REQ_MSGID_SG);
            package.body = new CSPackageBody();
            package.body.bossreq = new CSBossOpReq();
            package.body.bossreq.buyattboss = new CSBossBuyAttBossReq();
            package.body.bossreq.buyattboss.type = 1;
            sendReq(package);
        }
        /// <summary>
        /// 领取小boss奖励
        /// </summary>
        public void SendWorldBossGetSmallBossRewardReq(int pos)
        {
            // smallreward is assigned twice; the second assignment, which carries pos, is the one
            // sent under the POINT msgid.
            CSPackage package = getBasePackageWithCMD(CS_CMD.CS_REQ_CMD_WORLD_BOSS_GET_SMALL_BOSS_REWARD, CS_MSGID.CS_REQ_MSGID_POINT);
            package.body = new CSPackageBody();
            package.body.bossreq = new CSBossOpReq();
            package.body.bossreq.smallreward = new CSBossGetSmallBossRewardReq();
            package.body.bossreq.smallreward = new CSBossGetSmallBossRewardReq() { pos = pos };
            sendReq(package);
        }
        #endregion
    }
}
