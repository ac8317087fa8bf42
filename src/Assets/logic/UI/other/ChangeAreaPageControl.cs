/*
 * Drives the login panel that picks a game server and carries the player from server choice into
 * the loading scene. Init takes the server-list reply, chooses a default server, stores its uid,
 * IP and port on GameManager, sends a near-login request and fills the labels. Button clicks and
 * UpdatePage change the chosen server. The network callbacks then register a new account or enter
 * the game. Init must run before the CHOSE_SVR reply arrives, because that reply reads svrList and
 * _serverItem.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using warprotocol;
using XTool;

public class ChangeAreaPageControl : GameBehaviour
{	
	/// <summary>
	/// InitUI casts a server's integer flag to these values, so flags 0 to 4 are expected; any
	/// other flag gives empty state text.
	/// </summary>
	public enum SvrState { STATE0, STATE1, STATE2, STATE3, STATE4 };

	[SerializeField] private UILabel txtServerID;
	[SerializeField] private UILabel txtServerName;
	[SerializeField] private UILabel sprServerState;
	[SerializeField] private GameObject btnStartGame;
	[SerializeField] private GameObject btnSelectArea;

	/// <summary>
	/// Holds the currently chosen server. Init and UpdatePage set it, and the start button and the
	/// CHOSE_SVR reply read it.
	/// </summary>
	private ServerInfo _serverItem;
	/// <summary>
	/// Init fills this list, and the select-area button hands it to SelectAreaPage.
	/// </summary>
	private List<ServerInfo> allServerList = new List<ServerInfo>();
	/// <summary>
	/// Kept so the CHOSE_SVR reply can look up the uid the player holds on the chosen server.
	/// </summary>
	private SCSvrList svrList;

	private void Awake()
	{
		this.gameObject.AddComponent<JalbeRex.Common.ScreenAdapter>();
		// Both button fields must be assigned in the inspector before Awake, since their click
		// handlers are attached here.
		AddAllButton();
	}
	void OnDestroy()
	{
		// Stops a pending Invoke of invoke_dosomething so it cannot run after the panel is gone.
		this.CancelInvoke("invoke_dosomething");
		btnSelectArea = null;
		btnStartGame = null;
		txtServerID = null;
		txtServerName = null;
		sprServerState = null;
		allServerList.Clear();
		allServerList = null;
		Resources.UnloadUnusedAssets();
	}
	public void Init(SCSvrList svrList)
	{
		this.svrList = svrList;
		foreach (var item in svrList.svr)
		{
			XDebug.Log("svrid:"+item.svrid + ",uid:" + item.uin + ",svrNum:"+svrList.svrnum);
		}
		// The default is the entry matching lastsvr, or else the first entry. For example, with
		// ids [3,5], lastsvr 5 picks 5 and lastsvr 9 picks 3. With an empty list it uses lastsvr
		// with uin 0.
		OneSvr dsvr = new OneSvr();
		if (svrList.svr.Count > 0)
		{
			dsvr = svrList.svr.Find(a => a.svrid == svrList.lastsvr);
			if (dsvr == null)
			{
				dsvr = new OneSvr();
				dsvr.svrid = svrList.svr[0].svrid;
				dsvr.uin = svrList.svr[0].uin;
			}
		}
		else
		{
			dsvr.svrid = svrList.lastsvr;
			dsvr.uin = 0;
		}
		// If the default id is not among the configured servers, the first configured server is
		// used, with the uid from the matching svr entry, or else id 1 and uid 0. This fallback
		// needs serverInfos to be non-empty.
		_serverItem = LaunchManager.Instance.serverInfos.Find(a => a.id == dsvr.svrid);
		if (_serverItem == null)
		{
			_serverItem = LaunchManager.Instance.serverInfos[0];
			if (svrList.svr != null)
			{
				OneSvr selfSvr = svrList.svr.Find(a => a.svrid == _serverItem.id);
				if (selfSvr != null)
				{
					dsvr.svrid = selfSvr.svrid;
					dsvr.uin = selfSvr.uin;
				}
				else
				{
					dsvr.svrid = 1;
					dsvr.uin = 0;
				}
			}
		}
		// A uid of 0 marks no account on this server, and the ONLINE_NUM reply then registers one.
		GameManager.Instance.UserInfo.uid = dsvr.uin;
		GameManager.Instance.IP = _serverItem.ip;
		GameManager.Instance.Port = _serverItem.port;
		XDebug.Log("默认选择的服务器ID:" + _serverItem.id + "," + _serverItem.name);
		Debug.Log("获取上一次登入过服务器ID:" + dsvr.svrid + ",uid: " + GameManager.Instance.UserInfo.uid);
		GameManager.Instance.NetworkManager.SendNearLoginServer(_serverItem.id,GameManager.Instance.UserInfo);
		InitUI(_serverItem);
		// Takes the smaller of the configured count and svrnum. For example, 10 configured and
		// svrnum 6 lists the first 6 servers.
		int svrNum = LaunchManager.Instance.serverInfos.Count > svrList.svrnum ? svrList.svrnum : LaunchManager.Instance.serverInfos.Count;
		for (int i = 0; i < svrNum; i++)
		{
			allServerList.Add(LaunchManager.Instance.serverInfos[i]);
		}
	}
	ChangeAreaPageControl InitUI(ServerInfo serverItem)
	{
		LogInPanelMgr.mInstance.SetActive<ChangeAreaPageControl>("ChangeAreaPanel",true);

		btnSelectArea.SetActive(true);
		// A flag of 0, shown as the stopped state, hides the start button.
		if (serverItem.flag == 0)
		{
			btnStartGame.SetActive(false);
		}
		else
		{
			btnStartGame.SetActive(true);
		}
		txtServerID.text = string.Format(LanguageMgr.Get(R.Strings.txtServerID),serverItem.id.ToString());
		txtServerName.text = string.Format("{0}", serverItem.name.ToString());
		this.sprServerState.text = GetSvrStateWithEnum((SvrState) serverItem.flag);
		return this;
	}
	/// <summary>
	/// 如果是当前服务器客户端访问不发送消息，否则进行相应处理
	/// </summary>
	/// <param name="item"></param>
	public void UpdatePage(ServerInfo item)
	{
		if (item != null)
		{
			InitUI(item);
			if (_serverItem.id != item.id)
			{
				// The server is replaced before the request is sent, so the later CHOSE_SVR reply
				// reads the new one.
				_serverItem = item;
				LoadNetWork(); 
				GameManager.Instance.NetworkManager.SendNearLoginServer(item.id, GameManager.Instance.UserInfo);
			}	
		}
	}
	public ChangeAreaPageControl ReturnPage()
	{
		btnSelectArea.SetActive(true);
		return this;
	}	

	string GetSvrStateWithEnum(SvrState state)
	{
		// Text carries [RRGGBB]...[-] colour tags for the label. STATE3 gives the same text as
		// STATE1.
		string result = string.Empty;
		switch (state)
		{
			case SvrState.STATE0:
					result = string.Format ("[DEDCDC]{0}[-]", LanguageMgr.Get (R.Strings.txtServerStop));
				break;
			case SvrState.STATE1:
					result = string.Format ("[3FF312]{0}[-]", LanguageMgr.Get (R.Strings.txtServerNew));
				break;
			case SvrState.STATE2:
					result = string.Format ("[FF4E00]{0}[-]", LanguageMgr.Get (R.Strings.txtServerHot));
				break;
			case SvrState.STATE3:
					result = string.Format ("[3FF312]{0}[-]", LanguageMgr.Get(R.Strings.txtServerNew));
				break;
			case SvrState.STATE4:
					result = string.Format ("[42EFFF]{0}[-]", LanguageMgr.Get (R.Strings.txtServerMerge));
				break;
		}
		return result;
	} 
	string GetSvrNameWithEnum(SvrState state,string name)
	{
		return name;
	}

	void ClickButtonEffect(GameObject Button)
	{
		string buttonName = Button.name;
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		// Dispatch goes by GameObject name, so renaming a button in the scene stops its case from
		// matching.
		switch (buttonName)
		{
			case "StartButton":
			    if (_serverItem != null)
				{
					Debug.Log("当前选择的服务器ID: " + _serverItem.id + " ,uid:" + GameManager.Instance.UserInfo.uid);
					GameManager.Instance.IP = _serverItem.ip;
					GameManager.Instance.Port = _serverItem.port;
					GameManager.Instance.UserInfo.serverID = _serverItem.id;					
					GameManager.Instance.NetworkHandle.ResetLoginNetWork(_serverItem.ip, _serverItem.port);
					// The collider is off for 2 seconds to block repeated taps while the login
					// network resets. The callback checks for null because the panel may be
					// destroyed by then.
					btnStartGame.GetComponent<BoxCollider>().enabled = false;
					LeanTween.delayedCall(2.0f, () =>
					{
						if (btnStartGame != null)
						{
							btnStartGame.GetComponent<BoxCollider>().enabled = true;
						}
					});
				}
				else
				{
					Debug.Log("_serveritem is  null");
					GameManager.Instance.reloadGame();
				}
				
				
				break;
			case "SelectArea":
				// The select button stays hidden while SelectAreaPage is open, and ReturnPage
				// shows it again.
				Button.SetActive(false);
				LogInPanelMgr.mInstance.SetActive<SelectAreaPage>("SelectAreaPanel",true).InitUI(allServerList);
				break;
			case "BGPanel":
				GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
				break;

			default:
				break;
		}
	}
	protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
	{
		switch(packet.head.cmd) {
		case CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ:
			// With no account on the chosen server, the player registers with the stored
			// credentials and serverID. Otherwise the game goes straight to loading.
			if(GameManager.Instance.UserInfo.uid==0)
			{
				Debug.Log("Register Platfomr:"+GameManager.Instance.UserInfo.platform);
				LoadNetWork();
				GameManager.Instance.NetworkManager.SendRegisteReq(GameManager.Instance.UserInfo.account, GameManager.Instance.UserInfo.password, GameManager.Instance.UserInfo.platform
					,GameManager.Instance.UserInfo.serverID);
			}
			else
			{
				EnterMainScreen();
			}	
			break;
		case CS_CMD.CS_REQ_CMD_REGISTE:
				// The new account's uid comes from the reply head before loading starts.
				GameManager.Instance.UserInfo.uid = packet.head.uid;
				Debug.Log("新号注册head uid: "+GameManager.Instance.UserInfo.uid);
				ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.NewRegisterAccout, null);
				EnterMainScreen();
			break;
		//客户端与服务也同步ID
		case CS_CMD.CS_REQ_CMD_CHOSE_SVR:
				XDebug.Log("前一次的UID: " + GameManager.Instance.UserInfo.uid);
				// Syncs the uid to the chosen server's entry, or 0 if there is none, then copies
				// its connection details for the later login.
				OneSvr dsvr = svrList.svr.Find(a => a.svrid == _serverItem.id);
				if (dsvr != null)
				{
					GameManager.Instance.UserInfo.uid = dsvr.uin;
				}
				else
				{
					GameManager.Instance.UserInfo.uid = 0;
				}
				XDebug.Log("当前选择的服务器ID: " + _serverItem.id + " ,uid:" + GameManager.Instance.UserInfo.uid);
				GameManager.Instance.IP = _serverItem.ip;
				GameManager.Instance.Port = _serverItem.port;
				GameManager.Instance.ServerName = _serverItem.name;
				GameManager.Instance.UserInfo.serverID = _serverItem.id;
			break;
		}
	}
	protected override void onMessageFailCallback(NET_MSG_NAME name)
	{		
		// A failed register reconnects, a failed verify is ignored, and any other failure is
		// logged.
		switch (name)
		{
			case NET_MSG_NAME.VERIFY_REQ:
				break;
			case NET_MSG_NAME.REGISTE_REQ:
				GameManager.Instance.NetworkManager.Reconnect();
				break;

			default:
				Debug.LogError("消息回调失败: 没有对应消息名");
				break;
		}
	}

	void EnterMainScreen()
	{
		Debug.Log("enter loading UI...");
		// Flags the loading scene to run its first-login load, then loads the "Loading" scene
		// asynchronously and reports the login uid and platform.
		SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FirstLoadLogin;
		Application.LoadLevelAsync("Loading");
		ChannelManager.Instance.profilerTool.LoginObserve(GameManager.Instance.UserInfo.uid.ToString(),GameManager.Instance.UserInfo.platform.ToString());

	}
	//----------------------------service----
	public void invoke_dosomething()
	{
		Debug.Log("invoke something");
		// Any exception while reconnecting or asking for server state shows a warning whose OK
		// button reloads the game. The method is called by name through Invoke.
		try
		{
			XDebug.Log(GameManager.Instance.UserInfo.platform);
			LoadNetWork(true, false);
			GameManager.Instance.NetworkManager.SendServerStateReq(GameManager.Instance.UserInfo.platform);
		}catch(Exception)
		{
			Action  confirmCB = () => {
				GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.menu_click1);
				GameManager.Instance.reloadGame ();
			};
			GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK), LanguageMgr.Get(R.Strings.warnText_DataProfileError), confirmCB);
		}
	}

	void AddAllButton()
	{
		UIEventListener.Get(btnStartGame).onClick = ClickButtonEffect;
		UIEventListener.Get(btnSelectArea).onClick = ClickButtonEffect;
	}

}
