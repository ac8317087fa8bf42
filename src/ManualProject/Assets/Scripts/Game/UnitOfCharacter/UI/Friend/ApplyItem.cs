/*
 * A row in the incoming friend-request list that lets the player accept or refuse one request.
 * Awake looks up the child widgets by name and binds the two buttons. SetItem fills the row from a
 * OneFriend. OnEnable caches the friend panel. Each click marks this friend as the one awaiting a
 * reply on that panel, sets its responseFlag, calls SendRequest, and then sends the reply to the
 * server.
 */
using UnityEngine;
using warprotocol;
public class ApplyItem : MonoBehaviour
{

    UIButton Btn_Confirm;//确认
    UIButton Btn_Refuse;//拒绝

    public UILabel label_name;//名字
    public UILabel lv;//等级
    public UISprite headIcon;//头像Icon
    public OneFriend oneFriend;//好友信息

    FriendUIScene friendUIScene;

    /// <summary>
    /// Guards Awake so that it runs its lookups and click bindings only once, even when SetItem
    /// calls it before Unity does.
    /// </summary>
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
        lv = Global.FindChild<UILabel>(transform, "Label_FriendLv");
        Btn_Confirm = Global.FindChild<UIButton>(transform, "Btn_Confirm");
        Btn_Refuse = Global.FindChild<UIButton>(transform, "Btn_Refuse");
        headIcon = Global.FindChild<UISprite>(transform, "Sprite_Head");
        //绑定点击事件
        Btn_Confirm.onClick.Add(new EventDelegate(ConfirmOnClick));
        Btn_Refuse.onClick.Add(new EventDelegate(RefuseOnClick));
    }

    //设置信息项信息
    public void SetItem(OneFriend oneFriend)
    {
        this.oneFriend = oneFriend;

        // SetItem can run before Unity's own Awake, so it calls Awake first to make sure the
        // labels exist; the isAwake flag stops the buttons being bound twice.
        Awake();
        label_name.text = oneFriend.name; //名字
        lv.text = "LV " + oneFriend.lv; //等级

        // The head sprite is named by the numeric res value as text, so res 1003 selects sprite
        // "1003".
        headIcon.spriteName = oneFriend.res.ToString(); //头像
    }

    void OnEnable()
    {
        friendUIScene = UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend"); //获取好友面板
    }


    void ConfirmOnClick()//确定添加好友
    {
        UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend").waitResponseOneFriend = oneFriend; //等待响应标记
        // Accepting uses flag 2 and reply code 0; refusing uses flag 3 and reply code 1.
        friendUIScene.responseFlag = 2; //等待响应 确定添加好友
        friendUIScene.SendRequest(); //等待响应

        GameManager.Instance.NetworkManager.SendResponseAddFriend(oneFriend.uid, 0); //确定添加好友
    }

    void RefuseOnClick()//拒绝添加好友
    {
        UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend").waitResponseOneFriend = oneFriend; //等待响应标记
        friendUIScene.responseFlag = 3; //等待响应 拒绝添加好友
        friendUIScene.SendRequest(); //等待响应

        GameManager.Instance.NetworkManager.SendResponseAddFriend(oneFriend.uid, 1); //拒绝添加好友
    }

    void OnDestroy()
    {
        this.Btn_Confirm = null; 
        this.Btn_Refuse = null; 
        this.label_name = null; 
        this.lv = null; 
        this.headIcon = null;
    }
}
