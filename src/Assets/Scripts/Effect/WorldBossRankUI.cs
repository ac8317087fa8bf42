/*
 * Shows world boss damage rankings in two tabs, one for individual players and one for groups.
 * Start looks up the grids and tab buttons, fills the localized labels, selects the individual tab
 * and sends the individual rank request. The requests are chained: when the individual reply
 * arrives, onMessageSuccessCallback stores its list, starts CreateSelfList, and only then sends
 * the group rank request, whose reply feeds CreateGroupList. Tab clicks never rebuild rows; they
 * only change which grid is active and swap the button sprites, and curRankStyle lets a click on
 * the already selected tab return at once.
 */
using UnityEngine;
using System.Collections;
using warprotocol;
using System.Collections.Generic;
using GameData;

public class WorldBossRankUI : GameBehaviour
{
    /// <summary>
    /// Parents for the rank rows; looked up in Start and cleared in OnDestroy.
    /// </summary>
    private UIGrid selfGrid;
    private UIGrid groupGrid;

    /// <summary>
    /// Row prefabs assigned in the inspector: rankItem1 is cloned for individual rows, rankItem2
    /// for group rows.
    /// </summary>
    public GameObject rankItem1;
    public GameObject rankItem2;
    /// <summary>
    /// Tab buttons whose UISprite and UIButton normal sprite are swapped by SwitchSelfRank.
    /// </summary>
    Transform selfTransform;
    Transform groupTransform;

    private enum RANK_STYLE
    {
        SELF = 1,//个人
        GROUP = 2,//联盟 
    };
    List<SCBossSelfRank> selfRankList;
    List<SCBossGroupRank> groupRankList;
    /// <summary>
    /// Starts at SELF to match the SwitchSelfRank(false) call in Start; the click handlers compare
    /// against it.
    /// </summary>
    int curRankStyle = (int)RANK_STYLE.SELF;

    void Start()
    {
        selfGrid = transform.Find("FramePanel/BgContainer/SelfRankList/Grid").GetComponent<UIGrid>();
        groupGrid = transform.Find("FramePanel/BgContainer/GroupRankList/Grid").GetComponent<UIGrid>();
        selfTransform = transform.Find("FramePanel/BgContainer/HonorBtn");
        groupTransform = transform.Find("FramePanel/BgContainer/GroupBtn");
        transform.Find("FramePanel/BgContainer/HonorBtn/HonorName").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_selfRankBtn");
        transform.Find("FramePanel/BgContainer/GroupBtn/Name").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_groudRankBtn");
        transform.Find("FramePanel/BgContainer/TitleLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_rankTitle");
        // Must follow the lookups above, because SwitchSelfRank dereferences both grids and both
        // button transforms.
        SwitchSelfRank(false);
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendWorldBossSelfRankInfoReq();
    }

    IEnumerator CreateSelfList()
    {
        if (selfGrid == null || selfRankList == null)
            yield return null;

        // One-based position of the row, taken from the order of the server list.
        int count = 1;
        foreach (SCBossSelfRank rank in selfRankList)
        {
            string groupStr = string.Empty;
            // An empty group name leaves GroupLabel blank; otherwise it is wrapped in angle
            // brackets, e.g. "Alpha" becomes "<Alpha>".
            if (rank.groupname.Length > 0)
                groupStr = "<" + rank.groupname + ">";
            GameObject go = NGUITools.AddChild(selfGrid.gameObject, rankItem1);
            go.name = "killerItemaA" + rank.uid.ToString();
            go.transform.Find("IconContainer/Icon").GetComponent<UISprite>().spriteName = rank.res.ToString();
            // (count - 1) % 3 gives offsets 0, 1, 2 for ranks 1 to 3, so rank 1 uses 200583 and
            // rank 3 uses 200585; from rank 4 the offsets repeat, but that image is hidden below.
            go.transform.Find("RankImg").GetComponent<UISprite>().spriteName = (200583 + (count - 1) % 3).ToString();
            go.transform.Find("RankLabel").GetComponent<UILabel>().text = count.ToString();
            go.transform.Find("NameLabel").GetComponent<UILabel>().text = rank.name;
            go.transform.Find("LevelLabel").GetComponent<UILabel>().text = "LV " + rank.lv.ToString();
            go.transform.Find("GroupLabel").GetComponent<UILabel>().text = groupStr;
            go.transform.Find("PowerLabel").GetComponent<UILabel>().text = rank.fc.ToString();
            go.transform.Find("HurtLabel").GetComponent<UILabel>().text = rank.allhp.ToString();
            go.transform.Find("PowerTitleLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_totalPower");
            go.transform.Find("HurtTitleLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_totalHurt");

            // Ranks 1 to 3 keep the image and hide the number; later ranks show the number and
            // hide the image.
            if (count > 3)
                go.transform.Find("RankImg").GetComponent<UISprite>().gameObject.SetActive(false);
            else
                go.transform.Find("RankLabel").GetComponent<UILabel>().gameObject.SetActive(false);
            count++;
        }
        // Runs after all rows are added, so the grid lays out the complete list.
        selfGrid.Reposition();
    }

    IEnumerator CreateGroupList()
    {
        if (null == groupRankList || null == groupGrid)
            yield return null;

        int count = 1;
        foreach (SCBossGroupRank rank in groupRankList)
        {
            string groupIcon = string.Empty;
            // The group icon comes from the equipment config entry keyed by rank.res; it stays
            // empty when that entry is null.
            if (GameManager.Instance.LocalPBEquipDictionary[rank.res] != null)
            {
                groupIcon = GameManager.Instance.LocalPBEquipDictionary[rank.res].Resources;
            }
            GameObject go = NGUITools.AddChild(groupGrid.gameObject, rankItem2);
            go.name = "killerItemG" + rank.groupid.ToString();
            go.transform.Find("IconContainer/Icon").GetComponent<UISprite>().spriteName = groupIcon;
            go.transform.Find("RankImg").GetComponent<UISprite>().spriteName = (200583 + (count - 1) % 3).ToString();
            go.transform.Find("RankLabel").GetComponent<UILabel>().text = count.ToString();
            // Builds name and level on one line, e.g. name "Alpha" at level 5 gives "<Alpha>  LV
            // 5".
            go.transform.Find("NameLabel").GetComponent<UILabel>().text = "<" + rank.name + ">  LV " + rank.lv.ToString();
            go.transform.Find("GroupLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_president") + " " + rank.owner;
            go.transform.Find("HurtLabel").GetComponent<UILabel>().text = rank.allhp.ToString();
            go.transform.Find("HurtTitleLabel").GetComponent<UILabel>().text = GameManager.Instance.GetLanguageString("WorldBossRankUI_totalHurt");
            if (count > 3)
                go.transform.Find("RankImg").GetComponent<UISprite>().gameObject.SetActive(false);
            else
                go.transform.Find("RankLabel").GetComponent<UILabel>().gameObject.SetActive(false);
            count++;
        }
        groupGrid.Reposition();
    }

    void Update()
    {
    }

    /// <summary>
    /// flag true shows the group grid and gives the group button sprites[1] and the individual
    /// button sprites[0]; false does the reverse.
    /// </summary>
    void SwitchSelfRank(bool flag)
    {
        string[] sprites = new string[] { "200764", "200593" };
        groupGrid.gameObject.SetActive(flag);
        selfGrid.gameObject.SetActive(!flag);
        groupTransform.GetComponent<UISprite>().spriteName = sprites[flag ? 1 : 0];
        groupTransform.GetComponent<UIButton>().normalSprite = sprites[flag ? 1 : 0];
        selfTransform.GetComponent<UISprite>().spriteName = sprites[flag ? 0 : 1];
        selfTransform.GetComponent<UIButton>().normalSprite = sprites[flag ? 0 : 1];
    }

    public void OnClickGroupButton()
    {
        if (curRankStyle == (int)RANK_STYLE.GROUP)
            return;

        curRankStyle = (int)RANK_STYLE.GROUP;
        SwitchSelfRank(true);
    }

    public void OnClickHonorButton()
    {
        if (curRankStyle == (int)RANK_STYLE.SELF)
            return;

        curRankStyle = (int)RANK_STYLE.SELF;
        SwitchSelfRank(false);
    }

    public void OnClickCloseButton()
    {
        // Destroying the panel triggers OnDestroy below.
        Destroy(gameObject);
    }


    void OnDestroy()
    {
        rankItem1 = null;
        rankItem2 = null;
        selfGrid = null;
        groupGrid = null;
        selfTransform = null;
        groupTransform = null;

        // Runs after the fields above are cleared, so the prefabs and widgets they held are no
        // longer referenced by this component.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Dispatches on the reply command; any other command is ignored.
    /// </summary>
    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        switch (packet.head.cmd)
        {
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_SELF_RANK_INFO_REQ:
                {
                    selfRankList = packet.body.bossrsq.selfrank;
                    StartCoroutine(CreateSelfList());
                    LoadNetWork();
                    // Sent only after the individual reply, so the group list is always requested
                    // second.
                    GameManager.Instance.NetworkManager.SendWorldBossGroupRankInfoReq();
                }
                break;
            case CS_CMD.CS_REQ_CMD_WORLD_BOSS_GROUP_RANK_INFO_REQ:
                {
                    groupRankList = packet.body.bossrsq.grouprank;
                    StartCoroutine(CreateGroupList());
                }
                break;
        }
    }
}
