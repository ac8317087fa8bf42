/*
 * Pages through the title entries of LocalPBkingranDictionary, showing each title's name and its
 * list of privileges. currPage is 1-based and wraps around at both ends, and LoadPage reads the
 * entry stored under that key.
 */
using UnityEngine;
using System.Text;

public class TitlePrivilegeUI : GameBehaviour {

	private int currPage = 1;
	
	// Use this for initialization
	void Start () {
		LoadPage ();
		// Close is also wired here in code, and it goes through the same OnClickButton as the
		// other buttons.
		UIEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClickButton;
	}

	public void OnClickButton (GameObject go)
	{
		if (go.name != "ReturnBtn" && go.name != "CloseBtn" && go.transform.parent.name != "RightTab") {
			GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.menu_click1);
		}
		switch (go.name) {
		case "SelectLeftBtn":
			// Going left from page 1 wraps to Count, the last page; the wrap treats the keys as
			// running from 1 to Count.
			currPage--;
			if(currPage < 1)
			{
				currPage = GameManager.Instance.LocalPBkingranDictionary.Count;
			}
			LoadPage();
			break;
		case "SelectRightBtn":
			currPage ++;
			if(currPage > GameManager.Instance.LocalPBkingranDictionary.Count)
			{
				currPage = 1;
			}
			LoadPage();
			break;
		case "CloseBtn":
			GameManager.Instance.AudioManager.PlaySoundEffect (Common.Audio.AudioName.Close01);
			Destroy (go.transform.parent.gameObject);
			break;
		}
	}

	private void LoadPage()
	{
		transform.Find ("TitleText").GetComponent<UILabel> ().text = GameManager.Instance.LocalPBkingranDictionary[currPage].Office;
		transform.Find ("ContentText").GetComponent<UILabel> ().text = CombinationDescription (GameManager.Instance.LocalPBkingranDictionary [currPage].Privilege);
	}

	private string  CombinationDescription (string privilege)
	{
		StringBuilder _description = new StringBuilder (string.Empty);
		// privilege holds '|'-separated ids. "3|7|" splits into "3", "7" and an empty entry, which
		// is skipped, giving two description lines, each followed by a newline.
		string[] _privileges = privilege.Split (new char[] {'|'});
		for (int i = 0; i < _privileges.Length; i++) {
			if (_privileges [i].Length > 0) {
				_description.Append (GameManager.Instance.LocalPBkingprDictionary [int.Parse (_privileges [i])].Description);
				_description.Append ("\n");
			}
		}
		return _description.ToString ();
	}
}
