/*
 * Shows a chapter's star reward boxes. It totals the stars earned across the pass panel's current
 * copy list and compares that total with the per-box thresholds parsed from the chapter's Star
 * string. From that it sets each box's sprite, spin tween and collider, plus the progress bars
 * between boxes. Holding a box for a tenth of a second pops up a tooltip listing that box's
 * rewards from the chapter's Reward string. Clicking an eligible box sends a request and stores
 * its index; the response handler then opens that box, records its threshold in the shared
 * dicStarPos and shows its items in the Obtain panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using warprotocol;
using GameData;

public class StarRewardUIScene : UIScene
{
    private UIGrid mGrid_Box;
    /// <summary>
    /// Maps each pass type to the star threshold of the last box opened for it, and is static so it
    /// outlives the panel. OnEnable and OpenBoxOnClick index it by PassUIScene.passType directly,
    /// so that entry must exist before the panel is enabled.
    /// </summary>
    public static Dictionary<int, int> dicStarPos = new Dictionary<int, int>();
    private UIGrid mGrid_RateBar;
    private UIGrid grid_Context;
    private UILabel mLabel_StarSum;
    private UISceneWidget mButton_close;
    /// <summary>
    /// Passed through to ShowContext and stays -1.
    /// </summary>
    private int flag = -1;
    private PBChapterProperty chapter;
    private List<Transform> listBox;
    private List<Transform> listBarTrans;
    /// <summary>
    /// Star thresholds per box, parsed from the chapter's Star string; it needs at least as many
    /// entries as listBox.
    /// </summary>
    private int[] starNums;
    private int starNum;
    bool isPressed = false;
    IEnumerator presseEnum;
    Transform pressedTrans;
    /// <summary>
    /// Kept between the click that sends the request and ResponseHandler, which opens this box.
    /// </summary>
    int recordIndex;//记录打开箱子的index
    Obtain obtain;

    protected override void AwakeInit()
    {
        mLabel_StarSum = Global.FindChild<UILabel>(transform, "Label_StarSum");
        mGrid_Box = Global.FindChild<UIGrid>(transform, "Grid_Box");
        mGrid_RateBar = Global.FindChild<UIGrid>(transform, "Grid_RateBar");
        grid_Context = Global.FindChild<UIGrid>(transform, "Sprite_200100/Grid_Content");
        // The reward tooltip is the grid's parent object, and it stays hidden until a box is held.
        grid_Context.transform.parent.gameObject.SetActive(false);

        listBarTrans = mGrid_RateBar.GetChildList();
        listBox = mGrid_Box.GetChildList();
        foreach (var item in listBox)
        {
            // Assigned with =, so any handler already on the box widget is replaced.
            item.GetComponent<UISceneWidget>().OnMouseClick = OpenBoxOnClick;
            item.GetComponent<UISceneWidget>().OnMousePress = HandOnPressed;

        }
    }
    void Start()
    {
        AdaptScreen();

        mButton_close = GetWidget("Button_Close");
        mButton_close.OnMouseClick += CloseOnClick;
        OnEnable();

        int id = NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();
        if (id == 51)
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(51);
        }
    }
    void HandOnPressed(UISceneWidget widget, bool isDown)
    {
        if (isDown)//按下
        {
            // Pressing starts a 0.1 s delay, and the tooltip appears only if the press is still
            // held when it ends.
            presseEnum = DownDelay(widget);
            isPressed = true;
            StartCoroutine(presseEnum);
        }
        else//抬起
        {
            isPressed = false;
            if (presseEnum != null)
            {
                // Stepping the pending iterator by hand runs the rest of DownDelay at once.
                // Because isPressed is already false, it skips ShowContext and finishes, so the
                // delayed check cannot show the tooltip after release.
                presseEnum.MoveNext();
            }
            grid_Context.transform.parent.gameObject.SetActive(false);
        }
    }
    IEnumerator DownDelay(UISceneWidget widget)
    {

        yield return new WaitForSeconds(0.1f);

        if (isPressed)
        {
            int index = mGrid_Box.GetIndex(widget.transform);
            pressedTrans = widget.transform;
            ShowContext(flag, index);
            // Cleared so a later release does not step an iterator that has already finished.
            presseEnum = null;
        }
    }
    void OnEnable()
    {
        PassUIScene passUI = UIManager.Instance.GetUI<PassUIScene>("Panel_Pass");

        starNum = 0;
        chapter = GameManager.Instance.LocalPBChapterProperty[PassUIScene.passType];
        starNums = DataManager.Instanta.StrConvertInts(chapter.Star, '|');
        grid_Context.transform.parent.gameObject.SetActive(false);
        // The star total is the sum of star over the pass panel's current copy list, so that panel
        // must already exist.
        foreach (var item in passUI.currentListCopy)
        {
            starNum += item.star;
        }
        mLabel_StarSum.text = starNum.ToString();

        int count = mGrid_Box.maxPerLine;

        int rateIndex = 0;
        int i = 0;
        for (int j = 0; j < listBox.Count; j++)
        {


            Global.FindChild<UILabel>(listBox[j], "Label").text = starNums[j].ToString();
            // How far the total is past this box's threshold; a negative value means the threshold
            // is not yet reached.
            int rate = starNum - starNums[j];
            UISprite UISprite_Box = listBox[j].Find("Sprite_Box").GetComponent<UISprite>();
            if (rate >= 0)
            {
                // A reached box whose threshold is above the last opened one is openable, so it
                // spins and takes clicks. Otherwise it was already opened, and its collider is
                // turned off.
                if (dicStarPos[PassUIScene.passType] < starNums[j])
                {
                    UISprite_Box.spriteName = GetBoxIcon(j, 2);
                    UISprite_Box.GetComponent<TweenRotation>().enabled = true;
                    listBox[j].GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    listBox[j].GetComponent<BoxCollider>().enabled = false;
                    UISprite_Box.GetComponent<TweenRotation>().enabled = false;
                    UISprite_Box.spriteName = GetBoxIcon(j, 3);
                }
            }
            else
            {
                // Unreached boxes get the state 1 sprite and keep their collider as it was;
                // OpenBoxOnClick still rejects them by star count.
                UISprite_Box.GetComponent<TweenRotation>().enabled = false;

                UISprite_Box.spriteName = GetBoxIcon(j, 1);
            }
            UISprite_Box.MakePixelPerfect();
            // The last box has no following threshold, so no bar is set after it.
            if (j >= listBox.Count - 1)
                break;

            // Bars sit only between neighbours in the same row of maxPerLine boxes, and i counts
            // finished rows. With maxPerLine 5, j=0..3 each set a bar and j=4 ends the row (i
            // becomes 1). Then j=5..8 set bars and j=9 ends the next row.
            if (j % (count - 1) != i || j == (count - 1) * i + i)
            {
                int dNum = (starNums[j + 1] - starNums[j]);
                // The bar shows how much of the gap to the next threshold is covered. With
                // thresholds 10 and 20 and a total of 15 stars, rate 5 over dNum 10 gives 0.5.
                listBarTrans[rateIndex].GetComponent<UISlider>().value = (float)rate / (float)dNum;
                rateIndex += 1;
            }
            else
            {
                i++;
            }
        }

        mGrid_Box.repositionNow = true;

    }

    /// <summary>
    /// Boxes 0–4, boxes 5–9 and all later boxes each use their own three sprites. State 1 is
    /// unreached, 2 is openable, and any other value means opened.
    /// </summary>
    private string GetBoxIcon(int index, int state)
    {
        string icon = string.Empty;
        if (index >= 0 && index <= 4)
        {
            if (state == 1)
                icon = "2006037";
            else if (state == 2)
                icon = "2006038";
            else
                icon = "2006039";
        }
        else if (index >= 5 && index <= 9)
        {
            if (state == 1)
                icon = "2006040";
            else if (state == 2)
                icon = "2006041";
            else
                icon = "2006042";
        }
        else
        {
            if (state == 1)
                icon = "2006043";
            else if (state == 2)
                icon = "2006044";
            else
                icon = "2006045";
        }
        return icon;
    }

    private void OpenBoxOnClick(UISceneWidget widget)
    {

        int index = mGrid_Box.GetIndex(widget.transform);

        // A box opens only if the total reaches its threshold, its threshold is above the last
        // opened one, and the previous box's threshold is already recorded as opened, so boxes
        // open in order. With thresholds 10, 20, 30, last opened 10 and 25 stars, box 1 passes and
        // box 2 fails on star count.
        if (starNum >= starNums[index] && dicStarPos[PassUIScene.passType] < starNums[index])
        {
            if (index != 0)
            {
                if (starNums[index - 1] <= dicStarPos[PassUIScene.passType])
                {
                    SendRequest();
                    // The server call takes passType minus one, and the index is kept so
                    // ResponseHandler knows which box to open.
                    GameManager.Instance.NetworkManager.OpenStarReward(PassUIScene.passType - 1, starNums[index]);
                    recordIndex = index;
                }
            }
            else
            {
                SendRequest();
                GameManager.Instance.NetworkManager.OpenStarReward(PassUIScene.passType - 1, starNums[index]);
                recordIndex = index;
            }
        }

    }

    /// <summary>
    /// 展示内容
    /// </summary>
    /// <param name="index"></param>
    private void ShowContext(int flag, int index)
    {
        grid_Context.transform.parent.gameObject.SetActive(true);
        // Reparenting to the held box and then resetting position and scale keeps the tooltip 70
        // units above it, whatever the box's scale.
        grid_Context.transform.parent.parent = pressedTrans;
        grid_Context.transform.parent.localPosition = new Vector3(0, 70, 0);
        grid_Context.transform.parent.localScale = Vector3.one;
        // The Reward string holds one '|' part per box. Each part is a list of ',' separated
        // entries of the form item id ':' count.
        string[] rewardArray = DataManager.Instanta.TrimEnd(chapter.Reward, '|');
        string[] everyReward = DataManager.Instanta.TrimEnd(rewardArray[index], ',');//index等于第n个宝箱;everyReward0等于当前宝箱需要的第n个数量 

        int rewardChild = grid_Context.transform.childCount;
        int disAmount = rewardChild - everyReward.Length;
        // Extra labels are destroyed from the end. Destroy takes effect at the end of the frame,
        // so GetChild below still reaches the kept labels at indices 0 to n-1.
        if (disAmount > 0)
        {
            for (int i = 0; i < disAmount; i++)
            {
                Destroy(grid_Context.GetChild(rewardChild - 1 - i).gameObject);
            }
        }
        else
        {
            // Missing labels are cloned from the first child, so the grid must always keep at
            // least one label.
            GameObject obj = grid_Context.GetChild(0).gameObject;
            for (int i = 0; i < -disAmount; i++)
            {
                NGUITools.AddChild(grid_Context.gameObject, obj);
            }
        }
        int maxWidth = 0;
        for (int i = 0; i < everyReward.Length; i++)
        {
            int[] rewardInfo = DataManager.Instanta.StrConvertInts(everyReward[i], ':');
            UILabel label = grid_Context.GetChild(i).GetComponent<UILabel>();

            PBItemProperty item;
            item = GameManager.Instance.LocalPBItemDictionary[rewardInfo[0]];
            label.text = item.Name + " X" + rewardInfo[1];
            label.color = ExtraHelper.GetPropQuality(rewardInfo[0]);

            if (label.width > maxWidth)
            {
                maxWidth = label.width;
            }
        }
        grid_Context.repositionNow = true;
        UISprite sprite = grid_Context.GetComponentInParent<UISprite>();
        float height = GetGrid_ContentHeight(everyReward.Length);
        // The background is padded by 50 beyond the widest label and beyond the grid's computed
        // height.
        sprite.height = (int)height + 50;
        sprite.width = maxWidth + 50;
    }
    /// <summary>
    /// 得到奖品框中Grid_content的高度
    /// </summary>
    private float GetGrid_ContentHeight(int gridChildCount)
    {
        int childNum = gridChildCount;
        int maxNumberPerLine = grid_Context.maxPerLine;
        // A maxPerLine of 0 is treated as one item per row.
        if (maxNumberPerLine == 0)
        {
            maxNumberPerLine = 1;
        }
        int loop = Mathf.CeilToInt(childNum / (float)maxNumberPerLine);
        float cellHeight = grid_Context.cellHeight;
        // With 5 items, 2 per line and cellHeight 30, there are 3 rows and the height is 2 × 30 +
        // 24 = 84.
        float hi = (loop - 1) * cellHeight + 24;
        return hi;
    }

    void OpenBox(int index)
    {
        grid_Context.transform.parent.gameObject.SetActive(false);
        // Recording the threshold here is what lets the next box in order pass OpenBoxOnClick.
        dicStarPos[PassUIScene.passType] = starNums[index];
        listBox[index].GetComponent<BoxCollider>().enabled = false;
        UISprite UISprite_Box = listBox[index].Find("Sprite_Box").GetComponent<UISprite>();
        listBox[index].localScale = Vector3.one;
        UISprite_Box.spriteName = GetBoxIcon(index, 3);
        UISprite_Box.MakePixelPerfect();
        UISprite_Box.GetComponent<TweenRotation>().enabled = false;
        UISprite_Box.MakePixelPerfect();
        mGrid_Box.repositionNow = true;
        string[] rewardArray = DataManager.Instanta.TrimEnd(chapter.Reward, '|');
        string[] everyReward = DataManager.Instanta.TrimEnd(rewardArray[index], ',');//index等于第n个宝箱;everyReward0等于当前宝箱需要的第n个数量  


        GameManager.Instance.AudioManager.PlaySoundEffect("Copy_StarbonusOpen");
        // The Obtain panel receives this box's raw 'id:count' entries.
        Obtain obtain = UIManager.Instance.SetVisible<Obtain>("Obtain", true, false);
        obtain.ShowItem(everyReward);

        SetVisible(false);
        SetVisible(true);
        // Refreshes that panel's labels from the current UserInfo after the reward.
        UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo").RefreshWealthLabel();
        UIManager.Instance.GetUI<InterfaceUIScene>("Panel_InterfaceButton").RotationTween();

    }

    IEnumerator FlushGrid()
    {
        // Waits one frame, then toggles the Obtain reward grid's object and component so it lays
        // itself out again.
        yield return null;
        if (obtain != null)
        {
            obtain.gridReward.gameObject.SetActive(false);
            obtain.gridReward.gameObject.SetActive(true);
            obtain.gridReward.repositionNow = true;
            obtain.gridReward.enabled = false;
            obtain.gridReward.enabled = true;
        }
    }
    protected override void ResponseHandler(SCPackage package)
    {
        // Any response reaching this scene opens the box saved in recordIndex by the last accepted
        // click.
        OpenBox(recordIndex);
    }
    void OnDestroy()
    {
        mGrid_Box = null;
        mGrid_RateBar = null;
        grid_Context = null;
        mLabel_StarSum = null;
        mButton_close = null;
    }

    public void NewGuideEvent(UISceneWidget widget)
    {
        // Lets the guide open a box through the same checks as a player click.
        OpenBoxOnClick(widget);
    }
}
