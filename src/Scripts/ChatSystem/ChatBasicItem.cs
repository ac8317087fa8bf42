/*
 * Lays out one text chat bubble whose message may contain inline faces, each written as the 〄
 * marker followed by a letter. ChatData carries a message together with layout results cached on
 * it, and CharFaceData records where each face sprite goes. ShowText wraps the text once through
 * ComputeLineFeed. That method swaps each face marker for spaces, inserts newlines by measuring
 * Label_Context, and records face positions and the total height. ShowFace then pools and places
 * the face sprites from those records, and the falg and adaptData flags keep data from being
 * rewritten when a ChatData is shown again.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// One face found in a message: pos is its local position under the face root, faceName is the
/// letter that followed the marker, and line is the wrapped-line counter at the moment it was
/// found.
/// </summary>
public class CharFaceData
{
	public Vector2 pos;
	public string faceName;
	public int line;
}

public class ChatData
{
	/// <summary>
	/// ChatItem shows a loading sprite for a voice message until this is true.
	/// </summary>
	public bool isDownLoad = false;
	/// <summary>
	/// 是否本人发送
	/// </summary>
	public bool myMsg = false;
	/// <summary>
	/// Drives the red dot on a voice message; PlayTime clears it.
	/// </summary>
	public bool redFlag = false;
	public bool privateReply = false;
	/// <summary>
	/// 有效性窗口尺寸
	/// </summary>
	public Vector2 viewSize1 = Vector2.zero;
	public Vector2 viewSize2 = Vector2.zero;
	/// <summary>
	/// 类型，语音文字等类型
	/// </summary>
	public int type;
	/// <summary>
	/// 频道
	/// </summary>
	public int channel;
	/// <summary>
	/// 语音时长
	/// </summary>
	public int voiceTime = 0;

	/// <summary>
	/// 玩家名字
	/// </summary>
	public string name;
	/// <summary>
	/// vip等级
	/// </summary>
	public string vip = "0";
	/// <summary>
	/// 文字信息或者语音文件名
	/// </summary>
	public string data;
	public string data1;
	/// <summary>
	/// 语音文件全路径
	/// </summary>
	public string filePath;
	public string channelIcon;
	/// <summary>
	/// 时间
	/// </summary>
	public string chatTime;
	/// <summary>
	/// id
	/// </summary>
	public string uid;
	/// <summary>
	/// 图标
	/// </summary>
	public string headIcon;
	/// <summary>
	/// falg guards the one-time run of leading spaces added to channel -1 text. adaptData marks
	/// that data already holds the wrapped text and that its faces are already in listFacePos.
	/// </summary>
	public bool falg = false;
	public bool adaptData = false;
	public bool adaptData1 = false;
	
	/// <summary>
	/// 表情所在的数据
	/// </summary>
	public List<CharFaceData> listFacePos = new List<CharFaceData> ();
	public List<CharFaceData> listFacePos1 = new List<CharFaceData> ();
	public int showNum;
	public int showInterval;
	
	/// <summary>
	/// Battle report payload, read for type 3 items and for replay requests.
	/// </summary>
	public warprotocol.SCPushMsgRsq pushMas;
}

public class ChatBasicItem : MonoBehaviour
{
	/// <summary>
	/// 聊天内容
	/// </summary>
	public UILabel Label_Context;
	
	/// <summary>
	/// 聊天缓存背景框
	/// </summary>
	public UISprite Sprite_ContentView;
	
	/// <summary>
	/// 聊天数据 主体
	/// </summary>
	public ChatData chatData;
	
	/// <summary>
	/// 表情所在根目录
	/// </summary>
	private GameObject Faces;
	
	private GameObject faceGo;
	/// <summary>
	/// 表情的图集
	/// </summary>
	private UIAtlas faceAtlas;
	/// <summary>
	/// Matches a single ASCII letter; the character after a face marker must match it to count as a
	/// face name.
	/// </summary>
	private Regex regex;
	
	//匹配所有英文字母的表达式
	private string parttern = @"[a-zA-Z]";
	
	/// <summary>
	/// Resolves children by name; Face is both the clone template for face sprites and the source
	/// of the atlas used to check a face and read its size.
	/// </summary>
	void Awake ()
	{
		Label_Context = Global.FindChild<UILabel>(transform, "Label_Context");
		Sprite_ContentView = Global.FindChild<UISprite>(transform, "Sprite_ContentView");

		Faces = Global.FindChild(transform, "Faces");
		faceGo = Global.FindChild(transform, "Face");
		// 取图集
		faceAtlas = faceGo.GetComponent<UISprite>().atlas;
		regex = new Regex(parttern);
	}
	
	/// <summary>
	/// The background becomes 40 wider than the measured text and 20 taller than the height
	/// ComputeLineFeed stored in viewSize1.y; channel -1 messages keep their size.
	/// </summary>
	private void AdaptView()
	{
		if (chatData.channel != -1) {
			Sprite_ContentView.width = (int)Label_Context.width + 40;
			Sprite_ContentView.height = (int)(chatData.viewSize1.y) + 20;
		}
	}
	
	private void ShowText (ChatData cd)
	{
		Label_Context.gameObject.SetActive (true);
		// Channel -1 text gets the leading spaces only once, because falg stops the prefix from
		// growing on every redisplay; the label itself is left empty.
		if (chatData.channel == -1) {
			if (!chatData.falg) {
				chatData.falg = true;
				cd.data = "             " + cd.data;
			}
			Label_Context.text = string.Empty;
		} else {
			// The first display wraps and rewrites cd.data. Later displays reuse that wrapped
			// text, since wrapping again would append the same faces to listFacePos a second time.
			if (!chatData.adaptData) {
				Label_Context.text = ComputeLineFeed (cd, 424);
				chatData.viewSize1.x = Label_Context.width;
				chatData.adaptData = true;
			} else {
				Label_Context.text = cd.data;
			}			
		}
		ShowFace(cd);
	}
	
	/// <summary>
	/// Pools face sprites: clones faceGo until there is one child per face, destroys the surplus
	/// from the end, then places the children by index.
	/// </summary>
	private void ShowFace(ChatData cd)
	{
		int cc = Faces.transform.childCount;
		int addNum = cd.listFacePos.Count - cc;
		for (int i = 0; i < addNum; i++) {
			GameObject go = NGUITools.AddChild (Faces, faceGo);
			go.SetActive (true);
		}
		// Unity defers Destroy to the end of the frame, so the loop below can still see these
		// children, but it reads only indexes below listFacePos.Count.
		for (int i = cc-1; i >= cd.listFacePos.Count; i--) {
			Destroy(Faces.transform.GetChild (i).gameObject);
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
    private string ComputeLineFeed(ChatData cd, int lineFeedWidth)
    {
        // Existing line breaks are removed, so the only newlines in the result are the ones
        // inserted here.
        cd.data = cd.data.Replace("\n", string.Empty);
        cd.data = cd.data.Replace("\r", string.Empty);
        StringBuilder strAdd = new StringBuilder (cd.data);//输出文字

		int wordSign = 0;//纪录手动换行位置
		int rows = 1;//计算行数
		int faceLine = 1;
		bool isFace = false;
		CharFaceData chatFaceData = null;
		int addLine = 1;//换行符增加

		// i is one past the character being examined, so Substring(wordSign, i - wordSign) is the
		// current line up to and including it. Length is read again on every pass because inserts
		// and replacements change it.
		for (int i = 1; i <= strAdd.Length; i++) {
			string str = strAdd.ToString ().Substring (i-1, 1);
			
			isFace = false;
			int faceLength = 0;
			string fatFace = string.Empty;
			int temp = 1;
			
			UISpriteData faceData = null;
			// A face needs the marker, a following letter, and an atlas sprite named letter plus
			// "_1"; without all three the marker stays as plain text.
			if (str == "〄" && strAdd.Length > i) {
				string lValue = strAdd.ToString ().Substring (i, 1);
				if (regex.IsMatch (lValue)) {
					faceData = faceAtlas.GetSprite (lValue + "_1");
					
					if (faceData != null) {
						chatFaceData = new CharFaceData ();
						chatFaceData.faceName = lValue;
						chatFaceData.line = faceLine;
						cd.listFacePos.Add (chatFaceData);
						// The marker pair is replaced by spaces so the label reserves room for the
						// sprite. A 30-wide face gives Ceil(30/7) = 5 spaces, and i then jumps to
						// the last of them.
						int spec = (int)Mathf.Ceil (faceData.width / 7f);
						for (int j = 0; j < spec; j++) {
							fatFace = fatFace + " ";
						}
						strAdd.Replace ("〄" + chatFaceData.faceName, fatFace, i-1, 2);

							
						faceLength = fatFace.Length;
						isFace = true;
						
						i = i + faceLength - 1;
						Label_Context.text = strAdd.ToString ().Substring (wordSign, i - wordSign);
						// heightDistance is one text line; addLine counts how many lines the
						// current line already spans.
						int heightDistance = (Label_Context.spacingY + Label_Context.fontSize);
						if (faceData.height > heightDistance * addLine) {

							// Extra lines needed: with heightDistance 24, addLine 1 and a face 50
							// high, m = (50 - 24) / 24 + 1 = 2.
							int m = (faceData.height - heightDistance * addLine) / heightDistance + 1;
							int calc = 0;
							
							if (Label_Context.width < lineFeedWidth)
								calc = rows + m;
							else
								calc = rows + 1;
							
							float unLine = calc * (Label_Context.spacingY + Label_Context.fontSize);
							// Every face already on this line moves to the lowered baseline, not
							// only the new one.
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
							// A face no taller than the line's span that overflows it will get
							// height / heightDistance + 1 newlines inserted before it, passed on
							// through temp.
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
				// When the face overflows, i steps back before its spaces and temp newlines go in
				// there, so the face starts the next line. Its x is the label x plus width/2 -
				// width/8 in integer pixels: a width of 32 gives 16 - 4 = 12.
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
					pos.x += textWidth - (faceData.width / 2 + faceData.width / 8);
					pos.y -= unline;	
					chatFaceData.pos = pos;
				}
				
			} else {
				Label_Context.text = strAdd.ToString ().Substring (wordSign, i - wordSign);
				// A plain character that brings the line to lineFeedWidth ends it, and the newline
				// goes after that character. At the last character nothing is inserted.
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

		// The height used by AdaptView is rows times the line height, so 3 rows at 24 give 72; the
		// caller fills in the width.
		chatData.viewSize1 = new Vector2 (0, rows * (Label_Context.spacingY + Label_Context.fontSize));
        cd.data = strAdd.ToString();
        return strAdd.ToString();
    }
}
