/*
 * Sets up the game at launch and persists across scene loads. At start it creates a language
 * manager, warns if there is no network, and then loads the Login scene. Later callers use
 * InitGameEnv either to hand control to a LevelVersion component for hot updates or to read four
 * protobuf data files into GameManager before showing the notice panel. LoadCfgFile gets the
 * channel cfg XML, from Resources in debug or by download, picks the entry matching the channel
 * ID, sets the login IP and port, fetches the server list and then starts the network model. The
 * fields stream, protoBytes, cfgs and serverInfos carry results between coroutines, so each reader
 * must first wait on the coroutine that fills them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using ProtoBuf;
using GameData;
using GameTool;
using JalbeRex;
using HotUpdata;
using XTool;
using System.Collections.Generic;
using System.Reflection;


/// <summary>
/// 环境设置类
/// </summary>
public class LaunchManager: MonoBehaviour
{
	#region Instance

	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened LaunchManager.
	/// </summary>
	public static LaunchManager Instance { get; set;}

	#endregion

	#region DataCfg
	/// <summary>
	/// 运营商cfg列表
	/// </summary>
	[HideInInspector]
	public List<CfgInfo> cfgs;
	/// <summary>
	/// 游戏分区列表
	/// </summary>
	[HideInInspector]
	public List<ServerInfo> serverInfos;

	/// <summary>
	/// Chosen in SwitchChannelIP by channel ID; stays null until then, or if no cfg entry matches.
	/// </summary>
	private CfgInfo cfginfo;

	/// <summary>
	/// 当前渠道cfg表
	/// </summary>
	/// <value>The local cfg.</value>
	public CfgInfo LocalCfg{
		get{return cfginfo;}
	}

	#endregion


	#region LifeCs

	void Awake()
	{
		Instance=this;
		// Keeps this object and its running coroutines alive when LoadLogin switches to the Login
		// scene.
		DontDestroyOnLoad(this.gameObject);
	}
	
	void Start()
	{
		// Must run before the network check, because the warning text is looked up through
		// LanguageMgr.Get.
		LoadLanguage();//加载语言包

		//检查网络
		if(Application.internetReachability==NetworkReachability.NotReachable)
		{
			// Pressing OK on the warning quits the application.
			Action action=delegate() {
				Application.Quit();
			};
			GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),
			                             LanguageMgr.Get(R.Strings.btnOK),
			                             LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt),
			                             action);
		}

		// The Login scene load starts whether or not the warning was shown.
		StartCoroutine(LoadLogin());
	}

	#endregion

	#region Function

	/// <summary>
	/// 加载登录界面
	/// </summary>
	/// <returns>The login.</returns>
	public IEnumerator LoadLogin()
	{
		yield return new WaitForSeconds(0.1f);
		
		Application.LoadLevel("Login");
		
	}
	/// <summary>
	/// 加载语言包 LanguageMgr
	/// </summary>
	void LoadLanguage(){

		// If a LanguageMgr already exists it returns early, so calling this again creates no
		// duplicate.
		LanguageMgr languagemgr = GameObject.FindObjectOfType<LanguageMgr>();
		if (languagemgr != null) {
			return;
		}

		var lang = new GameObject("LanguageMgr");
		lang.AddComponent<LanguageMgr>();
		lang.GetComponent<LanguageMgr>().LoadLanguage();
	}
	#endregion


	#region  LoadGameEnv
	public void InitGameEnv()
	{
		// With hot updates on, LevelVersion takes over; otherwise local data is read and the login
		// view is shown directly.
		if(HotUpdataTool.isAddHotUpdata)
		{
			checkVersionInfo();
		}
		else
		{
			StartCoroutine(StartLoginView());
		}
	}

	private void checkVersionInfo()
	{
		var hotFix = this.gameObject.GetComponent<LevelVersion>();
		if (hotFix != null) {
			// Removes any existing LevelVersion first, so that a freshly added one starts its
			// Unity lifecycle again.
			Destroy(hotFix);
		}
		this.gameObject.AddComponent<LevelVersion>();
	}
	
	public IEnumerator StartLoginView()
	{
		LogInPanelMgr.mInstance.SetActive<UISlider>("HotUpdataSlider",false);
		//加载本地文件
		yield return StartCoroutine(initGameData());

		LogInPanelMgr.mInstance.SetActive<NoticePanel>("NoticePanel",true).InitNotice();
	}
	
	MemoryStream stream;
	
	private IEnumerator initGameData()
	{
		// Each GetStreamWithPath call replaces the shared stream field, so every file must be
		// deserialized before the next load starts.
		yield return StartCoroutine(GetStreamWithPath("PBNotice"));
		GameManager.Instance.LocalPBNotice=Serializer.Deserialize<PBNotice>(stream);
		yield return StartCoroutine(GetStreamWithPath("PBErrorCode"));
		GameManager.Instance.VarPBErrorCode=Serializer.Deserialize<PBErrorCode>(stream);
		
		
		//读取channel
		yield return StartCoroutine(GetStreamWithPath("PBchannel"));
		GameManager.Instance.LocalPBChannel=Serializer.Deserialize<PBchannel>(stream);
		
		//读取Language
		yield return StartCoroutine(GetStreamWithPath("PBLanguage"));
		GameManager.Instance.VarPBLanguage=Serializer.Deserialize<PBLanguage>(stream);
		Serializer.FlushPool();
		stream.Close();
	}
	
	private byte[] protoBytes;
	
	private IEnumerator GetStreamWithPath(string fileName)
	{
		// For fileName "PBNotice" the relative path is "/PBData/PBNotice.pbd". The hot-update copy
		// is used if it exists, otherwise the JalbeRex base path is used.
		string tempPath = string.Empty;
		string files = "/PBData/" + fileName + ".pbd";
		if (!this.CheckFileExist (files)) {
			XDebug.Log ("热更新文件不存在:" + fileName, isPrint: true);
			tempPath = JalbeRex.Common.Tool.getRealPath () + files;
				
		} else {
			tempPath = getRealPath () + files;
		}
		XDebug.Log(tempPath,isPrint:true);
		if(Application.platform!=RuntimePlatform.Android){
			FileStream file=File.OpenRead(tempPath);
			protoBytes = new byte[file.Length];
			file.Read(protoBytes,0,(int)file.Length);
			XDebug.Log("File Read OK:"+fileName,isPrint:true);
			file.Close();
		}
		else
		{
			WWW data=new WWW(tempPath);
			yield return data;
			if(data.error!=null)
			{
				// On a read error protoBytes is cleared and the coroutine ends without creating a
				// new stream.
				protoBytes=null;
				Debug.LogError("File Read Fail:"+fileName);
				yield break;
			}
			if(data.isDone)
			{
				protoBytes=data.bytes;
				XDebug.Log("File Read OK:"+fileName,isPrint:true);
			}
		}
		// Wraps the loaded bytes in a new MemoryStream in the shared field for the caller to
		// deserialize.
		this.stream = new MemoryStream(protoBytes, 0, protoBytes.Length);
	}
	public string getRealPath()
	{
		if (HotUpdataTool.isAddHotUpdata)
			return GetPersistentPath ();

		return JalbeRex.Common.Tool.getRealPath ();
	}
	private bool CheckFileExist(string fileName)
	{
		// Only with hot updates is the persistent folder checked; otherwise the file is reported
		// as present.
		if (HotUpdataTool.isAddHotUpdata) {
			string chooseAdd = "LoL";
			string persistentPath = string.Empty;
			string tempPath = chooseAdd.ToLower();
			string path = "c:/" + tempPath;

			if (Application.platform == RuntimePlatform.OSXEditor || 
				Application.platform == RuntimePlatform.IPhonePlayer) {
				persistentPath = "iphone";
			}else{
				persistentPath = "android";
			}

			path=Application.persistentDataPath + "/" + tempPath +"/"+ persistentPath+fileName;
			if (!File.Exists(path)) {
				return false;
			}
		}

		return true;
	}
	private string GetPersistentPath()
	{
		string chooseAdd = "LoL";
		string persistentPath = string.Empty;
		string tempPath = chooseAdd.ToLower();
		string path = "c:/" + tempPath;
		
		if (Application.platform == RuntimePlatform.OSXEditor || 
			Application.platform == RuntimePlatform.IPhonePlayer) {
			persistentPath = "iphone";
		}else{
			persistentPath = "android";
		}
		
		path=Application.persistentDataPath + "/" + tempPath +"/"+ persistentPath;
		if (Application.platform == RuntimePlatform.Android) 
		{
			path="file:///"+Application.persistentDataPath + "/" + tempPath +"/"+ persistentPath;
		}
		return path;

	}

	#endregion

    #region 加载Cfg.xml文件 & 修改IP
    /// <summary>
    /// 加载cfg.xml文件
    /// </summary>
    public void LoadCfgFile()
    {
		// The channel ID is set before the cfg loads, because SwitchChannelIP matches cfg entries
		// against it.
		ChannelManager.Instance.channelID = (ChannelSystem.ChannelCode)ChannelManager.Instance.mChannel.ChannelID;
		ChannelManager.Instance.profilerTool.Init (ChannelManager.Instance.channelID.ToString ());

        StartCoroutine(LoadCfgList());
    }

	/// <summary>
	/// Unix timestamp added as a "?p=" query to make download URLs unique.
	/// </summary>
	long timespawn = 0;

	/// <summary>
	/// 加载cfg
	/// </summary>
	/// <returns>The cfg list.</returns>
    public IEnumerator LoadCfgList()
    {
		string cfgPath=string.Empty;
		string context = string.Empty;
		if (ChannelManager.Instance.networkIP == ChannelSystem.NetType.Debug) {

			TextAsset cfgPfg = Resources.Load<TextAsset>("Config/cfg_debug");
			// TrimStart with an empty char array strips leading whitespace before the XML is
			// parsed.
			context = cfgPfg.text.TrimStart(new char[0]);
			cfgs = LoadXMLText<CfgInfo>(context);

			StartCoroutine(SwitchChannelIP());
			
			yield break;
		}
		timespawn = Tool.DateTimeToUnixTimestamp(System.DateTime.Now);
		// Only the iPhone cfg URL gets the timestamp query. For any other resIP value cfgPath
		// stays empty.
		switch (HotUpdataManager.Instance.resIP) {
		case ResourceCode.zhTW:
			cfgPath = HotUpdataManager.Instance.resourcesIP + "/config/cfg_android.xml";
			break;
		case ResourceCode.zhTWIphone:
			cfgPath = HotUpdataManager.Instance.resourcesIP + "/config/cfg_iphone.xml"+ string.Format("?p={0}",timespawn);
			break;
		default:
			break;
		}

		XDebug.Log ("Load Cfg:"+cfgPath,isPrint:true);
        // Waits for the download so that cfgs is set before SwitchChannelIP reads it.
        yield return StartCoroutine(GetCfgText(cfgPath));
		
        StartCoroutine(SwitchChannelIP());
    }

    /// <summary>
    /// 下载cfg文件
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private IEnumerator GetCfgText(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // On error cfgs keeps its earlier value, which is null on a first run; SwitchChannelIP
        // then shows the data error.
        if (www.error != null)
        {
            Debug.Log(www.error);
            yield break;
        }
        if (www.isDone)
        {
            var msg = www.text;
            msg = msg.TrimStart(new char[0]);
            cfgs = LoadXMLText<CfgInfo>(msg);
        }
    }

    /// <summary>
    /// 切换当前渠道IP
    /// </summary>
    /// <returns></returns>
    private IEnumerator SwitchChannelIP()
    {
		bool resuelt = false;
		if (cfgs == null) 
		{
			Debug.LogError("Error: Network isnot ack!!!");
			Action action = delegate() {
				Application.Quit();
			};
			GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),
			                             LanguageMgr.Get(R.Strings.btnOK),
			                             LanguageMgr.Get(R.Strings.warnText_DataProfileError),
			                             action);
            yield break;
		}
		// Picks the cfg whose id equals the integer value of the current channel code.
		cfginfo = cfgs.Find (a => a.id == (int)ChannelManager.Instance.channelID);
        if (cfginfo != null)
        {
            #region 根据版本号来修改Debug模式
			
			// Example: version codes 1, 2 and 3 give "1.2.3". Debug mode is on only if the trimmed
			// debugVer equals this string exactly.
			string curVer=string.Format("{0}.{1}.{2}",ChannelManager.Instance.versionBigCode,
			                             ChannelManager.Instance.versionSmallCode,
			                             ChannelManager.Instance.versionModifyCode);

			cfginfo.debugVer= string.IsNullOrEmpty(cfginfo.debugVer)?string.Empty:cfginfo.debugVer.Trim();

			cfginfo.isdebug = curVer==cfginfo.debugVer?true:false;

			Debug.Log(string.Format("==== DebugVersion:{0} , curVer:{1} ====",cfginfo.debugVer,curVer));
			#region 切换List<ServerInfo>地址
			// The port always comes from the cfg; the IP is debugip in debug mode and ip
			// otherwise.
			Config.Port_Login = cfginfo.port;
				if (cfginfo.isdebug) {
				Config.IP_Extranet_Login = cfginfo.debugip;
				yield return StartCoroutine (LoadDebugServerList ());
			} else {
				Config.IP_Extranet_Login = cfginfo.ip;
				yield return StartCoroutine (LoadServerList ());
			}

			// Success means a server list exists. A download error sets serverInfos to null, while
			// a parse failure still yields a list.
			resuelt = serverInfos != null;

			#endregion

            #endregion

        }
        else
        {
			Debug.LogError("Error : Channel IP Dont Set in Cfg.xml !!!");
        }
		
		if (!resuelt) {
			Action action = delegate() {
				Application.Quit();
			};
			GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle),
			                             LanguageMgr.Get(R.Strings.btnOK),
			                             LanguageMgr.Get(R.Strings.warnText_DataProfileError),
			                             action);
			yield break;
		}
			// Network setup begins only after a cfg entry and a server list are both in place.
			GameManager.Instance.InitNetworkModel ();
	}


	/// <summary>
	/// 加载gameServer.xml
	/// </summary>
	public IEnumerator LoadServerList()
	{
		string filePath = string.Empty;
		string context = string.Empty;
		if (ChannelManager.Instance.networkIP == ChannelSystem.NetType.Debug) 
		{
			TextAsset areaText = Resources.Load<TextAsset>("Config/localserver");
			context = areaText.text.TrimStart(new char[0]);
			serverInfos = LoadXMLText<ServerInfo>(context);
			yield break;
		}

		// Priority for the server list URL: the cfg's serverfile with a timestamp, else the
		// default iPhone or Android list by channel. IsMultiServerDebug overrides all of these
		// with the test list.
		if (LocalCfg != null) 
		{
			timespawn = Tool.DateTimeToUnixTimestamp(System.DateTime.Now);
			filePath =  string.Format("{0}/config/{1}?p={2}",HotUpdataManager.Instance.resourcesIP ,LocalCfg.serverfile,timespawn);
		}else if(ChannelManager.Instance.channelID==ChannelSystem.ChannelCode.iphone)
		{
			filePath = HotUpdataManager.Instance.resourcesIP +"/config/server/iphoneserver.xml";
		}else{
			filePath = HotUpdataManager.Instance.resourcesIP +"/config/server/androidserver.xml";
		}

		if (Config.IsMultiServerDebug) 
		{
			filePath = HotUpdataManager.Instance.resourcesIP +"/config/server/testserver.xml?p="+timespawn;
		}

		Debug.Log("Load channel ID:"+ LocalCfg.id + ",filepath:" + filePath);
		yield return StartCoroutine(GetServerText(filePath));

	}

	public IEnumerator LoadDebugServerList()
	{
		// The debug server list URL has no timestamp query.
		string filePath = HotUpdataManager.Instance.resourcesIP +"/config/server/testserver.xml";
		yield return StartCoroutine(GetServerText(filePath));
	}

	/// <summary>
	/// 下载gameServer.xml文件
	/// </summary>
	private IEnumerator GetServerText(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			Debug.Log(www.error);
			// Clearing the list makes SwitchChannelIP treat the load as failed.
			serverInfos = null;
			yield break;
		}
		if (www.isDone)
		{
			var msg = www.text;
			msg = msg.TrimStart(new char[0]);
			serverInfos = LoadXMLText<ServerInfo>(msg);
		}
	}
	#endregion
	
    #region 通用解析XML
    /// <summary>
    /// 解析XML
    /// </summary>
    /// <typeparam name="T">使用的对象</typeparam>
    /// <param name="path">文件路径</param>
    /// <returns></returns>
    private List<T> LoadXML<T>(string path)
    {
        string resText = JalbeRex.Common.Tool.LoadFile(path);
        return LoadXMLText<T>(resText);
    }

    /// <summary>
    /// 解析XML文本
    /// </summary>
    /// <typeparam name="T">使用的对象</typeparam>
    /// <param name="text">文本内容</param>
    /// <returns></returns>
    private List<T> LoadXMLText<T>(string text)
    {
        List<T> list = new List<T>();
        try
        {
            // Null or empty text gives an empty list. Any exception during parsing is logged with
            // the text, and the items built so far are returned.
            if (string.IsNullOrEmpty(text)) return list;
            Type type = typeof(T);
            Dictionary<int, Dictionary<string, string>> intMap = LoadIntMap(text);
            // The mask sets every flag except Static, so both public and non-public instance
            // properties are included.
            PropertyInfo[] pInfos = type.GetProperties(~BindingFlags.Static);
            foreach (KeyValuePair<int, Dictionary<string, string>> item in intMap)
            {
                // T needs a parameterless constructor. Otherwise the invoke throws and the
                // exception is caught below.
                object t = type.GetConstructor(Type.EmptyTypes).Invoke(null);
                foreach (PropertyInfo p in pInfos)
                {
                    // "id" takes the record's key, the first child's value, rather than a child
                    // tag named id.
                    if (p.Name == "id")
                    {
                        p.SetValue(t, item.Key, null);
                        continue;
                    }
                    // A property without a matching tag keeps its default value.
                    if (!item.Value.ContainsKey(p.Name)) continue;
                    object val = GetValue(item.Value[p.Name], p.PropertyType);
                    p.SetValue(t, val, null);
                }
                list.Add((T)t);
            }
        }
        catch (Exception e)
        {
            XDebug.Log(e.Message,isPrint:true);
            XDebug.Log("error text: \n" + text,isPrint:true);
        }

        return list;
    }

    /// <summary>
    /// 加载int型的表格
    /// </summary>
    /// <param name="text">xml</param>
    /// <returns></returns>
    private Dictionary<int, Dictionary<string, string>> LoadIntMap(string text)
    {
        Dictionary<int, Dictionary<string, string>> map = new Dictionary<int, Dictionary<string, string>>();

        Mono.Xml.SecurityParser parser = new Mono.Xml.SecurityParser();
        parser.LoadXml(text.TrimStart(new char[0]));
        System.Security.SecurityElement sse = parser.ToXml();

        foreach (System.Security.SecurityElement s in sse.Children)
        {
            // Example: <item><id>3</id><ip>x</ip></item> gives key 3 → {ip: x}. The first child is
            // parsed as an int whatever its tag. Records with no children are skipped, a repeated
            // key keeps the first record, and a repeated tag keeps its first value.
            if (s.Children == null || s.Children.Count == 0) continue;
            int key = int.Parse((s.Children[0] as System.Security.SecurityElement).Text);
            if (map.ContainsKey(key)) continue;
            Dictionary<string, string> q = new Dictionary<string, string>();
            map.Add(key, q);
            for (int i = 1; i < s.Children.Count; i++)
            {
                System.Security.SecurityElement c = s.Children[i] as System.Security.SecurityElement;
                if (!q.ContainsKey(c.Tag)) q.Add(c.Tag, c.Text);
            }

        }
        return map;
    }
    #endregion

    #region 值转换
    /// <summary>
    /// 解析不同类型的值
    /// </summary>
    /// <param name="value">文本值</param>
    /// <param name="type">类型</param>
    /// <returns></returns>
    private object GetValue(string value, Type type)
    {
        if (type == null) return null;
        if (type == typeof(string)) return value;
        // Parsing through double accepts "3.0" → 3. Convert.ToInt32 rounds halves to even, so
        // "2.5" → 2.
        if (type == typeof(int)) return Convert.ToInt32(Convert.ToDouble(value));
        if (type == typeof(float)) return float.Parse(value);
        if (type == typeof(double)) return double.Parse(value);
        if (type == typeof(bool))
        {
            // Accepts "0" and "1"; any other value goes to bool.Parse, which takes "true" or
            // "false" in any letter case.
            if (value == "0") return false;
            if (value == "1") return true;
            return bool.Parse(value);
        }
        // An enum is parsed as its underlying integer type. Types not listed here return null.
        if (type.BaseType == typeof(Enum)) return GetValue(value, Enum.GetUnderlyingType(type));
        return null;
    }
    #endregion
    }
