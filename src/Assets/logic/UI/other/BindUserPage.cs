/*
 * Account binding page. Bind passes the entered account and password to ChannelManager.BindUser.
 * Return hides the page, shows the loading view and asks for server selection with the current
 * user info, without binding.
 */
using UnityEngine;

/// <summary>
/// 绑定账号: 把快速登录的账号绑定到输入的账号密码
/// </summary>
public class BindUserPage : MonoBehaviour
{
	public UIInput inputAccount;
	public UIInput inputPassword;
	public GameObject btnBind;
	public GameObject btnReturn;

	void Awake()
	{
		UIEventListener.Get(btnBind).onClick = OnBindClick;
		UIEventListener.Get(btnReturn).onClick = OnReturnClick;
	}

	void OnBindClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		ChannelManager.Instance.BindUser(inputAccount.value, inputPassword.value);
	}

	//不绑定, 直接选服
	void OnReturnClick(GameObject go)
	{
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
		// The page is hidden before loading starts, so it is not left on screen behind the loading
		// view.
		gameObject.SetActive(false);
		ChannelManager.Instance.LoadLoading();
		GameManager.Instance.NetworkManager.SendSelectServer(GameManager.Instance.UserInfo);
	}
}
