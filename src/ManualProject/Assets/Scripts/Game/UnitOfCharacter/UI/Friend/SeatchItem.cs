/*
 * A search-result row that shows a found player and sends a friend application when its button is
 * pressed. Awake looks up the widgets once, hides the "already applied" marker and binds the
 * button. SetItem fills the name, level and head icon. The click marks the player as awaiting a
 * reply on the friend panel, sets responseFlag to 1, calls SendRequest, and then sends the
 * add-friend request.
 */
using UnityEngine;
using warprotocol;
public class SeatchItem : MonoBehaviour
{

    public UIButton Btn_Apply;//申请
    public UILabel label_name;//名字
    public UILabel lv;//等级
    public GameObject yetApply;//已申请
    public UISprite headIcon;//头像Icon
    public OneFriend oneFriend;//好友信息

    FriendUIScene friendUIScene;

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
        yetApply = Global.FindChild(transform, "Sprite_YetApply");
        // The "already applied" marker starts hidden; nothing in this class shows it again.
        yetApply.SetActive(false);
        Btn_Apply = Global.FindChild<UIButton>(transform, "Btn_Apply");
        headIcon = Global.FindChild<UISprite>(transform, "Sprite_Head");
        //绑定点击事件
        Btn_Apply.onClick.Add(new EventDelegate(ApplyOnClick));
    }

    //设置搜索信息项信息
    public void SetItem(OneFriend oneFriend)
    {
        // Awake runs first so the labels exist even if SetItem is called before Unity's Awake; the
        // guard keeps the binding single.
        Awake();
        this.oneFriend = oneFriend;
        lv.text = "LV " + oneFriend.lv; //等级

        headIcon.spriteName = oneFriend.res.ToString(); //头像
        label_name.text = oneFriend.name; //姓名
    }

    void OnEnable()
    {
        friendUIScene = UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend"); //获取好友面板
    }
     void ApplyOnClick() //申请
    {
        print("申请");
        UIManager.Instance.GetUI<FriendUIScene>("Panel_Friend").waitResponseOneFriend = oneFriend; //等待响应标记

        // Flag 1 marks a pending application, alongside 0 for delete, 2 for accept and 3 for
        // refuse in the other rows.
        friendUIScene.responseFlag = 1; //等待响应 申请
        friendUIScene.SendRequest(); //等待响应

        GameManager.Instance.NetworkManager.SendReqAddFriend(oneFriend.uid); //好友申请  (int uid 用户ID)
    }

     void OnDestroy()
     {
         this.Btn_Apply = null;
         this.label_name = null;
         this.lv = null;
         this.yetApply = null;
         this.headIcon = null;
     }
}
