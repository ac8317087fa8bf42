/*
 * Fills one row of a prop exchange panel from a gift activity property: cost and reward strings
 * are parsed into int arrays read as id at index 0 and amount at index 1, then drawn into up to
 * three cost slots and two reward slots. SetItem must run before the button is clicked, because
 * ConvertOnClick reads the parsed cost list and the stored property id. Each slot shows a general
 * or an item icon, and pressing an icon copies that slot's description into a tip object shared
 * through a static field on PropConvertUIScene. A click checks the costs and, when they are met,
 * registers this row with the scene before sending the reward request.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropConvertItem : MonoBehaviour
{
	private warprotocol.SCGiftActivityProperty property;
	/// <summary>
	/// Both lists are cleared and rebuilt on every SetItem call, so they always match the last
	/// property shown.
	/// </summary>
	public List<int[]> listConsume = new List<int[]>();
	public List<int[]> listconvert = new List<int[]>();
	private PropConvertUIScene PropConvertInstance;
	
	void Start ()
	{
		// Uses += rather than assignment, so this handler is added alongside any others already
		// attached to the button.
		Global.FindChild<UISceneWidget> (transform, "Btn_Convert").OnMouseClick += ConvertOnClick;
	}
	
	public void SetItem (warprotocol.SCGiftActivityProperty property, PropConvertUIScene payActiInstance)
	{
		this.property = property;
		this.PropConvertInstance = payActiInstance;
		// Clearing first keeps entries from a previous property from mixing with the new ones when
		// a row is reused.
		listConsume.Clear ();
		listconvert.Clear ();
		string[] consumarr = DataManager.Instanta.TrimEnd (property.cost, '|');
		string[] convertarr = DataManager.Instanta.TrimEnd (property.item, '|');
		int consumLength = consumarr.Length;
		int convertLength = convertarr.Length;
		
		for (int i = 0; i < consumarr.Length; i++) {
			int[] tmpProp = DataManager.Instanta.StrConvertInts (consumarr [i], ':');
			listConsume.Add (tmpProp);
		}
		
		for (int i = 0; i < convertarr.Length; i++) {
			int[] tmpProp = DataManager.Instanta.StrConvertInts (convertarr [i], ':');
			listconvert.Add (tmpProp);
		}
		
		Transform tfmConsume = Global.FindChild<Transform> (transform, "Consume");
		Transform tfmConvert = Global.FindChild<Transform> (transform, "Convert");
		
		// The Consume node is expected to have three slot children; one entry hides slots 1 and 2,
		// two entries hide slot 2, and any other count fills all three and shows no entries past
		// the third.
		if (consumLength == 1) {
			SetProp (tfmConsume.GetChild (0).gameObject, listConsume [0], true);
			tfmConsume.GetChild (1).gameObject.SetActive (false);
			tfmConsume.GetChild (2).gameObject.SetActive (false);
		} else if (consumLength == 2) {
			SetProp (tfmConsume.GetChild (0).gameObject, listConsume [0], true);
			SetProp (tfmConsume.GetChild (1).gameObject, listConsume [1], true);
			tfmConsume.GetChild (2).gameObject.SetActive (false);
		} else {
			SetProp (tfmConsume.GetChild (0).gameObject, listConsume [0], true);
			SetProp (tfmConsume.GetChild (1).gameObject, listConsume [1], true);
			SetProp (tfmConsume.GetChild (2).gameObject, listConsume [2], true);
		}
		
		// The Convert node has two slots; any count other than one fills both.
		if (convertLength == 1) {
			SetProp (tfmConvert.GetChild (0).gameObject, listconvert [0], false);
			tfmConvert.GetChild (1).gameObject.SetActive (false);
		} else {
			SetProp (tfmConvert.GetChild (0).gameObject, listconvert [0], false);
			SetProp (tfmConvert.GetChild (1).gameObject, listconvert [1], false);
		}
	}
	
	private void SetProp (GameObject propGo, int[] prop, bool isConsume)
	{
		UILabel propLb = propGo.GetComponent<UILabel> ();
		UILabel tipsLb = Global.FindChild<UILabel> (propGo.transform, "Label_TipsStr");
		UISprite itemIcon = Global.FindChild<UISprite> (propGo.transform, "Sprite_Icon");
		UISprite HeroIcon = Global.FindChild<UISprite> (propGo.transform, "Sprite_HeroIcon");
		
		// Assigning rather than adding means repeated SetProp calls on the same slot do not stack
		// press handlers.
		itemIcon.GetComponent<UISceneWidget> ().OnMousePress = PropOnPress;
		HeroIcon.GetComponent<UISceneWidget> ().OnMousePress = PropOnPress;
		
		// Both icons start hidden so that only the one matching the id is shown below, and a slot
		// whose id is in neither table shows no icon.
		itemIcon.gameObject.SetActive (false);
		HeroIcon.gameObject.SetActive (false);
		
		if (isConsume) {
			int occurnum = 0;
			// Ids 1, 2 and 6 read a currency from the user info, and any other id is looked up as
			// an owned item, counting as 0 when none is held.
			switch (prop [0]) {
			case 1:
				//金币
				occurnum = GameManager.Instance.UserInfo.gold;
				break;
			case 2:
				//钻石
				occurnum = GameManager.Instance.UserInfo.diamond;
				break;
			case 6:
				//粮草
				occurnum = GameManager.Instance.UserInfo.food;
				break;
			default:
				//道具 === itemid
				if (GameManager.Instance.ItemDictionary.ContainsKey (prop [0])) {
					occurnum = GameManager.Instance.ItemDictionary [prop [0]].num;
				}
				break;
			}
			propLb.text = occurnum + "/" + prop [1].ToString ();
			// For example, a cost {1, 500} with 300 gold shows "300/500" with the gradient off; at
			// 500 gold or more the gradient turns on.
			propLb.applyGradient = (occurnum >= prop [1]);
		} else {
			propLb.text = prop [1].ToString ();
		}
		
		// The general table is checked before the item table, so an id present in both is shown as
		// a general.
		int itemID = prop [0];
		if (GameManager.Instance.LocalPBGeneralsDictionary.ContainsKey (itemID)) {	
			//武将
			HeroIcon.gameObject.SetActive (true);
			GameData.PBGeneralsProperty ppro = GameManager.Instance.LocalPBGeneralsDictionary [itemID];
			tipsLb.text = ppro.Description;
			HeroIcon.spriteName = ppro.Resources.ToString ();
		} else if (GameManager.Instance.LocalPBItemDictionary.ContainsKey (itemID)) {
			//道具
			itemIcon.gameObject.SetActive (true);
			GameData.PBItemProperty ipro = GameManager.Instance.LocalPBItemDictionary [itemID];
			tipsLb.text = ipro.Description;
			itemIcon.spriteName = ipro.Icon;
		}
	}
	
	private void PropOnPress (UISceneWidget widget, bool isDown)
	{
		// The shared tip is shown while the press is held and hidden on release.
		PropConvertUIScene.tipsGo.SetActive (isDown);
		
		if (isDown) {
			UILabel propLb = Global.FindChild<UILabel> (widget.transform.parent, "Label_TipsStr");
			string tipsContent = propLb.text;
			UILabel desLb = Global.FindChild<UILabel> (PropConvertUIScene.tipsGo.transform, "Label_Des");
			desLb.text = tipsContent;
			
			// Parenting to the pressed widget places the tip 80 units above it in the widget's
			// local space, and the parent setter keeps that world position when the tip is moved
			// back under the panel.
			PropConvertUIScene.tipsGo.transform.parent = widget.transform;
			PropConvertUIScene.tipsGo.transform.localPosition = new Vector3 (0, 80, 0);
			PropConvertUIScene.tipsGo.transform.parent = UIManager.Instance.GetUI ("Panel_PropConvert").transform;
		}
	}
	
	private void ConvertOnClick (UISceneWidget widget)
	{
		// The cost check runs on the client first, and the request goes out only if it passes.
		if (PropConvertUIScene.PropConvertIsMeet (listConsume)) {
			// The scene is told which row sent the request before the request is sent.
			PropConvertInstance.handleItem = this;
			PropConvertInstance.SendRequest ();
			GameManager.Instance.NetworkManager.SendGetActiveGiftRewardReq (property.id);
		} else {
			ExtraHelper.PromptBox ("道具數量不足");
		}
		
	}
}
