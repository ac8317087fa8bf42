/*
 * A row in the friend list that shows one friend's name, level, head icon and online state. It has
 * a delete button, a help button and a clickable head. SetLineState draws the row, with isLine
 * choosing between the online and offline looks. That method does not store its argument, so the
 * caller must also set the oneFriend field, which the click handlers read. Delete and help mark
 * the friend as awaiting a reply on the cached friend panel, call SendRequest, then send the
 * network request. A head click hands this row to the panel.
 */
using UnityEngine;
using warprotocol;
public class FirendItem : MonoBehaviour {

    UIButton Btn_Delete;//删除
    UIButton Btn_help; //求交换武将
    public UILabel label_name; //名字
    public UILabel label_name_H; //名字
    public UILabel lv;//等级
    public UILabel state;//上线状态
    public UISprite headIcon; //头像
    public OneFriend oneFriend; //好友信息
    /// <summary>
    /// Chooses which name label, text and colour SetLineState shows; the caller must set it before
    /// drawing.
    /// </summary>
    public bool isLine;

    FriendUIScene friendUIScene;

    Color onLineColor;//上线
    Color offLineColor;//下线
    Color nameOfflineColor;

    bool isAwake = false;//是否初始化过

    void Awake()
    {
        if (isAwake)//已初始化跳出
        {
            return;
        }
        isAwake = true;//赋值
        //获得资源
        label_name = Global.FindChild<UILabel>(transform, "Label_FriendName");
        label_name_H = Global.FindChild<UILabel>(transform, "Label_FriendName_H");
        lv = Global.FindChild<UILabel>(transform, "Label_FriendLv");
        state = Global.FindChild<UILabel>(transform, "Label_LineState");
        Btn_Delete = Global.FindChild<UIButton>(transform, "Btn_Delete");
        Btn_help = Global.FindChild<UIButton>(transform, "Btn_help");
        headIcon = Global.FindChild<UISprite>(transform, "Sprite_Head");
        headIcon.GetComponent<UIButton>().onClick.Add(new EventDelegate(HeadOnClick));
        Btn_Delete.onClick.Add(new EventDelegate(deleteOnClick)); //绑定点击事件
        Btn_help.onClick.Add(new EventDelegate(HelpOnClick));
        // Color takes channels from 0 to 1, so 0–255 values are divided by 255; for example,
        // 116/255 is about 0.455.
        onLineColor = new Color(25/255.0f, 116/255.0f, 46/255.0f);
        offLineColor = new Color(78/255.0f, 78/255.0f, 78/255.0f);
    }
    void OnEnable()
    {
        friendUIScene = UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend"); //获取好友面板
    }

    void deleteOnClick()//删除好友 
    {
        print("删除");
        // Hides the panel's head-operation popup before the delete request is sent.
        friendUIScene.playerHeadOperation.SetActive(false);
        UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend").waitResponseOneFriend = oneFriend; //等待响应标记

        // Flag 0 marks a pending delete; apply uses 1, accept 2 and refuse 3.
        friendUIScene.responseFlag = 0; //等待响应 删除好友
        friendUIScene.SendRequest(); //等待响应

        GameManager.Instance.NetworkManager.SendReqDelFriend(oneFriend.uid); //向服務端發送刪除好友消息 (int uid 用户ID)
    }

    //设置在线状态
    public void SetLineState(OneFriend oneFriend)
    {
        Awake();
        lv.text = "LV " + oneFriend.lv; //等级
        headIcon.spriteName = oneFriend.res.ToString(); //头像

        // There are two name labels, a normal one for online and an _H one for offline, and
        // exactly one is left active.
        if (isLine)
        {
            label_name_H.gameObject.SetActive(false);
            label_name.gameObject.SetActive(true);
            state.color = onLineColor;
            state.text = "在線";
            label_name.text = oneFriend.name; //名字
        }
        else
        {
            label_name_H.gameObject.SetActive(true);
            label_name.gameObject.SetActive(false);
            state.color = offLineColor;
            state.text = "離線";
            label_name_H.text = oneFriend.name; //名字
        }
    }


    void HelpOnClick()
    {
        // Helping needs a remaining shared help count and a uid not already in the helped list;
        // FindIndex returns -1 when it finds no match.
        if (FriendUIScene.helpCount <= 0)//帮助次数用完
            return;
        if(FriendUIScene.listHelpFriendUID.FindIndex(p=>p.uid == oneFriend.uid) != -1)
            return;
        // Unlike the other handlers, this one leaves responseFlag unchanged.
        friendUIScene.waitResponseOneFriend = oneFriend; //等待响应标记
        friendUIScene.SendRequest(); //等待响应
        GameManager.Instance.NetworkManager.SendHelpFriendFood(oneFriend.uid);
    }

    void HeadOnClick()
    {
        // Passes the whole row so that the panel knows which friend the head operations act on.
        friendUIScene.PlayerHeadOperation(this);
    }

    void OnDestroy()
    {
        this.Btn_Delete = null;
        this.Btn_help = null;
        this.label_name = null;
        this.label_name_H = null;
        this.lv = null;
        this.state = null;
        this.headIcon = null;
    }
}
