/*
 * Drives one chat row. SetItem picks a layout from the message type: battle reports show the
 * BattleReport child, voice messages show a duration and countdown, and text messages are wrapped
 * to a pixel width with face sprites placed over blank gaps. Text layout is computed once per
 * ChatData and cached in data1, listFacePos1 and viewSize2, so later calls only reapply it. Voice
 * playback shares static state in ChatContentUIScene and ChatUIScene: a pending-download list, the
 * current and last playing item, and play flags.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class MainCityChatItem : MonoBehaviour {

	public ChatData chatData;
	//語音聊天
	public UILabel Label_VoiceTime;
	//單項聊天Item
	private UILabel label_Name;
	private UILabel label_VIP;
	public UILabel Label_Context;
	public UILabel Label_SystemMsg;
	private UILabel label_Time;
	
	//戰報
	private UILabel Label_Army;
	private UILabel Label_ArmyEnemy;
	private UILabel Label_Player;
    private UILabel Label_PlayerEnemy;
    private UISprite channelSprite;
	
	public GameObject Sprite_Loading;
	public GameObject RedFlag;
	private GameObject Label_PrivateReply;
	
	/// <summary>
	/// Compared with the vip string; a VIP value equal to this hides the VIP label.
	/// </summary>
	private string zero = "0";
	/// <summary>
	/// Matches one ASCII letter, the only kind of key accepted after a face marker.
	/// </summary>
	private string parttern = "[a-zA-Z]";
	private Regex regex;
	
	private GameObject normalGo;
	private GameObject battleReportGo;
	//表情容器
	private GameObject Faces;
	private GameObject faceGo;
	private UIAtlas faceAtlas;
	
	/// <summary>
	/// The name colour and its effect colour are applied only to the user's own messages. The two
	/// content colours are for channel 3 and for all other channels.
	/// </summary>
	private Color color_Friend = new Color(17/255f,210/255f,227/255f);
	private Color color_Friend_E = new Color(2/255f,51/255f,74/255f,0.8f);
	private Color color_privContent = new Color(235/255f,15/255f,80/255f,1);
	private Color color_CommondContent = new Color(250/255f,228/255f,190/255f,1);
	
	private List<string> listColorCode = new List<string>();
	
	/// <summary>
	/// Lets Awake run only once, because SetItem also calls it directly.
	/// </summary>
	private bool isAwake;
	
	/// <summary>
	/// Resolves every child widget by name under the Normal and BattleReport roots. SetItem calls
	/// this before touching any field, so the references are ready even if Unity has not yet run
	/// Awake on this object.
	/// </summary>
	void Awake(){
		if(isAwake)return;isAwake = true;
		
		
		normalGo = Global.FindChild(transform,"Normal");
        channelSprite = Global.FindChild<UISprite>(normalGo.transform, "Sprite_Chennel");
		label_Name = Global.FindChild<UILabel>(normalGo.transform,"Label_Name");
		label_VIP = Global.FindChild<UILabel>(normalGo.transform,"Label_VIP");
		Label_Context = Global.FindChild<UILabel>(normalGo.transform,"Label_Context");
		Label_SystemMsg = Global.FindChild<UILabel>(normalGo.transform,"Label_SystemMsg");
		RedFlag = Global.FindChild(normalGo.transform,"Sprite_RedFlag");
		Sprite_Loading = Global.FindChild(normalGo.transform,"Sprite_Loading");
		Label_VoiceTime = Global.FindChild<UILabel>(normalGo.transform,"Label_VoiceTime");
		// Voice controls start hidden; only SetVoiceShow turns their parent back on.
		Label_VoiceTime.transform.parent.gameObject.SetActive(false);
		label_Time = Global.FindChild<UILabel>(normalGo.transform,"Label_Time");
		
		Faces = Global.FindChild(normalGo.transform,"Faces");
		faceGo = Global.FindChild(normalGo.transform,"Face");
		faceAtlas = faceGo.GetComponent<UISprite>().atlas;
			
		Label_PrivateReply = Global.FindChild(normalGo.transform,"Label_PrivateReply");
		
		battleReportGo = Global.FindChild(transform,"BattleReport");
		Label_Army = Global.FindChild<UILabel>(battleReportGo.transform,"Label_Army");
		Label_ArmyEnemy = Global.FindChild<UILabel>(battleReportGo.transform,"Label_ArmyEnemy");
		Label_Player = Global.FindChild<UILabel>(battleReportGo.transform,"Label_Player");
        Label_PlayerEnemy = Global.FindChild<UILabel>(battleReportGo.transform, "Label_PlayerEnemy");
		UIButton btnWatch = Global.FindChild<UIButton>(battleReportGo.transform,"Btn_Watch");
		if(btnWatch)btnWatch.onClick.Add(new EventDelegate(WatchOnClick));
	}
	
	//(重置變量)
	private void AdaptView(){
		// Resets the text label to a fixed local origin after wrapping, so face positions computed
		// from that origin line up.
		Label_Context.transform.localPosition = new Vector3(-37,-13,0);
	}
	
	/*戰報*/
	private void BattleReport(ChatData cd){
		battleReportGo.SetActive(true);
		normalGo.SetActive(false);
		Label_Army.text = cd.pushMas.reportbroad.attarmyname;
		Label_ArmyEnemy.text = cd.pushMas.reportbroad.defarmyname;
		Label_Player.text = cd.pushMas.reportbroad.attname;
		Label_PlayerEnemy.text = cd.pushMas.reportbroad.defname;
	}
	/*展示語音按鈕*/
	public void SetVoiceShow(ChatData cd){
		 
		// Only type 1 (voice) changes the view; any other type leaves the row untouched.
		if(cd.type==1){
			Label_Context.gameObject.SetActive(false);
			Label_VoiceTime.transform.parent.gameObject.SetActive(true);
			RedFlag.SetActive(cd.redFlag);
			Label_VoiceTime.text = cd.voiceTime + "秒";
		}
	}
	
	/*基本展示*/
	private void  SetBasic(ChatData cd){
		
		// Example: vip "3" shows "VIP3", while vip equal to zero hides the label.
		if(cd.vip!=zero){	
			label_VIP.gameObject.SetActive(true);
			label_VIP.text = "VIP" + cd.vip;
		}else{
			label_VIP.gameObject.SetActive(false);
		}
		
		channelSprite.spriteName =  ChatManager.Instance.GetChannelSpriteBy(cd.channel);
        // The channel-based name colour is set first, so the own-message colours further down can
        // override it.
        ChatUIScene.SetNameColorByChannel(cd.channel, label_Name);

		// Channel -1 rows carry system messages and show no sender name.
		if(cd.channel!=-1){
			label_Name.text = "["+ cd.name + "]";
		}else{
			label_Name.text = string.Empty;
		}
			
		
		int labelWidth = label_Name.width;
		Vector3 pos = label_Name.transform.localPosition;
		// Places the VIP tag 10 units right of the name's rendered width. This must run after the
		// name text is set, or the old width would be used.
		label_VIP.transform.localPosition = new Vector3(pos.x + labelWidth + 10,pos.y,pos.z);

		if(cd.myMsg){
			label_Name.color = color_Friend;
			label_Name.effectColor = color_Friend_E;
		}
		 
		Label_PrivateReply.SetActive(cd.privateReply);
		// A private-reply marker and the channel icon are never shown together.
		channelSprite.gameObject.SetActive(!cd.privateReply);
	}
	
	public void SetItem(ChatData cd){
		Awake();
		chatData = cd;
		// Type 3 is a battle report and skips the normal layout. Type 1 is voice, and types 2 and
		// 4 are text. Any other type only gets the basic header and time.
		if(cd.type ==3){
			BattleReport(cd);
			return;
		}	
		Label_SystemMsg.text = string.Empty;
		normalGo.SetActive(true);
		battleReportGo.SetActive(false);
		SetBasic(cd);
		label_Time.text = cd.chatTime;
		if(cd.type==1){
			SetVoiceShow(cd);
			// Voice is queued for download only when auto-receive is on and the chat UI is not
			// active.
			if(ChatContentUIScene.isReceivePlay && !ChatUIScene.isActivate){
				VoiceDownLoad(cd); 
			}
		}else if(cd.type == 2 || cd.type == 4){
			ShowText(cd);			
			AdaptView();
		}
	}	

	public void VoiceDownLoad(ChatData cd){
		// While the clip is not downloaded, the item waits in the static pending list with a
		// loading spinner. Once it is downloaded, it leaves the list and shows its duration. The
		// Contains checks keep the list free of duplicates.
		if(!chatData.isDownLoad){
			if(!ChatContentUIScene.listChatItemNoDownEnd.Contains(this)){
				ChatContentUIScene.listChatItemNoDownEnd.Add(this);
			}
			Label_VoiceTime.gameObject.SetActive(false);
			Sprite_Loading.SetActive(true);
		}else{
			if(ChatContentUIScene.listChatItemNoDownEnd.Contains(this)){
				ChatContentUIScene.listChatItemNoDownEnd.Remove(this);
			}
			Sprite_Loading.SetActive(false);
			Label_VoiceTime.gameObject.SetActive(true);
		}
	}
				 

	/*只針對文本展示*/
	private void ShowText(ChatData cd){
		Label_Context.gameObject.SetActive(true);
		Label_VoiceTime.transform.parent.gameObject.SetActive(false);
		
		cd.data = cd.data.Replace("\n",string.Empty);
		cd.data = cd.data.Replace("\r",string.Empty);
		
		// System messages go to Label_SystemMsg. The falg flag makes sure the leading spaces are
		// prepended only once, even if the item is reused.
		if(chatData.channel == -1){
			if(!chatData.falg){
				chatData.falg=true;
				cd.data ="              " + cd.data;
			}
			Label_SystemMsg.text = cd.data;
			Label_Context.text = string.Empty;
		}else{
			// Wrapping runs only the first time for a ChatData. Later calls reuse data1, because
			// ComputeLineFeed appends to listFacePos1 and must not run twice.
			if(!chatData.adaptData1){
				Label_Context.text = ComputeLineFeed(cd,400);
				chatData.adaptData1 = true;
			}else{
				Label_Context.text = chatData.data1;
			}
			if(cd.channel == 3){
				Label_Context.color = color_privContent; 
			}else{
				Label_Context.color = color_CommondContent; 
			}			
		}	
		ShowFace(cd);
	}
	
	private void ShowFace(ChatData cd){
		// Brings the pooled face children in line with listFacePos1. It adds the missing ones from
		// the faceGo template, returns surplus ones from the end, and then sets each face's
		// position and sprite prefix.
		int childCount = Faces.transform.childCount;
		int insertCount = cd.listFacePos1.Count- childCount;
		
		for(int i=0;i<insertCount;i++){
			GameObject go = MonoSingleton<ObjectPool>.Instance.AddChild(Faces,faceGo);
			if(!go){
				i--;
			}
			go.SetActive(true);	
		}
		
		for(int i = childCount -1;i>= cd.listFacePos1.Count;i--){
			MonoSingleton<ObjectPool>.Instance.DestoryObj(Faces.transform.GetChild(i).gameObject);
		}
		
		for(int i=0;i<cd.listFacePos1.Count;i++){
			Transform tr_face = Faces.transform.GetChild(i);
			if(!tr_face)break;
			
			GameObject go_face =  tr_face.gameObject;
			go_face.transform.localPosition =  cd.listFacePos1[i].pos;
			UIChatAnimation chatAni =  go_face.GetComponent<UIChatAnimation>() as UIChatAnimation;
			chatAni.namePrefix = cd.listFacePos1[i].faceName;
		}
	}
	 
 	//聊天文字换行
	private string ComputeLineFeed(ChatData cd,int lineFeedWidth){
		// Measures text by writing growing substrings into Label_Context and reading its width.
		// When a line reaches lineFeedWidth, a newline goes after the current character. Each face
		// marker followed by a letter, whose sprite letter+"_1" exists in the atlas, is swapped
		// for blank spaces, and its position is recorded in listFacePos1. The final text and its
		// height (lines × line height) are cached on the ChatData.
		cd.data = cd.data.Replace("\n",string.Empty);
		cd.data = cd.data.Replace("\r",string.Empty);
		
		StringBuilder adaptBuilder = new StringBuilder(cd.data);
		
		int lastIndex = 0;
		regex = new Regex(parttern);

		int changeLineCount=1;//行数
		int faceCountLine = 1;
		
		bool hasFace = false;
		int faceTextCount = 0;
		CharFaceData faceData = null;
		int spaceCountUp = 1; //表情之前的一行的空格数
		// i is one past the current character, so Substring(lastIndex, i - lastIndex) is the
		// current line so far.
		for (int i = 1; i <= adaptBuilder.Length; i++) {
			string target = adaptBuilder.ToString().Substring(i-1,1);
			hasFace = false;
			faceTextCount = 0;
			string appendSpace = string.Empty;
			int spaceCountTemp = 1;
			UISpriteData spriteData = null;
			
			if(target=="〄" && adaptBuilder.Length>i ){
				string faceNameKey = adaptBuilder.ToString().Substring(i,1);
				if(regex.IsMatch( faceNameKey)){//判断"〄"下是否跟随的是英语字母
					
					string spriteKey= faceNameKey+"_1";
					spriteData= faceAtlas.GetSprite(spriteKey);
					
					if(spriteData!=null){//假如私语表情为空不添加
						faceData = new CharFaceData();
						faceData.faceName = faceNameKey;
						faceData.line = faceCountLine;
						cd.listFacePos1.Add(faceData);
					
						// One space is used per 6 pixels of sprite width, rounded up. A 32-pixel
						// face becomes 6 spaces.
						int spaceCount = (int)Mathf.Ceil(spriteData.width/6f) ;
						for (int j = 0; j <spaceCount; j++) {
							appendSpace += " ";
						}
						
						// The marker and its letter are replaced with the spaces, and i jumps to
						// the last space.
						adaptBuilder.Replace("〄" + faceData.faceName,appendSpace,i-1,2);
						faceTextCount = appendSpace.Length;
						hasFace = true;
						i += faceTextCount-1;
						Label_Context.text = adaptBuilder.ToString().Substring(lastIndex,i - lastIndex);
						int LabelLineHeight = Label_Context.spacingY + Label_Context.fontSize;
						if(spriteData.height> LabelLineHeight*spaceCountUp){//广播或者原本的文字一行不够显示表情
							// Gives the number of extra lines the face needs above the text. With
							// a line height of 24, a sprite height of 40 and spaceCountUp 1:
							// (40-24)/24+1 = 1.
							int spaceCountDown = (spriteData.height - LabelLineHeight*spaceCountUp)/LabelLineHeight+1;
							 
							
							//当处于，改变量属于改表情新增空格参数的行的行数 如下
							int currLine=0;
							if(Label_Context.width< lineFeedWidth){
								currLine=changeLineCount+spaceCountDown;
							}else{
							//此代码使表情数位置不因表情添加空格而影响到
								currLine=changeLineCount+1;
							}
							
							int upEdge = currLine * (Label_Context.spacingY+Label_Context.fontSize);
							//处理　在上一行增加空格前出现的的表情  　改变他们位置
							for (int j = 0; j < cd.listFacePos1.Count; j++) {
								if(cd.listFacePos1[j].line == faceCountLine){
									Vector3 vector3 = Label_Context.transform.localPosition;
									vector3.y += Label_Context.fontSize/2;
									cd.listFacePos1[j].pos.y = vector3.y - upEdge;
								}
							}
								
							//换行分界之前的功能需求是空格数多余一行时不会产生换行符
							if(Label_Context.width < lineFeedWidth){
								for (int j = 0; j < spaceCountDown; j++) {
									adaptBuilder.Insert( lastIndex,'\n');
									i++;
									lastIndex ++;
									spaceCountUp ++;
									changeLineCount++;
								}
							}else{
								//保证除了第一个表情外其他都无需处理
								changeLineCount++;
							}
							
						}else{
							if(Label_Context.width >= lineFeedWidth){
								// If the line overflowed, the face moves to a new line. Here it
								// reserves height/lineHeight+1 newlines, and those are inserted
								// below.
								int spaceCountSame = spriteData.height / LabelLineHeight + 1;
								
								spaceCountTemp = spaceCountSame;
								changeLineCount+=spaceCountSame;
							}
						}
					}
				}
			}
			 
			if(hasFace){
				Vector3 vector3 = Label_Context.transform.localPosition;
				vector3.y += Label_Context.fontSize/2;
				Label_Context.text =adaptBuilder.ToString().Substring(lastIndex,i - lastIndex);
				
				if(Label_Context.width >= lineFeedWidth){
					// Steps back before the spaces so the newlines go in front of the face. The
					// face then starts the next line, placed near its left edge.
					i -= (faceTextCount);
					//出现超出字数限制后，保证插入表情位置不要错乱
					for(int j=0;j<spaceCountTemp;j++){
						adaptBuilder.Insert( i,'\n');
						i++;
					}
					lastIndex = i ;
					faceCountLine ++;
					float changeLineY = changeLineCount * (Label_Context.spacingY+Label_Context.fontSize);
					spaceCountUp  = spaceCountTemp;
					//组合并且生成表情参数
					vector3.x +=(spriteData.width /2 - spriteData.width /8);
					vector3.y -= (changeLineY);
					faceData.pos = vector3;
				}else{
					//组合并且生成表情参数	//大概就是距离本段字的最长文字 d的距离
					float changeLineY = changeLineCount * (Label_Context.spacingY+Label_Context.fontSize);
					float lablelWid = Label_Context.width;
					// A face that fits sits at the end of the measured text, offset back by 5/8 of
					// its width. For a 32-pixel sprite the offset is 16+4 = 20.
					vector3.x += (lablelWid - (spriteData.width / 2+spriteData.width / 8) );
					vector3.y -= (changeLineY);
					faceData.pos = vector3;
				 
				}
			}else{
				Label_Context.text = adaptBuilder.ToString().Substring(lastIndex,i - lastIndex);
				
				if(Label_Context.width >= lineFeedWidth){
					// A full last line needs no trailing newline.
					if(i==adaptBuilder.Length){
						break;
					}
					adaptBuilder.Insert( i,'\n');
					i++;
					lastIndex = i ;
					changeLineCount++;
					faceCountLine ++;
					spaceCountUp =1;
				}
			}
		}
		
		// The row height is derived from the line count: 3 lines at line height 24 give 72.
		chatData.viewSize2.y =  changeLineCount * (Label_Context.spacingY+Label_Context.fontSize);

		cd.data1 =  adaptBuilder.ToString();
		return adaptBuilder.ToString();
	}
	 
	/*戰報觀看按鈕*/
	private void WatchOnClick(){		
		// Playback is refused while the battle scene is loaded, and a prompt is shown instead.
		if(Application.loadedLevelName == "BattleScene"){//战斗中跳出提示
			UIManager.Instance.SetVisible<QuickPromptUIScene>("Panel_QuickPrompt",true,false).msg="正在戰鬥中...";
			return;
		}
		
		int videoId = chatData.pushMas.reportbroad.videoid;
		UIManager.Instance.GetUI("Panel_NewChat").SendRequest();
		GameManager.Instance.NetworkManager.SendStrongholdBattlefieldReportsPlaybackReq(videoId);
		
	}
	/*語音開始播放*/
	public void VoicePlay(){
		// Only a downloaded clip can play. Starting playback clears the unread flag, sets the
		// background audio source's volume to 0, and starts the countdown.
		if(!chatData.isDownLoad)return;
		ChatContentUIScene.Instance.curPlayItem = this;
		RedFlag.SetActive(false);
		chatData.redFlag = false;
		ChatUIScene.playFlag = true;
		
		if(ChatContentUIScene.Instance.audioSource){
			ChatContentUIScene.Instance.audioSource.volume = 0;
		}
		ChatUIScene.BattleAudio(false);
		ienumer = TimeCounter(chatData.voiceTime);
		Label_VoiceTime.text = chatData.voiceTime + "秒";
		StartCoroutine(ienumer);
		ChatUIScene.isAutoPlayFinish = false;
	}
	
	//停止播放
	public void StopVoicePlay(){
		// Clearing isCounter and then calling MoveNext resumes the countdown iterator past its
		// wait. The loop sees the flag, breaks, restores the full duration text and clears
		// ienumer. The same is done for the last item that played.
		RedFlag.gameObject.SetActive(false);
		if(ChatUIScene.playFlag){
			ChatUIScene.playFlag = false;
			isCounter = false;

			if(ienumer!=null)
				ienumer.MoveNext();
			
			if(ChatContentUIScene.lastChatItem!=null && ChatContentUIScene.lastChatItem.ienumer!=null){
				ChatContentUIScene.lastChatItem.isCounter = false;
				ChatContentUIScene.lastChatItem.ienumer.MoveNext();
			}
			ChatContentUIScene.lastChatItem.ienumer = null;
		}	
	}
	
	/// <summary>
	/// isCounter keeps the countdown loop running. ienumer holds the running countdown so
	/// StopVoicePlay can finish it early.
	/// </summary>
	public bool isCounter;
	public bool playFlag;
	public IEnumerator ienumer;
	
	//倒计时协程
	IEnumerator TimeCounter(int timeDuration){
		int ii = timeDuration;
		Label_VoiceTime.text = ii + "秒";
		ChatContentUIScene.lastChatItem = this;
		isCounter = true;
		while(true){
			yield return new WaitForSeconds(1);
			ii--;	
			Label_VoiceTime.text = ii + "秒";
			if(ii <= 0 || !isCounter)
			{
				break;
			}
		}
		Label_VoiceTime.text = timeDuration + "秒";
		playFlag = false;
		
		ChatUIScene.playFlag = false;
		ienumer = null;
	}
	
	private void OnDestroy(){
		// Marks the attached ChatData as downloaded, then drops every cached widget reference.
		if(chatData!=null){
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
