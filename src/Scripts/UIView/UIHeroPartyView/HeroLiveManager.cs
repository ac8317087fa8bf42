/*
 * Keeps a stack of battle-result rows: each result becomes a new child row on top, and all rows
 * are re-laid out by list index; at four rows the oldest fades out and is dropped.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = XTool.XDebug;

public class HeroLiveManager : MonoBehaviour
{
    [SerializeField]
    private HeroLiveItem itemPrefab;
    private List<HeroLiveItem> LiveItemList = new List<HeroLiveItem>(18);
    private float[] Positions = new float[4] { -166f, -88, -10, 68 };

    private void Awake()
    {
        if (Config.IsIphoneX)
        {
            UIWidget widget = GetComponent<UIWidget>();
            widget.leftAnchor.absolute = 100;
            widget.rightAnchor.absolute = 300;
        }
    }
    private void OnDestroy()
    {
        itemPrefab = null;
        for (int i = 0; i < LiveItemList.Count; i++)
        {
            LiveItemList[i] = null;
        }
        LiveItemList = null;
        Positions = null;
    }
    public void AddHeroLiveInfo(BattleSystemMachine.BattleLiveProperty liveProp)
    {
        if (liveProp == null)
            return;
        GameObject go = NGUITools.AddChild(gameObject, itemPrefab.gameObject);
        HeroLiveItem item = go.GetComponent<HeroLiveItem>();
        item.InitUI(liveProp);
        // Index 0 is newest, so with four rows their y values are -166, -88, -10 and 68.
        LiveItemList.Insert(0, item);
        for (int i = 0, max = LiveItemList.Count; i < max; i++)
        {
            LiveItemList[i].transform.localPosition = new Vector3(17, Positions[i], 0);
            LiveItemList[i].gameObject.SetActive(true);
        }
        // Trimming at four keeps the list within Positions' four slots; the dropped row stays
        // visible at 68 while it fades.
        if (LiveItemList.Count == 4)
        {
            LiveItemList[LiveItemList.Count - 1].Dispose();
            LiveItemList.RemoveAt(LiveItemList.Count - 1);
        }
    }

}
