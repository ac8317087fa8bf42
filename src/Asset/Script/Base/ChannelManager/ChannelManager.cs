/*
 * A persistent singleton Unity component that relays account actions (register, login, quick
 * login, bind) from the UI to a channel object, and handles server replies for account and
 * server-selection commands. Awake publishes Instance and makes sure an EscKeyListening component
 * exists. Start creates the profiler tool and builds mChannel from the inspector fields.
 * RegisterUser, Login and BindUser store the credentials in fields before sending. The success
 * callback later reads those fields to call HandlerSuccessLogin, which saves the account, calls
 * LoadNetWork and forwards to the channel. Start must run before any account call or OnDestroy,
 * since both use mChannel.
 */
using System;
using UnityEngine;
using System.Xml.Schema;
using System.Net.Sockets;
using System.IO;
using GameData;
using UnityNetwork;
using Common;
using XTool;



using GameTool;

public class ChannelManager : GameBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awoken instance wins; the message callback reaches
    /// HandlerSuccessLogin through it.
    /// </summary>
    public static ChannelManager Instance { get; private set; }


    /// <summary>
    /// 选择 ChannelType 渠道类型
    /// </summary>
    public ChannelSystem.ChannelCode channelID;
    void Awake()
    {
        Instance = this;
        // Reuses an EscKeyListening already on the object and adds one only when none exists.
        escKeyListening = GetComponent<EscKeyListening>();
        if (escKeyListening == null)
        {
            escKeyListening = gameObject.AddComponent<EscKeyListening>();
        }
        // The object survives scene loads, so Instance and the stored credentials persist across
        // scenes.
        DontDestroyOnLoad(gameObject);

        Debug.Log(string.Format("Local Version :{0}", localVersion));
    }
    [System.NonSerialized]
    public EscKeyListening escKeyListening;
    public ChannelSystem.Channel mChannel;

    public ProfilerTools.ProfilerTool profilerTool;

    /// <summary>
    /// UI第一次登录
    /// </summary>
    public bool isUILogin = false;


    /// <summary>
    /// Android = 1
    /// IPhone =2
    /// </summary>
    public int platform = 0;
    /// <summary>
    /// Start copies only the big and small codes into VersionInfo.
    /// </summary>
    public int versionBigCode, versionSmallCode, versionModifyCode;


    public int localVersion = 1;
    public ChannelSystem.NetType networkIP;
    public ChannelSystem.ChannelType channelType = ChannelSystem.ChannelType.Internal;



    /// <summary>
    /// 初始化渠道管理器
    /// </summary>
    /// 
    void Start()
    {
        // OnDestroy calls LogOutObserve on this tool and OnDestroy on mChannel, so both rely on
        // Start having run.
        profilerTool = new ProfilerTools.DataSenseTool();

        profilerTool.Create();

        Debug.Log(string.Format("Start Local Version :{0}", localVersion));

        // Logs the integer value of channelID, the same value passed as VersionInfo.channelID
        // below.
        Debug.Log((int)channelID);
        //初始化渠道
        mChannel = ChannelSystem.ChannelFactory.InitChannel(channelType, new VersionInfo
        {
            platform = platform,
            channelID = (int)channelID,
            versionBigCode = versionBigCode,
            versionSmallCode = versionSmallCode,
        });
    }



    /// <summary>
    /// Last credentials from RegisterUser, Login or BindUser; the success callback passes them to
    /// HandlerSuccessLogin.
    /// </summary>
    string accout;//账号
    string passwd;//密码

    #region Unity 转发 Native层 消息

    public void RegisterUser(string accout, string password)
    {
        // Stored before forwarding so the later server reply can report these credentials.
        this.accout = accout;
        this.passwd = password;
        mChannel.RegisterUser(accout, password);
    }
    public void Login(string accout, string password)
    {
        this.accout = accout;
        this.passwd = password;
        mChannel.Login(accout, password);
    }

    /// <summary>
    /// QuitlyLogin sends its generated values straight to the channel and does not write them into
    /// accout or passwd.
    /// </summary>
    public void QuitlyLogin()
    {
        string newAccount = String.Empty;
        string newPassword = String.Empty;
        if (
            Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.OSXPlayer
            )
        {
            newAccount = SystemInfo.deviceUniqueIdentifier;
            // The "N" format gives 32 hex digits with no hyphens.
            newPassword = Guid.NewGuid().ToString("N");
        }
        else
        {
            // Each call reseeds from the clock and returns a value from 1000001 to 1099999.
            newAccount = getRandomNumber().ToString();
            newPassword = getRandomNumber().ToString();
        }

        mChannel.QuitlyLogin(newAccount, newPassword);
    }

    /// <summary>
    /// Expects at least two entries: msgs[0] is the account and msgs[1] the password; the callbacks
    /// below pass four extra nulls. Only the account is saved to PlayerPrefs, and any stored
    /// Password key is removed. LoadNetWork runs before the channel is notified.
    /// </summary>
    public void HandlerSuccessLogin(params string[] msgs)
    {
        GameManager.Instance.UserInfo.account = msgs[0];
        GameManager.Instance.UserInfo.password = msgs[1];

        PlayerPrefs.SetString("Account", GameManager.Instance.UserInfo.account);
        PlayerPrefs.DeleteKey("Password"); // the password is not kept on the device

        XDebug.Log("登入成功,账号:" + msgs[0]);

        LoadNetWork();
        mChannel.HandlerSuccessLogin(msgs);
    }


    /// <summary>
    /// The bind name becomes the stored account. The request sends the current account, the new
    /// password, the bind name and the platform.
    /// </summary>
    public void BindUser(string userbind, string password)
    {
        //绑定
        accout = userbind;
        passwd = password;
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendBindUserByIphone(GameManager.Instance.UserInfo.account, password, userbind,
            GameManager.Instance.UserInfo.platform);


    }

    public void LoadLoading()
    {
        LoadNetWork();
    }

    #endregion
    #region ios优化     
    /// <summary>
    /// Filled from beforechoosesvr on register, login and before-choose replies, and cleared when
    /// the server list arrives.
    /// </summary>
    warprotocol.OneSvr _oneSvr;//选服参数
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, warprotocol.SCPackage packet)
    {
        // Dispatches on the command in the packet head; the name argument is ignored here.
        switch (packet.head.cmd)
        {
            case warprotocol.CS_CMD.CS_REQ_CMD_ACCOUNT_REGISTER_REQ:
                {
                    XDebug.Log("苹果注册新号成功");
                    _oneSvr = packet.body.beforechoosesvr.svr;
                    XDebug.Log("选服以前:svrid:" + _oneSvr.svrid);
                    Instance.HandlerSuccessLogin(accout, passwd, null, null, null, null);

                }
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ:
                {
                    XDebug.Log("苹果登入成功");
                    XDebug.Log("进入选服界面");
                    _oneSvr = packet.body.beforechoosesvr.svr;
                    XDebug.Log("选服以前:svrid:" + _oneSvr.svrid);
                    Instance.HandlerSuccessLogin(accout, passwd, null, null, null, null);
                }
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ:
                {
                    XDebug.Log("苹果账号绑定成功");
                    LogInPanelMgr.mInstance.SetActive<BindUserPage>("BindUserPanel", false);
                    Instance.HandlerSuccessLogin(accout, passwd, null, null, null, null);
                }

                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR:
                {
                    UnityEngine.Debug.Log("进入选服界面");
                    _oneSvr = packet.body.beforechoosesvr.svr;
                    UnityEngine.Debug.Log("选服以前:svrid:" + _oneSvr.svrid + " uid:" + _oneSvr.uin + ",isBind:" + packet.body.beforechoosesvr.isbind);
                    XDebug.Log("当前SDK账号:" + packet.body.beforechoosesvr.accountid);
                    // The SDK account id replaces the local account only when it is non-empty; the
                    // select-server request then sends the current UserInfo.
                    if (!string.IsNullOrEmpty(packet.body.beforechoosesvr.accountid))
                    {
                        GameManager.Instance.UserInfo.account = packet.body.beforechoosesvr.accountid;
                    }
                    GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);

                }
                break;
            case warprotocol.CS_CMD.CS_REQ_CMD_SVRLIST:
                {
                    warprotocol.SCSvrList serverResult = packet.body.getSvrList;
                    XDebug.Log(">>>>拉取服务器列表:srvNum:" + serverResult.svrnum + ",lastSrvID:" + serverResult.lastsvr + ",OneSvr:" + serverResult.svr.Count);
                    foreach (var item in serverResult.svr)
                    {
                        XDebug.Log("svrid:" + item.svrid + ",uid:" + item.uin);
                    }
                    // A lastsvr of 0 gets a fallback that relies on serverInfos being non-empty.
                    // With a config, hotserver is capped at the last serverInfos id. For example,
                    // with a last id of 10, hotserver 12 gives 10, hotserver 5 gives 5, and
                    // hotserver 0 falls through to 10. Without a config, the last id is used.
                    if (serverResult.lastsvr == 0)
                    {
                        CfgInfo cfg = LaunchManager.Instance.LocalCfg;
                        if (cfg != null)
                        {
                            serverResult.lastsvr = cfg.hotserver > LaunchManager.Instance.serverInfos[LaunchManager.Instance.serverInfos.Count - 1].id
                                ? LaunchManager.Instance.serverInfos[LaunchManager.Instance.serverInfos.Count - 1].id
                                : cfg.hotserver;
                            if (serverResult.lastsvr == 0)
                            {
                                serverResult.lastsvr = LaunchManager.Instance.serverInfos[LaunchManager.Instance.serverInfos.Count - 1].id;
                            }
                        }
                        else
                        {
                            serverResult.lastsvr = LaunchManager.Instance.serverInfos[LaunchManager.Instance.serverInfos.Count - 1].id;
                        }
                    }
                    _oneSvr = null;
                    XDebug.Log("<<<<拉取服务器列表:srvNum:" + serverResult.svrnum + ",lastSrvID:" + serverResult.lastsvr + ",OneSvr:" + serverResult.svr.Count);
                    // The area panel is initialised only when the login panel manager exists.
                    if (LogInPanelMgr.mInstance != null)
                        LogInPanelMgr.mInstance.ChangeAreaPanel.Init(serverResult);

                    break;
                }
            default:
                Debug.LogError("消息回调失败: 没有对应消息名 " + packet.head.cmd);
                break;
        }
    }

    /// <summary>
    /// Failures are keyed by request name; a failed registration reopens RegisterPanel so the user
    /// can retry.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.REGISTE_REQ:
                Debug.Log("注册新号失败");
                LogInPanelMgr.mInstance.SetActive<Component>("RegisterPanel", true);               
                break;
            case NET_MSG_NAME.BINDREGIST_REQ:
                Debug.Log("绑定新号失败");
                break;
            case NET_MSG_NAME.VERIFY_REQ:
                Debug.LogError("消息回调失败: 登入失败");
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    #endregion         
    void OnDestroy()
    {
        profilerTool.LogOutObserve();

        mChannel.OnDestroy();
    }

    private System.IO.MemoryStream stream;

    int getRandomNumber()
    {
        // The 64-bit binary form of the UTC time is truncated to int for the seed.
        UnityEngine.Random.seed = (int)DateTime.Now.ToUniversalTime().ToBinary();

        // The int overload of Range excludes its maximum, so the result is 1 to 99999 before the
        // offset.
        int random = UnityEngine.Random.Range(1, 100000);
        random += 1000000;
        return random;
    }

    public void setYiJieLoginData(params string[] msgs)
    {
        // The raw messages go to the channel unchanged.
        mChannel.SetYiJieLoginData(msgs);
    }

}
