/*
 * Shows world boss rules: ranking reward tables, the player's own and group rank, and a list of
 * small bosses with their killers, reward items and claim buttons. Start fills the reward tables
 * from local config alone, then requests reward info. The reply stores bossRewardInfo, rebuilds
 * the small boss list and writes the rank labels. A claim button carries its status index in its
 * name; OnClickButton keeps that index in reqId and sends the claim, and the success reply marks
 * the entry claimed, shows the obtained items and rebuilds the list.
 */
using UnityEngine;
using System.Collections;
using warprotocol;
using GameData;
using System.Collections.Generic;

public class WorldBossRuleUI : GameBehaviour
{
    UIScrollView list;
    private UIGrid killerGrid;
    /// <summary>
    /// Server reward info; its status array is indexed in the iteration order of LocalPBWorldBoss
    /// values. Stays null until the first reply.
    /// </summary>
    private SCBossReward bossRewardInfo;
    public GameObject killerItem;
    private UILabel selfRankLabel;
    private UILabel groupRankLabel;
    private GameObject reqItem;
    /// <summary>
    /// Public index limit: entries below it show the killer name, and only entries below it minus
    /// one get an active claim button.
    /// </summary>
    public int curSmallBossId = 1;
    /// <summary>
    /// Index of the last claim request, stored by OnClickButton and read back in the claim reply.
    /// </summary>
    private int reqId = 0;

    void Start()
    {
        list = transform.Find("FramePanel/BgContainer/RewardView").GetComponent<UIScrollView>();
        killerGrid = transform.Find("FramePanel/BgContainer/RewardView/Grid").GetComponent<UIGrid>();
        selfRankLabel = transform.Find("FramePanel/BgContainer/RankView/Table/HeadItem/PrivateRankLabel").GetComponent<UILabel>();
        groupRankLabel = transform.Find("FramePanel/BgContainer/RankView/Table/HeadItem/GroupRankLabel").GetComponent<UILabel>();
        // The reward tables need only local config, so they are built before any reply.
        CreateRankList();
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendWorldBossRewardInfoReq();
    }

    IEnumerator CreateKillList()
    {
        if (null == killerGrid)
            yield return null;

        // Removes old rows immediately rather than at frame end, so the childCount check below
        // counts only the rows built in this pass.
        while (killerGrid.transform.childCount > 0)
            DestroyImmediate(killerGrid.transform.GetChild(0).gameObject);

        // Advances for every boss value, shown or not, so it stays aligned with the status array
        // and can serve as the button name.
        int count = 0;
        foreach (PBWorldBossProperty pb in GameManager.Instance.LocalPBWorldBoss.Values)
        {
            // Only type 1 bosses whose status flag is 0 get a row; an entry set to 1 after a claim
            // drops out on the next rebuild.
            if (pb.Type == 1 && bossRewardInfo.status[count].flag == 0)
            {
                string name = string.Empty;
                // With curSmallBossId 3, indexes 0 to 2 show the killer name, but only 0 and 1
                // pass count < 2 and get an active button.
                if (count < curSmallBossId)
                    name = bossRewardInfo.status[count].name;

                GameObject go = NGUITools.AddChild(killerGrid.gameObject, killerItem);
                GameObject btn = go.transform.Find("GetBtn").gameObject;
                btn.transform.Find("GetName").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRuleUI_getBtn");
                go.name = pb.ID.ToString();
                // The button name is the status index that OnClickButton parses into reqId.
                btn.name = count.ToString();
                go.transform.Find("NameLabel").GetComponent<UILabel>().text = pb.Name;
                go.transform.Find("KillerLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRuleUI_killer") + name;
                btn.SetActive((count < curSmallBossId - 1 && bossRewardInfo.status[count].flag == 0) ? true : false);
                UIEventListener.Get(btn).onClick = OnClickButton;
                // Rewards are "id:amount" pairs joined by '|'; at most four go into ItemIcon1 to
                // ItemIcon4, and an id missing from the item dictionary leaves its slot unchanged.
                string[] rewards = pb.Reward.Split('|');
                for (int i = 0; i < 4; i++)
                {
                    if (rewards.Length <= i)
                        break;

                    string[] value = rewards[i].Split(':');
                    int reward_id = int.Parse(value[0]);
                    if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(reward_id))
                    {
                        string icon = GameManager.Instance.LocalPBItemDictionary[reward_id].Icon;
                        // {0:d} formats the slot number, e.g. i = 0 gives
                        // "ItemContainer/ItemIcon1".
                        string nodename = string.Format("ItemContainer/ItemIcon{0:d}", i + 1);
                        go.transform.Find(nodename + "/NumLabel").GetComponent<UILabel>().text = value[1];
                        UISprite sp = go.transform.Find(nodename).GetComponent<UISprite>();
                        sp.spriteName = icon;
                        sp.gameObject.SetActive(true);
                    }
                }
            }
            count++;
        }
        killerGrid.repositionNow = true;
        // With fewer than four rows the scroll view is disabled; otherwise it is enabled.
        if (killerGrid.transform.childCount < 4)
        {
            list.enabled = false;
        }
        else
        {
            list.enabled = true;
        }
    }

    /// <summary>
    /// Reads reward config at key baseIndex + index, writes the rank range into the row
    /// ItemGrid{sName}{index + 1}, and fills one item slot per reward pair whose id is in the item
    /// dictionary.
    /// </summary>
    void SetOneRankInfo(int index, string sName, int baseIndex)
    {
        string reward = GameManager.Instance.LocalPBWorldReward[baseIndex + index].Creward;
        string[] values = reward.Split('|');
        int bossUp = GameManager.Instance.LocalPBWorldReward[baseIndex + index].BossUp;
        int bossDown = GameManager.Instance.LocalPBWorldReward[baseIndex + index].BossDown;
        string rankStr = string.Empty;
        // A single rank uses ruleRank1 with one placeholder; a range uses ruleRank2 with both
        // bounds, e.g. 4 and 10.
        if (bossUp == bossDown)
            rankStr = string.Format(GameManager.Instance.GetLanguageString("WorldBossRuleUI_ruleRank1") + " ", bossUp);
        else
            rankStr = string.Format(GameManager.Instance.GetLanguageString("WorldBossRuleUI_ruleRank2"), bossUp, bossDown);

        transform.Find("FramePanel/BgContainer/RankView/Table/ItemGrid" + sName + (index + 1) + "/RankLabel").GetComponent<UILabel>().text = rankStr;
        for (int i = 0; i < values.Length; i++)
        {
            string[] single = values[i].Split(':');
            int itemId = int.Parse(single[0]);
            if (GameManager.Instance.LocalPBItemDictionary.ContainsKey(itemId))
            {
                string iconName = GameManager.Instance.LocalPBItemDictionary[itemId].Icon;
                Transform trans = transform.Find(string.Format("FramePanel/BgContainer/RankView/Table/ItemGrid" + sName + "{0:d}/Grid/Item{1:d}", index + 1, i + 1));
                UIWidget widget = trans.GetComponent<UIWidget>();
                UISprite sprite = widget.transform.Find(string.Format("Icon")).GetComponent<UISprite>();
                UILabel label = widget.transform.Find(string.Format("NumLabel")).GetComponent<UILabel>();
                // Item ids 1, 2 and 6 use the id itself as the sprite name instead of the
                // configured icon.
                if (itemId == 1 || itemId == 2 || itemId == 6)
                {
                    iconName = itemId.ToString();
                }
                sprite.spriteName = iconName;
                label.text = single[1] + "  ";
                widget.gameObject.SetActive(true);
            }
        }
    }

    void CreateRankList()
    {
        // Group rows read keys 500 to 502 into ItemGridG1 to G3; player rows read keys 1 to 15
        // into ItemGridP1 to P15.
        int count = 3;
        for (int i = 0; i < count; i++)
        {
            SetOneRankInfo(i, "G", 500);
        }
        count = 15;
        for (int i = 0; i < count; i++)
        {
            SetOneRankInfo(i, "P", 1);
        }
    }

    void ShowRank()
    {
        if (null == bossRewardInfo)
        {
            return;
        }

        // A rank of zero or less shows the no-rank text; otherwise the rank fills the format
        // placeholder.
        if (bossRewardInfo.myrank <= 0)
        {
            if (selfRankLabel != null)
                selfRankLabel.text = GameManager.Instance.GetLanguageString("WorldBossRuleUI_noSlefRank");
        }
        else
        {
            if (selfRankLabel != null)
                selfRankLabel.text = string.Format(GameManager.Instance.GetLanguageString("WorldBossRuleUI_mySlefRank"), bossRewardInfo.myrank);
        }
        if (bossRewardInfo.grouprank <= 0)
        {
            if (groupRankLabel != null)
                groupRankLabel.text = GameManager.Instance.GetLanguageString("WorldBossRuleUI_noGroudRank");
        }
        else
        {
            if (groupRankLabel != null)
                groupRankLabel.text = string.Format(GameManager.Instance.GetLanguageString("WorldBossRuleUI_myGroudRank"), bossRewardInfo.grouprank);
        }
    }

    private void OnClickButton(GameObject go)
    {
        Debug.Log("request get samll reward" + go.name);
        // Kept for the claim reply, which needs the index that was clicked.
        reqId = int.Parse(go.name);
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendWorldBossGetSmallBossRewardReq(reqId);
    }

    public void OnClickClose()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        list = null;
        killerGrid = null;
        killerItem = null;
        selfRankLabel = null;
        groupRankLabel = null;
        reqItem = null;

        Resources.UnloadUnusedAssets();
    }

    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_REARD_INFO_REQ:
                {
                    bossRewardInfo = packet.body.bossrsq.rewardinfo;
                    StartCoroutine(CreateKillList());
                    ShowRank();
                }
                break;
            //领取小boss奖励成功
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_GET_SMALL_BOSS_REWARD:
                {
                    // Marks the entry as claimed so CreateKillList leaves it out when it rebuilds.
                    bossRewardInfo.status[reqId].flag = 1;
                    // Config keys are taken as index + 1, so status index 0 reads boss key 1.
                    PBWorldBossProperty worldBoss = GameManager.Instance.LocalPBWorldBoss[reqId + 1];
                    string[] rewards = worldBoss.Reward.Split('|');
                    // Passes the raw "id:amount" pairs from config to the Obtain panel to show
                    // what was received.
                    UIManager.Instance.SetVisible<Obtain>("Obtain", true, false).ShowItem(rewards);
                    StartCoroutine(CreateKillList());
                }
                break;
        }
    }
}
