/*
 * Manages the panels of the login scene. mInstance is set in Awake. Panels are instantiated from
 * Resources at Prefabs/LogIn/ plus the panel name the first time they are needed, placed under
 * this object, and found again later by their clone name. SetActive shows or hides a panel and
 * returns the requested component from it.
 */
using UnityEngine;

/// <summary>
/// 登录界面管理: 登录场景的各个面板(预制体 Prefabs/LogIn/面板名), 按名字显示或隐藏
/// </summary>
public class LogInPanelMgr : MonoBehaviour
{
	public static LogInPanelMgr mInstance;

	private const string prefabPath = "Prefabs/LogIn/";

	void Awake()
	{
		mInstance = this;
	}

	void Start()
	{
		// The notice button is created hidden and only given its click handler here; game setup
		// starts after that.
		UIEventListener.Get(SetActive<Transform>("btnNotice", false).gameObject).onClick = OnNoticeClick;
		LaunchManager.Instance.InitGameEnv();
	}

	/// <summary>
	/// 选服面板
	/// </summary>
	public ChangeAreaPageControl ChangeAreaPanel
	{
		// Every read of this property also shows the panel.
		get { return SetActive<ChangeAreaPageControl>("ChangeAreaPanel", true); }
	}

	/// <summary>
	/// 显示或隐藏面板, 第一次用到时从预制体创建
	/// </summary>
	public T SetActive<T>(string name, bool on) where T : Component
	{
		// Instantiate names the copy with a "(Clone)" suffix; this lookup depends on that, so a
		// panel that is renamed would be created again.
		Transform panel = transform.Find(name + "(Clone)");
		if (panel == null)
		{
			GameObject go = Instantiate(Resources.Load(prefabPath + name)) as GameObject;
			panel = go.transform;
			panel.parent = transform;
			panel.localPosition = Vector3.zero;
			panel.localScale = Vector3.one;
		}
		panel.gameObject.SetActive(on);
		// GetComponent returns null when the panel does not have a component of type T.
		return panel.GetComponent<T>();
	}

	/// <summary>
	/// 连接或热更新的提示
	/// </summary>
	public void RefreshHotUpdataMsg(string msg)
	{
		// An empty or null message hides the label, but the text is still set.
		SetActive<UILabel>("HotUpdataMsg", !string.IsNullOrEmpty(msg)).text = msg;
	}

	void OnNoticeClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		SetActive<NoticePanel>("NoticePanel", true).InitNotice();
	}
}
