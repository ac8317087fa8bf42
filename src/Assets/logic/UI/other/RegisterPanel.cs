/*
 * Account-registration panel. The register button hides the panel and passes the raw account and
 * password input values to ChannelManager.RegisterUser. The return button hides the panel and
 * reactivates the login page through LogInPanelMgr.
 */
using UnityEngine;

/// <summary>
/// 注册面板: 输入账号密码注册新号, 注册失败时ChannelManager重新打开它
/// </summary>
public class RegisterPanel : MonoBehaviour
{
	public UIInput inputAccount;
	public UIInput inputPassword;
	public GameObject btnRegister;
	public GameObject btnReturn;

	void Awake()
	{
		UIEventListener.Get(btnRegister).onClick = OnRegisterClick;
		UIEventListener.Get(btnReturn).onClick = OnReturnClick;
	}

	void OnRegisterClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		gameObject.SetActive(false);
		ChannelManager.Instance.RegisterUser(inputAccount.value, inputPassword.value);
	}

	void OnReturnClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		gameObject.SetActive(false);
		LogInPanelMgr.mInstance.SetActive<LogInPageControl>("LogInPanel", true);
	}
}
