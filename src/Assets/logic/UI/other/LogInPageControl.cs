/*
 * Runs the login panel: Awake wires the three buttons and fills the account box from the "Account"
 * key in PlayerPrefs. Each click plays the menu click sound first. Login passes the typed account
 * and password to ChannelManager, register swaps this panel for RegisterPanel, and quick login
 * calls ChannelManager's QuitlyLogin.
 */
using UnityEngine;

/// <summary>
/// 登录面板: 输入账号密码登录, 或去注册, 或快速登录
/// </summary>
public class LogInPageControl : MonoBehaviour
{
	public UIInput inputAccount;
	public UIInput inputPassword;
	public GameObject btnLogin;
	public GameObject btnRegister;
	public GameObject btnQuickLogin;

	void Awake()
	{
		// Assigning with = replaces any handler already set on each button rather than adding
		// another.
		UIEventListener.Get(btnLogin).onClick = OnLoginClick;
		UIEventListener.Get(btnRegister).onClick = OnRegisterClick;
		UIEventListener.Get(btnQuickLogin).onClick = OnQuickLoginClick;
		//上次登录成功的账号
		inputAccount.value = PlayerPrefs.GetString("Account");
	}

	void OnLoginClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		ChannelManager.Instance.Login(inputAccount.value, inputPassword.value);
	}

	void OnRegisterClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		// This panel is hidden before RegisterPanel is shown, so the two never appear together.
		gameObject.SetActive(false);
		LogInPanelMgr.mInstance.SetActive<RegisterPanel>("RegisterPanel", true);
	}

	void OnQuickLoginClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		ChannelManager.Instance.QuitlyLogin();
	}
}
