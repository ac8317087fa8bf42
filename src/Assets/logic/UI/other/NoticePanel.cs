/*
 * Shows the pre-login notice. InitNotice joins every entry of the local notice table into one
 * label, with an optional name line above each text. Closing the panel hides it, and while no
 * network manager exists yet it also starts the channel's login setup.
 */
using UnityEngine;
using GameData;

/// <summary>
/// 登录前的公告, 关闭后开始登录
/// </summary>
public class NoticePanel : MonoBehaviour
{
	public UILabel txtContext;
	public GameObject btnClose;

	void Awake()
	{
		UIEventListener.Get(btnClose).onClick = OnCloseClick;
	}

	public void InitNotice()
	{
		string text = string.Empty;
		foreach (PBNoticeProperty notice in GameManager.Instance.LocalPBNotice.NoticeList)
		{
			if (!string.IsNullOrEmpty(notice.Name))
			{
				text += notice.Name + "\n";
			}
			// The table text marks line breaks as the literal characters "/n", and these are
			// turned into real CRLF breaks here.
			text += notice.Txt.Replace("/n", "\r\n") + "\n";
		}
		txtContext.text = text;
	}

	void OnCloseClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		gameObject.SetActive(false);
		//第一次关闭公告: 准备登录环境, 连接登录服务器
		if (GameManager.Instance.NetworkManager == null)
		{
			ChannelManager.Instance.mChannel.InitLoginEnv();
		}
	}
}
