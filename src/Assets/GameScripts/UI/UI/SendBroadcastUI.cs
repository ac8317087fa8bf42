/*
 * Panel that either composes a broadcast or displays one. SendBroadcastSet opens it for input;
 * sending empty text shows a warning, and otherwise a request goes out and the panel closes when
 * the server confirms it. ShowBroadcastSet locks the input, shows the given text and schedules the
 * panel's own destruction after GameManager's BroadcastTime.
 */
using UnityEngine;

public class SendBroadcastUI : GameBehaviour {

	// Use this for initialization
	void Start () {
		// Clearing tweenTarget leaves both buttons with no object to tween when pressed or
		// hovered.
		transform.Find ("CloseBtn").GetComponent<UIButton>().tweenTarget = null;
		transform.Find ("SendBroadcastBtn").GetComponent<UIButton>().tweenTarget = null;
	}

	public void OnClickButton(GameObject go)
	{
		switch (go.name) {
		case "SendBroadcastBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.menu_click1);
			string _message = transform.Find("ContentTextInput/ContentText").GetComponent<UILabel>().text;
			// Only an empty label is rejected; text made only of spaces is still sent.
			if (_message.Length == 0)
			{
				GameObject _error_prompt = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("UI Root/Camera").transform);
				_error_prompt.GetComponent<ErrorPromptControl>().initErrorControl(transform.root.gameObject, ErrorType.warning,"内容不能为空.");
			}
			else
			{
				LoadNetWork();
				GameManager.Instance.NetworkManager.SendSendBroadcastReq(_message);
			}
			break;
		case "CloseBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.Close01);
			Destroy(go.transform.parent.gameObject);
			break;
		}
	}

	public void SendBroadcastSet()
	{
		transform.Find ("CloseBtn").GetComponent<BoxCollider> ().enabled = true;
		transform.Find ("SendBroadcastBtn").gameObject.SetActive(true);
		transform.Find ("ContentTextInput").GetComponent<UIInput>().enabled = true;
		transform.Find ("BroadcastEffect").gameObject.SetActive(false);
	}

	public void ShowBroadcastSet(string content)
	{
		transform.Find ("SendBroadcastBtn").gameObject.SetActive(false);
		transform.Find ("ContentTextInput").GetComponent<UIInput>().enabled = false;
		transform.Find ("ContentTextInput/ContentText").GetComponent<UILabel>().text = content;
		// The effect shows only while a broadcast is displayed; SendBroadcastSet turns it off
		// again for input mode.
		transform.Find ("BroadcastEffect").gameObject.SetActive(true);
		//广播时间结束之后对象销毁
		Destroy (this.gameObject, GameManager.Instance.BroadcastTime);
	}

	protected override void onMessageSuccessCallback( warprotocol.SCPackage packet){
		warprotocol.CS_CMD cmd = packet.head.cmd;
		switch (cmd) {
		// The panel is destroyed only on the broadcast command; other replies leave it open.
		case warprotocol.CS_CMD.CS_REQ_CMD_EMPEROR_BROAD_REQ:/**发布广播**/
			Destroy(this.gameObject);
			break;
		}
	}

	void OnDestroy ()
	{
		Resources.UnloadUnusedAssets ();
	}
}
