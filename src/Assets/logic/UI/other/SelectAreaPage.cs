/*
 * Fills the server grid with one clickable label per server and sends the choice back to
 * LogInPanelMgr's ChangeAreaPanel. Clicking an entry hides this page and calls UpdatePage with
 * that server, and the return button hides it and calls ReturnPage. Each InitUI call empties the
 * grid before adding entries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 服务器列表: 选中的服务器交给选服面板
/// </summary>
public class SelectAreaPage : MonoBehaviour
{
	public UIGrid gridServer;
	public GameObject btnReturn;

	void Awake()
	{
		UIEventListener.Get(btnReturn).onClick = OnReturnClick;
	}

	public void InitUI(List<ServerInfo> serverList)
	{
		while (gridServer.transform.childCount > 0)
		{
			// DestroyImmediate is needed so childCount drops at once; with the deferred Destroy
			// the child would stay until frame end and this loop would never finish.
			DestroyImmediate(gridServer.transform.GetChild(0).gameObject);
		}
		GameObject prefab = Resources.Load("Prefabs/LogIn/ServerItem") as GameObject;
		foreach (ServerInfo server in serverList)
		{
			// Copied on each pass so every click handler captures its own server; under older C#
			// compilers one foreach variable was shared by all closures.
			ServerInfo item = server;
			GameObject go = NGUITools.AddChild(gridServer.gameObject, prefab);
			go.name = server.id.ToString();
			go.GetComponent<UILabel>().text = string.Format(LanguageMgr.Get(R.Strings.txtServerID), server.id) + " " + server.name;
			UIEventListener.Get(go).onClick = delegate(GameObject button)
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
				gameObject.SetActive(false);
				LogInPanelMgr.mInstance.ChangeAreaPanel.UpdatePage(item);
			};
		}
		// Lays out the new children once all of them have been added.
		gridServer.Reposition();
	}

	void OnReturnClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		gameObject.SetActive(false);
		LogInPanelMgr.mInstance.ChangeAreaPanel.ReturnPage();
	}
}
