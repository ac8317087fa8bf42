/*
 * Shows a popup of obtained rewards, given as id/count pairs built from protocol items, "id:count"
 * strings or int arrays. The static ShowItemOrHero splits ids in 110001–119999 off to the enlist
 * scene first, and the remaining props appear here once that scene closes. The static fields
 * listProp and _closeCallback carry the pending props and the caller's handler between the entry
 * point and the close handler, and are cleared after use. ShowItem merges duplicate ids, grows or
 * shrinks the grid to match, fills each cell, then starts two coroutines that run a frame later to
 * reposition the grid and resize the backing texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Obtain : UIScene
{
    public UISprite sprite_Hero;
    public UIGrid gridReward;
    UITexture texture;
    UIPanel panel;

    #region override方法
    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;

        sprite_Hero = Global.FindChild<UISprite>(transform, "Sprite_Hero");
        gridReward = Global.FindChild<UIGrid>(transform, "Reward");
        texture = Global.FindChild<UITexture>(transform, "Textrue");
        panel = Global.FindChild<UIPanel>(transform, "Textrue/Scroll View");

        int step = NewerGuider.PlayerOpenModelGuideHelp.mInstance.GetGuideSetup();

        // Only at guide step 52 does opening this popup advance the battle-model guide.
        if (step == 52)
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup (52);
        }
    }

    void Start()
    {
        AdaptScreen();
    }
    #endregion

    #region 公共方法

    /// <summary>
    /// 显示物品
    /// </summary>
    public void ShowItem(List<warprotocol.OneItem> listItem, string reason = "")
    {
        List<int[]> list = new List<int[]>();
        foreach (warprotocol.OneItem item in listItem)
        {
            list.Add(new int[] { item.id, item.num });
        }

        ShowItem(list, false, reason);
    }

    static List<int[]> listProp;
    static UIScene.Handler _closeCallback;
    /// <summary>
    /// 显示物品或武将
    /// </summary>
    public static void ShowItemOrHero(List<warprotocol.OneItem> listItem, UIScene.Handler closeCallback = null, string reason = "")
    {
        List<int[]> list = new List<int[]>();
        foreach (warprotocol.OneItem item in listItem)
        {
            list.Add(new int[] { item.id, item.num });
        }

        ShowItemOrHero(list, closeCallback, reason);
     
    }


    public static void ShowItemOrHero(List<int[]> listItem, UIScene.Handler closeCallback = null, string reason = "")
    {
        // Stored before branching because the close handler, called now or when the enlist scene
        // closes, passes it on.
        _closeCallback = closeCallback;

        List<int> ListId = new List<int>();
        listProp = new List<int[]>();
        foreach (int[] rewardItem in listItem)
        {
            int propId = rewardItem[0];
            //武将
            if (110001 <= propId && propId <= 119999)
            {
                ListId.Add(propId);
            }
            //道具
            else
            {
                listProp.Add(rewardItem);
            }
        }

        if (ListId.Count == 0)
        {
            // With no heroes, the close handler runs at once, so props are shown without the
            // enlist scene.
            SumRechargeGeneralEnlistCloseHandle(reason);
        }
        else
        {
            EnlistSucceedUIScene uiScene = UIManager.Instance.SetVisible<EnlistSucceedUIScene>("Panel_EnlistSucceed", true, false);
            uiScene.ShowHero(ListId.ToArray());
            
            // The prop popup opens only after the enlist scene closes and calls this handler.
            uiScene.closeHandler = SumRechargeGeneralEnlistCloseHandle;
        }
    }




    static void SumRechargeGeneralEnlistCloseHandle(string reason = "")
    {
        // With nothing left to show, the caller's callback fires right away with an empty string
        // and is cleared.
        if (listProp == null || listProp.Count == 0)
        {
            if (_closeCallback != null)
            {
                _closeCallback(string.Empty);
            }
            _closeCallback = null;

            return;

        }

        //显示物品
        Obtain uiScene = UIManager.Instance.SetVisible<Obtain>("Obtain", true, false);
        // The caller's callback now fires when this popup closes, and both statics are reset so a
        // later call starts fresh.
        uiScene.closeHandler = _closeCallback;
        uiScene.ShowItem(listProp, false, reason);

        listProp = null;
        _closeCallback = null;
    }

    public void ShowItem(List<int[]> intss, bool isCityShop = false, string reason = "")
    {
        intss = MergerSameItem(intss);



        sprite_Hero.gameObject.SetActive(false);
        int childCount = gridReward.transform.childCount;
        int gridChildAmount = childCount;
        // Surplus cells are destroyed from the last one backward until the child count equals the
        // merged item count.
        for (int i = childCount; intss.Count < i; i--)
        {
            GameObject go = gridReward.GetChild(i - 1).gameObject;
            gridReward.RemoveChild(go.transform);
            Destroy(go);

            gridChildAmount--;
        }

        // The first cell is the template, and missing cells are appended as clones of it.
        GameObject template = gridReward.GetChild(0).gameObject;
        for (int i = gridChildAmount; i < intss.Count; ++i)
        {
            NGUITools.AddChild(gridReward.gameObject, template);
            gridChildAmount++;
        }

        // Repositioning waits a frame so the clones and destroyed cells have settled.
        StartCoroutine(FlushGrid());

        for (int i = 0; i < intss.Count; i++)
        {
            int[] ints = intss[i];
            string spriteName = ExtraHelper.PutItem(ints, isCityShop, reason);

            UILabel label = Global.FindChild<UILabel>(gridReward.transform.GetChild(i), "Label_Name");
            UISprite Icon = gridReward.transform.GetChild(i).Find("Sprite_Icon").GetComponent<UISprite>();
            // The one shared sprite_Hero is reparented into this hero cell and centered, and the
            // cell's normal icon is blanked.
            if (110001 <= ints[0] && ints[0] <= 119999)
            {
                GameData.PBGeneralsProperty tempPBGeneralPropertytyArray = GameManager.Instance.LocalPBGeneralsDictionary[ints[0]];
                label.text = tempPBGeneralPropertytyArray.Name;

                Icon.spriteName = string.Empty;
                sprite_Hero.gameObject.SetActive(true);
                sprite_Hero.spriteName = spriteName;
                sprite_Hero.transform.parent = gridReward.transform.GetChild(i);
                sprite_Hero.transform.localPosition = Vector3.zero;
            }
            else if (150001 <= ints[0] && 159999 >= ints[0])
            {
                // Ids 150001–159999 take both icon and name from GetIconById, whose first element
                // is the sprite and second the name.
                string[] strKeeperValue = ExtraHelper.GetIconById(ints[0]);
                Icon.spriteName = strKeeperValue[0];
                label.text = strKeeperValue[1];
            }
            else
            {
                if (!GameManager.Instance.LocalPBItemDictionary.ContainsKey(ints[0]))
                {
                    // Ids missing from the item table skip the rest of the loop, so that cell's
                    // count and color are not set.
                    continue;
                }

                GameData.PBItemProperty tempPBItemProperty = GameManager.Instance.LocalPBItemDictionary[ints[0]];
                Icon.spriteName = spriteName;

                // For type 9 items, the first "id:count" entry of RewardID sets the displayed
                // count and the name, e.g. an entry "150002:5" shows 5 with the name of 150002;
                // this writes into the shared int array.
                if (tempPBItemProperty.Type == 9)
                {

                    string[] tempArray = DataManager.Instanta.TrimEnd(tempPBItemProperty.RewardID, '|');
                    int[] tempIntssTwo = DataManager.Instanta.StrConvertInts(tempArray[0], ':');
                    ints[1] = tempIntssTwo[1];

                    string[] strKeeperValue = ExtraHelper.GetIconById(tempIntssTwo[0]);
                    label.text = strKeeperValue[1];
                }
                else
                {
                    label.text = tempPBItemProperty.Name;
                }
            }
            // The count is written to the first UILabel found under the cell.
            gridReward.transform.GetChild(i).GetComponentInChildren<UILabel>().text = ints[1].ToString();
            label.color = ExtraHelper.GetPropQuality(ints[0]);
        }

        StartCoroutine(ReTextrueSize());

        // The wealth panel is refreshed only if it is currently available.
        WealthInfoUIScene wealthInfoUIScene = UIManager.Instance.GetUI<WealthInfoUIScene>("Panel_WealthInfo");
        if (wealthInfoUIScene != null)
        {
            wealthInfoUIScene.RefreshWealthLabel();
        }
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// Keeps the last occurrence of each id and adds earlier duplicates' counts into it, e.g.
    /// [{1,2},{5,1},{1,3}] gives [{1,5},{5,1}]; the input list and the kept arrays are modified in
    /// place, and the order comes out reversed.
    /// </summary>
    public static List<int[]> MergerSameItem(List<int[]> intss)
    {
       
        List<int[]> tintss = new List<int[]>();
        for (int i = intss.Count - 1; i >= 0; i--)
        {
            if (tintss.FindIndex(p => p[0] == intss[i][0]) == -1)
            {
                tintss.Add(intss[i]);
                intss.RemoveAt(i);
            }
        }

        for (int i = 0; i < intss.Count; i++)
        {
            int[] itt = tintss.Find(p => p[0] == intss[i][0]);
            itt[1] += intss[i][1];
        }
        return tintss;
    }
    /// <summary>
    /// 刷新UITexture大小
    /// </summary>
    /// <returns></returns>
    IEnumerator ReTextrueSize()
    {
        // Waits one frame so the grid's new child count is in place before measuring.
        yield return null;
        float finalSize = gridReward.GetComponent<DragScrollLimit>().finalSize;
        float viewSize_Y = GetGridHeight();
        //长宽 在当前基础上 + 16,可根据实际情况调整
        int size = (int)Mathf.Clamp(viewSize_Y + 100, 0, finalSize + 16);
        texture.height = size;
    }

    public void ShowItem(string[] reward)
    {
        List<int[]> list = new List<int[]>();
        foreach (string prop in reward)
        {
            // Each entry is parsed as "id:count" into an int pair.
            list.Add(DataManager.Instanta.StrConvertInts(prop, ':'));
        }

        ShowItem(list, false, string.Empty);
    }
    #endregion

    #region 私有方法
    IEnumerator FlushGrid()
    {
        yield return null;
        // Toggling the object active and the component enabled forces the NGUI grid to lay out its
        // changed children again.
        gridReward.gameObject.SetActive(false);

        gridReward.gameObject.SetActive(true);
        gridReward.repositionNow = true;
        gridReward.enabled = false;
        gridReward.enabled = true;
    }

    float GetGridHeight()
    {
        int gridChildAmount = gridReward.transform.childCount;
        // Rows are children divided by maxPerLine, rounded up, and height is (rows−1)·cellHeight +
        // itemSize, e.g. 7 cells, 4 per line, cellHeight 120 and itemSize 100 give 2 rows and 220.
        int lin = Mathf.CeilToInt((float)gridChildAmount / gridReward.maxPerLine);
        float itemHeight = gridReward.cellHeight;
        int itemSize = gridReward.GetComponent<DragScrollLimit>().itemSize;
        float viewSize_Y = (lin - 1) * itemHeight + itemSize;
        return viewSize_Y;
    }
    #endregion

    void OnDestroy()
    {
        // Clears the cached widget references when the popup is destroyed.
        sprite_Hero = null;
        gridReward = null;
        texture = null;
        panel = null;
    }
}
