/*
 * Builds a paged face picker from the chat face dictionary, with one face item per entry in a
 * scroll view and one page flag per 15 faces. While a drag is in progress, Update turns the scroll
 * offset into a page index and moves the current-flag sprite to that flag. Clicking a face appends
 * its key to the chat input and destroys this panel. AwakeInit sets grid_Flag before InitFlag runs
 * and caches the view width and start position that Update reads.
 */
using UnityEngine;

public class ChatFaceUIScene : UIScene
{
    protected override void AwakeInit()
    {
        GetWidget("Btn_Bg").OnMouseClick = CloseOnClick;

        UIPanel scrollView = Global.FindChild<UIPanel>(transform, "DragView/Scroll View");
        grid_Flag = Global.FindChild<UIGrid>(transform, "Grid_Flag");
        // The visible width of the scroll view serves as the width of one page.
        scrollSize = scrollView.GetViewSize().x;

        faceScroll = Global.FindChild<UIScrollView>(transform, "DragView/Scroll View");
        // The resting position is recorded before any drag, so later offsets are measured from it.
        faceInitScrollPos = faceScroll.transform.localPosition;
        faceScroll.onDragStarted = OnDragStart;
        faceScroll.onDragFinished = OnDragEnd;

        InitFlag();
        LoadFace();
    }

    UIScrollView faceScroll;
    UIGrid grid_Flag;
    float scrollSize;
    Vector3 faceInitScrollPos;
    bool isDrag;

    UISprite curFlag;

    void Update()
    {
        if (!isDrag)
        {
            return;
        }
        // Distance has no sign, so the offset grows with movement in either direction. For
        // example, a 600-wide view dragged 1300 away gives index 2.
        float offX = Vector3.Distance(faceInitScrollPos, faceScroll.transform.localPosition);
        int index = (int)(offX / scrollSize);

        var child = grid_Flag.GetChild(index);
        if (child)
        {
            UISprite sp = child.GetComponent<UISprite>();
            if (curFlag != sp)
            {
                sp.spriteName = "25028";
                curFlag.spriteName = "25029";
                curFlag = sp;
            }
        }
    }

    void OnDragStart()
    {
        isDrag = true;
    }

    void OnDragEnd()
    {
        isDrag = false;
    }

    void InitFlag()
    {
        GameObject flag = Global.FindChild(transform, "Flag");
        // Each flag stands for a page of 15 faces, rounded up. For example, 40 faces give
        // Ceil(2.67), which is 3 flags.
        int len = (int)Mathf.Ceil(GameManager.Instance.LocalPBChatFaceDictionary.Count / 15f);
        for (int i = 0; i < len; i++)
        {
            GameObject child = NGUITools.AddChild(grid_Flag.gameObject, flag);
            child.SetActive(true);
        }
        var flag0 = grid_Flag.GetChild(0);
        if (flag0)
        {
            curFlag = flag0.GetComponent<UISprite>();
            flag0.GetComponent<UISprite>().spriteName = "25028";
        }
        grid_Flag.Reposition();
    }

    void LoadFace()
    {
        var faceGrid = Global.FindChild<UIGrid>(transform, "DragView/Scroll View/Grid");
        var prefab = Global.FindChild(transform, "DragView/Face");

        foreach (string key in GameManager.Instance.LocalPBChatFaceDictionary.Keys)
        {
            GameObject go = NGUITools.AddChild(faceGrid.gameObject, prefab);
            var faceAnimation = go.GetComponent<UIChatAnimation>();
            faceAnimation.faceKey = key;
            faceAnimation.namePrefix = GameManager.Instance.LocalPBChatFaceDictionary[key];
            go.GetComponent<UISceneWidget>().OnMouseClick = FaceOnClick;
            go.SetActive(true);
        }
        faceGrid.Reposition();
    }
    void FaceOnClick(UISceneWidget widget)
    {
        string faceKey = widget.GetComponent<UIChatAnimation>().faceKey;
        ChatUIScene.Instance.ChatInput.value += faceKey;
        // The panel closes after a single pick.
        Destroy(gameObject);
    }
}
