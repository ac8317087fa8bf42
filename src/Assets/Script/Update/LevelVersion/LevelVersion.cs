/*
 * Compares the resource server's version list with the local copy and downloads each file that is
 * new or whose version string differs, unzipping .zip files, then starts the login view. The local
 * list is overwritten only after every download succeeds, so an interrupted run fetches the
 * remaining changed files again next time. Any network error logs, shows a warning with
 * Application.Quit as its callback, and stops the coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using HotUpdata;

/// <summary>
/// 热更新: 比较资源服务器上的版本列表与本地的, 下载有变化的文件(zip解压), 完成后进入登录
/// 版本列表 version.txt 每行: 文件名,大小,md5,版本
/// </summary>
public class LevelVersion : MonoBehaviour
{
	private const string versionFile = "version.txt";

	IEnumerator Start()
	{
		// The OSX editor and iPhone use the "iphone" folder; every other platform, the Windows
		// editor included, uses "android".
		string platform = (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer) ? "iphone" : "android";
		string localPath = GameTool.Tool.PersistentDataPath + "lol/" + platform + "/";
		string url = HotUpdataManager.Instance.resourcesIP + "/" + platform + "/";
		UISlider slider = LogInPanelMgr.mInstance.SetActive<UISlider>("HotUpdataSlider", true);
		slider.value = 0f;

		WWW www = new WWW(url + versionFile);
		yield return www;
		if (www.error != null)
		{
			Debug.LogError("LevelVersion: " + www.error);
			GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK),
				LanguageMgr.Get(R.Strings.warnText_DataProfileError), Application.Quit);
			yield break;
		}
		string remoteText = www.text;
		Directory.CreateDirectory(localPath);
		Dictionary<string, string> localVersions = new Dictionary<string, string>();
		if (File.Exists(localPath + versionFile))
		{
			foreach (LevelVersionData data in Parse(File.ReadAllText(localPath + versionFile)))
			{
				localVersions[data.name] = data.version;
			}
		}
		// Files listed only locally are ignored; for example, local version 3 against remote
		// version 4 queues that file.
		List<LevelVersionData> updates = Parse(remoteText).FindAll(a => !localVersions.ContainsKey(a.name) || localVersions[a.name] != a.version);

		for (int i = 0; i < updates.Count; i++)
		{
			LogInPanelMgr.mInstance.RefreshHotUpdataMsg(string.Format("{0} ({1}/{2})", updates[i].name, i + 1, updates.Count));
			www = new WWW(url + updates[i].name);
			yield return www;
			if (www.error != null)
			{
				Debug.LogError("LevelVersion: " + www.error);
				GameTool.Tool.CreateWarnView(LanguageMgr.Get(R.Strings.warnTitle), LanguageMgr.Get(R.Strings.btnOK),
					LanguageMgr.Get(R.Strings.warnText_NetworkDiscnt), Application.Quit);
				yield break;
			}
			string file = localPath + updates[i].name;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, www.bytes);
			if (Path.GetExtension(file) == ".zip")
			{
				HotUpdataTool.UnZipFile(file);
			}
			// With 4 updates the slider reads 0.25, 0.5, 0.75, then 1; with none the loop is
			// skipped and it stays at 0.
			slider.value = (i + 1f) / updates.Count;
		}
		File.WriteAllText(localPath + versionFile, remoteText);
		LogInPanelMgr.mInstance.RefreshHotUpdataMsg(string.Empty);
		LaunchManager.Instance.StartCoroutine(LaunchManager.Instance.StartLoginView());
	}

	static List<LevelVersionData> Parse(string text)
	{
		List<LevelVersionData> list = new List<LevelVersionData>();
		// Splitting on both newline characters with empty entries removed handles CRLF files and
		// blank lines; a line with fewer than four comma fields throws, as does a non-integer
		// size.
		foreach (string line in text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] items = line.Split(',');
			list.Add(new LevelVersionData { name = items[0], size = int.Parse(items[1]), md5 = items[2], version = items[3] });
		}
		return list;
	}
}
