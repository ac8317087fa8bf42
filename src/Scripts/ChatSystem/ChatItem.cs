/*
 * Renders one chat list entry in one of three forms chosen by ChatData.type: a battle report (3),
 * a voice message (1) or text (2 or 4). Channel -1 is treated as a system message, with no name,
 * time or head icon. SetItem is the entry point, and text goes through once-only wrapping and face
 * layout. Voice items wait in ChatUIScene.listChatItemNoDownEnd until downloaded. Playback is
 * coordinated through static ChatUIScene state (playFlag, lastChatItem, isAutoPlayFinish), so
 * starting one item stops the previous countdown, and TimeCounter shows the seconds left.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class ChatItem : MonoBehaviour
{
	//我的语音播放时间显示
	public UILabel Label_VoiceTime;

	//玩家名
	private UILabel label_Name;

	//聊天VIP系数
	private UILabel label_VIP;

	//系统消息
	public UILabel Label_SystemMsg;

	//聊天内容
	public UILabel Label_Context;

	//聊天缓存背景框
	public UISprite Sprite_ContentView;

	///玩家头像
	public UISprite player_Icon;

	//时间
	private UILabel label_Time;

	//军团 玩家
	private UILabel Label_Army;
	//军团 玩家
	private UILabel Label_ArmyEnemy;
	//军团 玩家
	private UILabel Label_Player;
	//军团 玩家
	private UILabel Label_PlayerEnemy;

	//聊天频道
	private UISprite channelSprite;
	//小播放器
	public GameObject Sprite_Loading;
	//小红点
	public GameObject RedFlag;
	//私聊回复
	GameObject Label_PrivateReply;

	//普通聊天根物体
	private GameObject normalGo;

	//战报根物体
	private GameObject battleReportGo;
	//聊天数据
	public ChatData chatData;

	//表情根
	private GameObject Faces;

	//表情
	private GameObject faceGo;
	//表情图集
	private UIAtlas faceAtlas;
	//自己的颜色
	private Color color_Friend;
	//自己的颜色
	private Color color_Friend_E;
	//私聊时 冒泡信息默认值
	private Color color_privContent;
	//私聊时 冒泡信息默认值
	private Color color_CommondContent;
	//匹配所有英文字母的表达式
	private string parttern = @"[a-zA-Z]";
	/// <summary>
	/// Rebuilt at the start of every ComputeLineFeed; matches one ASCII letter.
	/// </summary>
	private Regex regex;

	/// <summary>
	/// The VIP level is compared as text, and only the exact string "0" hides the VIP label.
	/// </summary>
	string zero = "0";
	/// <summary>
	/// Keeps TimeCounter running; clearing it and then advancing ienumer ends the countdown early.
	/// </summary>
	public bool isCounter;
	//判断播放是否正在播放
	public bool playFlag;
	/// <summary>
	/// The running TimeCounter iterator, or null when idle; PlayTime advances it by hand to stop
	/// it.
	/// </summary>
	public IEnumerator ienumer = null;

	List<string> listColorCode = new List<string> ();
	
	/// <summary>
	/// Looks up children by name under the Normal and BattleReport roots. The voice block starts
	/// hidden, and each button gets its handler only if it is found.
	/// </summary>
	void Awake ()
	{
		normalGo = Global.FindChild(transform, "Normal");
		channelSprite = Global.FindChild<UISprite>(normalGo.transform, "Sprite_Chennel");
		label_Name = Global.FindChild<UILabel>(normalGo.transform, "Label_Name");
		label_VIP = Global.FindChild<UILabel>(normalGo.transform, "Label_VIP");
		Label_Context = Global.FindChild<UILabel>(normalGo.transform, "Label_Context");
		Label_SystemMsg = Global.FindChild<UILabel>(normalGo.transform, "Label_SystemMeg");
		Sprite_ContentView = Global.FindChild<UISprite>(normalGo.transform, "Sprite_ContentView");
		RedFlag = Global.FindChild(normalGo.transform, "Sprite_RedFlag");

		Sprite_Loading = Global.FindChild(normalGo.transform, "Sprite_Loading");
		Label_VoiceTime = Global.FindChild<UILabel>(normalGo.transform, "Label_VoiceTime");
		Label_VoiceTime.transform.parent.gameObject.SetActive (false);

		label_Time = Global.FindChild<UILabel>(normalGo.transform, "Label_Time");

		Faces = Global.FindChild(normalGo.transform, "Faces");
		faceGo = Global.FindChild(normalGo.transform, "Face");
		// 取图集
		faceAtlas = faceGo.GetComponent<UISprite>().atlas;
		Label_PrivateReply = Global.FindChild(normalGo.transform, "Label_PrivateReply");
		player_Icon = Global.FindChild<UISprite>(transform, "Btn_PlayerHeadIcon");
		UIButton btn_PlayerHeadIcon = Global.FindChild<UIButton>(transform, "Btn_PlayerHeadIcon");

		if (btn_PlayerHeadIcon) {
			btn_PlayerHeadIcon.onClick.Add (new EventDelegate (PlayerOnClick));
		}


		battleReportGo = Global.FindChild(transform, "BattleReport");
		Label_Army = Global.FindChild<UILabel>(battleReportGo.transform, "Label_Army");
		Label_ArmyEnemy = Global.FindChild<UILabel>(battleReportGo.transform, "Label_ArmyEnemy");
		Label_Player = Global.FindChild<UILabel>(battleReportGo.transform, "Label_Player");
		Label_PlayerEnemy = Global.FindChild<UILabel>(battleReportGo.transform, "Label_PlayerEnemy");

		UIButton btn_Watch = Global.FindChild<UIButton>(battleReportGo.transform, "Btn_Watch");
		
		if (btn_Watch) {
			btn_Watch.onClick.Add (new EventDelegate (WatchOnClick));
		}

		UIButton btn_Voice = Global.FindChild<UIButton>(normalGo.transform, "Btn_Voice"); 
		if (btn_Voice != null) {
			btn_Voice.onClick.Add (new EventDelegate (VoiceOnClick));
		}
		// Name colours for the player's own messages, plus content colours for channel 3 and for
		// all other channels.
		color_Friend = new Color(17f / 255f, 210f / 255f, 227f / 255f, 1);
		color_Friend_E = new Color(2f / 255f, 51f / 255f, 74f / 255f, 0.8f);
		color_privContent = new Color (235f / 255f, 15f / 255f, 80f / 255f);
		color_CommondContent = new Color (95f / 255f, 56f / 255f, 30f / 255f);
	}
	
	/// <summary>
	/// Channel -1 sizes the background from Label_SystemMsg, adding 40 and 10. Other channels use
	/// the content label's width plus 40 and the wrapped height from ComputeLineFeed plus 20.
	/// </summary>
	private void AdaptView ()
	{
		if (chatData.channel == -1) {
			chatData.viewSize1.x = Label_SystemMsg.width + 40;
			chatData.viewSize1.x = Label_SystemMsg.height + 10;
			Sprite_ContentView.width = Label_SystemMsg.width + 40;
			Sprite_ContentView.height = Label_SystemMsg.height + 10;
		} else {
			chatData.viewSize1.x = Label_SystemMsg.width + 40;
			chatData.viewSize1.x = Label_SystemMsg.height + 10;
			
			Sprite_ContentView.width = Label_Context.width + 40;
			Sprite_ContentView.height = (int)(chatData.viewSize1.y) + 20;
		}
	}
	
	private void SystemMsgPush ()
	{
		
	}
	
	/// <summary>
	/// Switches to the battle report layout and fills in the attacker and defender army and player
	/// names from pushMas.reportbroad.
	/// </summary>
	private void BattleReport (ChatData cd)
	{
		battleReportGo.SetActive (true);
		normalGo.SetActive (false);
		Label_Army.text = cd.pushMas.reportbroad.attarmyname;
		Label_ArmyEnemy.text = cd.pushMas.reportbroad.defarmyname;
		Label_Player.text = cd.pushMas.reportbroad.attname;
		Label_PlayerEnemy.text = cd.pushMas.reportbroad.defname;
	}
	
	//设置语音属性
	public void SetVoiceShow (ChatData cd)
	{
		// Applies only to type 1. The text label is hidden and the red dot follows cd.redFlag.
		if (cd.type != 1) {
			return;
		}
		Label_Context.gameObject.SetActive (false);
		Label_VoiceTime.transform.parent.gameObject.SetActive (true);

		RedFlag.SetActive (cd.redFlag);
		Label_VoiceTime.text = cd.voiceTime + "秒";
	}
	
	//设置共有属性
	private void SetBasic (ChatData cd)
	{
		if (cd.vip != zero) {
			label_VIP.gameObject.SetActive (true);
			label_VIP.text = "VIP" + cd.vip;
		} else {
			label_VIP.gameObject.SetActive (false);
		}

		label_Time.text = string.Empty;
		if (chatData.channel != -1) {
			label_Time.text = cd.chatTime;
		}
		
		// The channel sprite and name colour come from ChatManager and ChatUIScene, keyed by
		// channel.
		channelSprite.spriteName = ChatManager.Instance.GetChannelSpriteBy(cd.channel);
		
		ChatUIScene.SetNameColorByChannel (cd.channel, label_Name);

		if (cd.channel != -1) {
			label_Name.text = "[" + cd.name + "]";
		} else {
			label_Name.text = string.Empty;
		}
		
		if (cd.channel != -1) {
			player_Icon.gameObject.SetActive (true);
			player_Icon.spriteName = cd.headIcon;
		} else {
			player_Icon.gameObject.SetActive (false);
		}

		// The VIP label sits 10 units right of the name's rendered width, so it must be placed
		// after the name text is set.
		int len = label_Name.width;
		Vector3 pos = label_Name.transform.localPosition;
		label_VIP.transform.localPosition = new Vector3(pos.x + len + 10, pos.y, pos.z);

		// Only the player's own messages are recoloured here; other names keep the colour from
		// SetNameColorByChannel.
		if (cd.myMsg) {
			label_Name.color = color_Friend;
			label_Name.effectColor = color_Friend_E;
		}
		
		// A private reply shows its reply label in place of the channel sprite.
		Label_PrivateReply.SetActive (cd.privateReply);
		channelSprite.gameObject.SetActive (!cd.privateReply);
		if (cd.channel == -1) {
			channelSprite.transform.localPosition = new Vector3 (-314, 18, 0);
		} else {
			channelSprite.transform.localPosition = new Vector3 (-224, 23, 0);
		}

		if (cd.channel == 3) {

		}
	}
	
	/// <summary>
	/// 设置聊天item
	/// </summary>
	public void SetItem (ChatData cd)
	{
		// chatData must be set first, because SetBasic, ShowText, AdaptView and VoiceDownLoad read
		// chatData rather than cd.
		chatData = cd;
		if (cd.type == 3) {
			BattleReport (cd);
		} else {
			normalGo.SetActive (true);
			battleReportGo.SetActive (false);
			Label_SystemMsg.text = string.Empty;
			SetBasic (cd);
			if (cd.type == 1) {
				SetVoiceShow (cd);
				VoiceDownLoad (cd);
			} else if (cd.type == 2 || cd.type == 4) {
				ShowText (cd);
				AdaptView ();
			}
			// The bubble background appears only for type 2 outside channel -1, so type 4 and
			// voice entries have none.
			Sprite_ContentView.gameObject.SetActive (chatData.type == 2 && chatData.channel != -1);
		}
	}
	
	//检测语音文件是否下载完毕，用于控制显示
	public void VoiceDownLoad (ChatData cd)
	{
		// An item still downloading is added to the shared list once and shows the loading sprite.
		// Once downloaded, it is removed and shows its duration.
		if (!chatData.isDownLoad) {
			if (!ChatUIScene.listChatItemNoDownEnd.Contains (this)) { //如果列表中没有这项，则为假
				ChatUIScene.listChatItemNoDownEnd.Add (this); //那就加入这项
			}
			
			Sprite_Loading.SetActive (true);
			Label_VoiceTime.gameObject.SetActive (false);
		} else {
			if (ChatUIScene.listChatItemNoDownEnd.Contains (this)) { //如果列表中满足此项
				ChatUIScene.listChatItemNoDownEnd.Remove (this); //删除此项
			}
			
			Sprite_Loading.SetActive (false);
			Label_VoiceTime.gameObject.SetActive (true);
		}
	}
	
	private void ShowText (ChatData cd)
	{
		Label_Context.gameObject.SetActive (true);
		Label_VoiceTime.transform.parent.gameObject.SetActive (false);
		// Channel -1 text goes to Label_SystemMsg with leading spaces added once, guarded by falg;
		// the content label is cleared.
		if (chatData.channel == -1) {
			if (!chatData.falg) {
				chatData.falg = true;
				cd.data = "             " + cd.data;
			}
			Label_SystemMsg.text = cd.data;
			Label_Context.text = string.Empty;
		} else {
			// Wrapping rewrites cd.data in place and sets adaptData. Later calls reuse the wrapped
			// text, so faces are not appended to listFacePos again.
			if (!chatData.adaptData) {
				Label_Context.text = ComputeLineFeed (cd, 424);
				chatData.viewSize1.x = Label_Context.width;
				chatData.adaptData = true;
			} else {
				Label_Context.text = cd.data;
			}
			if (cd.channel == 3) {
				Label_Context.color = color_privContent;
			} else {
				Label_Context.color = color_CommondContent;
			}
		}
		ShowFace (cd);
	}
	
	/// <summary>
	/// Keeps one child of Faces per recorded face: clones faceGo for missing ones, destroys extras
	/// from the end, then positions and names them in list order.
	/// </summary>
	private void ShowFace(ChatData cd)
	{
		int cc = Faces.transform.childCount;
		int addNum = cd.listFacePos.Count - cc;
		
		for (int i = 0; i < addNum; i++) {
			GameObject go = NGUITools.AddChild (Faces, faceGo);
			go.SetActive (true);
		}
		
		// Destroy takes effect at the end of the frame, so these children still count during the
		// placement loop, which reads only the lower indexes.
		for (int i = cc-1; i >= cd.listFacePos.Count; i--) {
			Destroy (Faces.transform.GetChild (i).gameObject);
		}
		
		for (int i = 0; i < cd.listFacePos.Count; i++) {
			Transform tran = Faces.transform.GetChild (i);
			if (!tran) {
				break;
			}
			GameObject faces = tran.gameObject;
			faces.transform.localPosition = cd.listFacePos [i].pos;
			faces.GetComponent<UIChatAnimation> ().namePrefix = cd.listFacePos [i].faceName;
		}
	}

	/// <summary>
	/// 计算手动换行
	/// </summary>
	/// <param name="cd"></param>
	/// <param name="lineFeedWidth"></param>
	/// <returns></returns>
	private string ComputeLineFeed (ChatData cd, int lineFeedWidth)
	{
		// Input line breaks are dropped so that wrapping is based only on measured width.
		cd.data = cd.data.Replace ("\n", string.Empty);
		cd.data = cd.data.Replace ("\r", string.Empty);
		StringBuilder strAdd = new StringBuilder (cd.data);//输出文字
		int wordSign = 0;//纪录手动换行位置
		regex = new Regex (parttern);
		int rows = 1;//计算行数
		int faceLine = 1;
		bool isFace = false;
		CharFaceData chatFaceData = null;
		int addLine = 1;//换行符增加
		// The character at i-1 is examined, and the text from wordSign to i is the line being
		// measured; inserted newlines and face spaces move i forward to stay on the same text.
		for (int i = 1; i <= strAdd.Length; i++) {
			string str = strAdd.ToString ().Substring (i-1, 1);
			
			isFace = false;
			int faceLength = 0;
			string fatFace = string.Empty;
			int temp = 1;
			
			UISpriteData faceData = null;
			// Without a following letter, or without a matching sprite in the atlas, the marker is
			// left as ordinary text.
			if (str == "〄" && strAdd.Length > i) {
				string lValue = strAdd.ToString ().Substring (i, 1);
				if (regex.IsMatch (lValue)) {
					faceData = faceAtlas.GetSprite (lValue + "_1");
					
					if (faceData != null) {
						chatFaceData = new CharFaceData ();
						chatFaceData.faceName = lValue;
						chatFaceData.line = faceLine;
						cd.listFacePos.Add (chatFaceData);
						// A 40-wide face becomes Ceil(40/7) = 6 spaces in place of the two marker
						// characters.
						int spec = (int)Mathf.Ceil (faceData.width / 7f);
						for (int j = 0; j < spec; j++) {
							fatFace = fatFace + " ";
						}
						strAdd.Replace ("〄" + chatFaceData.faceName, fatFace, i-1, 2);

							
						faceLength = fatFace.Length;
						isFace = true;
						
						i = i + faceLength - 1;
						Label_Context.text = strAdd.ToString ().Substring (wordSign, i - wordSign);
						int heightDistance = (Label_Context.spacingY + Label_Context.fontSize);
						// If the face is taller than the lines this line already spans, extra
						// lines are needed: with heightDistance 26, addLine 1 and height 60, m =
						// (60 - 26) / 26 + 1 = 2.
						if (faceData.height > heightDistance * addLine) {
							int m = (faceData.height - heightDistance * addLine) / heightDistance + 1;
							int calc = 0;
							
							// If the text still fits, the baseline drops by m lines; if it
							// overflows, it drops by only one, since the face moves to a new line
							// below.
							if (Label_Context.width < lineFeedWidth)
								calc = rows + m;
							else
								calc = rows + 1;
							
							float unLine = calc * (Label_Context.spacingY + Label_Context.fontSize);
							for (int k = 0; k < cd.listFacePos.Count; k++) {
								if (cd.listFacePos [k].line == faceLine) {
									Vector3 pos = Label_Context.transform.localPosition;
									pos.y += Label_Context.fontSize / 2;
									cd.listFacePos [k].pos.y = pos.y - unLine;
								}
							}
							//换行
							if (Label_Context.width < lineFeedWidth) {
								for (int h = 0; h < m; h++) {
									strAdd.Insert (wordSign, '\n');

									i++;
									wordSign++;
									
									addLine++;
									rows++;
								}
							} else {
								rows++;
							}
						} else {
							// A face that fits vertically but overflows the width will be preceded
							// by height / heightDistance + 1 newlines.
							if (Label_Context.width >= lineFeedWidth) {
								int l = (faceData.height / heightDistance + 1);
								temp = l;
								rows += l;
							}
						}
					}
				}
			}
			if (isFace) {
				Vector3 pos = Label_Context.transform.localPosition;
				pos.y += Label_Context.fontSize / 2;
				
				Label_Context.text = strAdd.ToString ().Substring (wordSign, i - wordSign);
				// The overflowing face moves to a new line. wordSign restarts just after the
				// inserted newlines, faceLine advances, and addLine becomes the number of lines
				// just added.
				if (Label_Context.width >= lineFeedWidth) {
					i -= faceLength;
					
					//换行
					for (int h = 0; h < temp; h++) {
						strAdd.Insert (i, '\n');
						i++;
					}
					wordSign = i;
					
					faceLine++;
					
					float unline = rows * (Label_Context.spacingY + Label_Context.fontSize);
					addLine = temp;
					pos.x += faceData.width / 2 - faceData.width / 8;
					pos.y -= unline;
					chatFaceData.pos = pos;
				} else {
					float unline = rows * (Label_Context.spacingY + Label_Context.fontSize);
					float textWidth = Label_Context.width;
					
					// The face's x is the measured line width less a part of the face width, so it
					// lands over its reserved spaces.
					pos.x += textWidth - (faceData.width / 2 + faceData.width / 8);
					pos.y -= unline;	
					chatFaceData.pos = pos;
				}
				
			} else {
				Label_Context.text = strAdd.ToString ().Substring (wordSign, i - wordSign);
				// Once the line reaches the width limit, a newline goes after the current
				// character and the line counters reset; the final character never gets a trailing
				// newline.
				if (Label_Context.width >= lineFeedWidth) {
					if (i == strAdd.Length) {
						break;
					} else {
						strAdd.Insert (i, '\n');
						i++;
						wordSign = i;
						rows++;
						faceLine++;
						addLine = 1;
					}
				}
			}
		}

		// Stores the wrapped height for AdaptView as rows times line height, e.g. 4 rows at 26
		// give 104.
		chatData.viewSize1 = new Vector2 (0, rows * (Label_Context.spacingY + Label_Context.fontSize));
        cd.data = strAdd.ToString();
        return strAdd.ToString();
    }

	/// <summary>
	/// While a BattleScreen object exists, a quick prompt is shown instead. Otherwise the chat
	/// panel sends its request and playback of the report's videoid is requested.
	/// </summary>
	private void WatchOnClick()
	{
		if (GameObject.Find ("BattleScreen")) {
			UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt").msg = "正在战斗中...";
		}else 
		{
			int reportId = chatData.pushMas.reportbroad.videoid;
			UIManager.Instance.GetUI("Panel_NewChat").SendRequest ();
			GameManager.Instance.NetworkManager.SendStrongholdBattlefieldReportsPlaybackReq (reportId);
		}
	}

	/// <summary>
	/// Clicking one's own head does nothing. When the current channel is 3 it sets the private
	/// target. Otherwise uid is parsed with int.Parse, which throws on non-numeric text, and the
	/// head menu opens knowing whether the player is a friend.
	/// </summary>
	private void PlayerOnClick ()
	{
		if (chatData.uid == GameManager.Instance.UserInfo.uid.ToString()) {
			return;
		}
		if (ChatUIScene.currentChannel == 3) {
			ChatUIScene.Instance.SetPrivateName(chatData);
		} else {
			int uid = int.Parse (chatData.uid);
			bool isExist = FriendUIScene.listFriend.FindIndex (p => p.uid == uid) != -1;
			ChatUIScene.Instance.PlayerHeadOperation(this, isExist);
		}

	}

	/// <summary>
	/// One ChatData object can appear in several grids. Every item holding that same reference
	/// loses its red dot, and an active one starts playback if auto-play is finished and isDown is
	/// false.
	/// </summary>
	private void HideRed(ChatGrid grid)
	{
		int chatItemCount = grid.transform.childCount;
		for (int i = 0; i < chatItemCount; i++)
		{
			ChatItem chatItem = grid.transform.GetChild (i).GetComponent<ChatItem>();
			if (chatItem.chatData == this.chatData)
			{
				chatItem.RedFlag.SetActive (false);
				if (chatItem.gameObject.active && ChatUIScene.isAutoPlayFinish && !ChatUIScene.Instance.isDown)
				{
					chatItem.PlayTime ();
				}
			}
		}
	}

	/// <summary>
	/// Ignored until the voice file is downloaded. Channel 0 plays this item directly; channels 1
	/// to 3 go through HideRed on the world grid plus that channel's own grid.
	/// </summary>
	public void VoiceOnClick ()
	{
		if (!chatData.isDownLoad) {
			return;	
		}
		switch (chatData.channel) {
		case 0:
			//播放
			if (gameObject.active && ChatUIScene.isAutoPlayFinish && !ChatUIScene.Instance.isDown) {
				RedFlag.gameObject.SetActive (false);
				PlayTime ();
			}
			break;
		case 1:
			HideRed(ChatUIScene.Instance.chatWorldGrid);
			HideRed(ChatUIScene.Instance.chatArmyGrid);
			break;
		case 2:
			HideRed(ChatUIScene.Instance.chatWorldGrid);
			HideRed(ChatUIScene.Instance.chatTeamGrid);
			break;
		case 3:
			HideRed(ChatUIScene.Instance.chatWorldGrid);
			HideRed(ChatUIScene.Instance.privateChatGrid);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Works as a toggle: isCur records whether this item was already playing before anything is
	/// stopped.
	/// </summary>
	public void PlayTime ()
	{
		chatData.redFlag = false;
		bool isCur = playFlag;
		// If any item is playing, this item's and the last item's countdowns are both stopped:
		// isCounter is cleared and each iterator is advanced once, which runs TimeCounter to its
		// end.
		if (ChatUIScene.playFlag) 
		{
			ChatUIScene.playFlag = false;
			isCounter = false;
			if (ienumer != null) {
				ienumer.MoveNext ();
			}
			
			if (ChatUIScene.lastChatItem != null && ChatUIScene.lastChatItem.ienumer != null) 
			{
				ChatUIScene.lastChatItem.isCounter = false;
				ChatUIScene.lastChatItem.ienumer.MoveNext ();
			}
			ChatUIScene.lastChatItem.ienumer = null;
		}

		// Tapping the item that was playing only stops it.
		if (isCur) {
			return;
		}
		// Starting sets both play flags, sets audioSource volume to 0, calls BattleAudio(false),
		// and records this item as lastChatItem so the next start can stop it.
		if (!playFlag) {
			playFlag = true;
			ChatUIScene.playFlag = true;
			if (ChatUIScene.Instance.audioSource) {
				ChatUIScene.Instance.audioSource.volume = 0;
			}
			ChatUIScene.BattleAudio (false);
			ienumer = TimeCounter (chatData.voiceTime);
			ChatUIScene.lastChatItem = this;
			Label_VoiceTime.text = chatData.voiceTime + "秒";
			StartCoroutine (ienumer);
		}
	
		// Reached only when playback was started rather than stopped.
		ChatUIScene.isAutoPlayFinish = false;
	}
	
	/// <summary>
	/// Counts down once a second: a 3-second clip shows 3, 2, 1, 0 and then 3 again. It ends early
	/// when isCounter is cleared, and in either case clears playFlag, ChatUIScene.playFlag and
	/// ienumer.
	/// </summary>
	private IEnumerator TimeCounter (int timeDuration)
	{
		int i = timeDuration;
		Label_VoiceTime.text = i + "秒";
		isCounter = true;
		while (true)
		{
			yield return new WaitForSeconds (1);
			i--;
			Label_VoiceTime.text = i + "秒";
			
			if (i <= 0 || !isCounter)
			{
				break;
			}
		}

		Label_VoiceTime.text = timeDuration + "秒";
		
		playFlag = false;
		ChatUIScene.playFlag = false;
		ienumer = null;
	}
	
	/// <summary>
	/// Sets chatData.isDownLoad, so VoiceDownLoad treats the data as downloaded when another item
	/// shows it, then drops the component references.
	/// </summary>
	void OnDestroy ()
	{
		if (chatData != null) {
			chatData.isDownLoad = true;
		}
		
		Label_VoiceTime = null;
		label_Name = null;
		label_VIP = null;
		Label_Context = null;
		Label_SystemMsg = null;
		label_Time = null;
		Label_Army = null;
		Label_ArmyEnemy = null;
		Label_Player = null;
		Label_PlayerEnemy = null;
		channelSprite = null;
		Sprite_Loading = null;
		RedFlag = null;
		Label_PrivateReply = null;
		normalGo = null;
		battleReportGo = null;
		Faces = null;
		faceGo = null;
		faceAtlas = null;
	}
}
