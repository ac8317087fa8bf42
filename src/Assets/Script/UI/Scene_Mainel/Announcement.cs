/*
 * Shows the game's notices in a popup panel. Awake attaches a screen adapter, makes the close
 * button play a click sound and destroy the panel at once, then fills the label from the game
 * manager's notice list.
 */
using System;
using System.Collections.Generic;
using Common.Audio;
using GameData;
using UnityEngine;

public class Announcement : MonoBehaviour
{
	public UILabel txtContext;

	public GameObject btnClose;

	private void Awake()
	{
		base.gameObject.AddComponent<JalbeRex.Common.ScreenAdapter>();
		UIEventListener.Get(this.btnClose).onClick = delegate(GameObject go)
		{
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		};
		this.InitNotice();
	}

	public void InitNotice()
	{
		string text = string.Empty;
		List<PBNoticeProperty> noticeList = GameManager.Instance.LocalPBNotice.NoticeList;
		for (int i = 0; i < noticeList.Count; i++)
		{
			if (!string.IsNullOrEmpty(noticeList[i].Name))
			{
				// For example, a notice named "News" with text "a/nb" appends "News\na\r\nb\n".
				text = string.Format("{0}\n{1}\n", noticeList[i].Name, noticeList[i].Txt.Replace("/n", "\r\n"));
			}
			else
			{
				text = string.Format("{0}\n", noticeList[i].Txt.Replace("/n", "\r\n"));
			}
			// Appending keeps any earlier label text, so the notices are added after it in list
			// order.
			this.txtContext.text += text;
		}
	}

	private void OnDestroy()
	{
		this.txtContext = null;
		this.btnClose = null;
	}
}
