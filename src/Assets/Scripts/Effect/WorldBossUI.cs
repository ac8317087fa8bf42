using UnityEngine;
using warprotocol;

// The world boss's screen (Prefabs/WorldBossManager/WorldBossPanel, beside its rank and rule panels): the day's big and
// small boss from the server with the life they have left and the attacks made on each, the hours from the boss table;
// an attack opens the formation for that boss (the formation asks the boss's life again and starts the battle); the
// rank button opens the damage rankings, the rule button the rewards' rules, the shop button the boss shop (which comes
// back to this screen).
public class WorldBossUI : GameBehaviour
{
    void Start()
    {
        transform.Find("FramePanel/Describe").GetComponent<UILabel>().text = GameManager.Instance.LocalPBBossSystem[1].describe;
        UIEventListener.Get(transform.Find("FramePanel/btnReturn").gameObject).onClick = OnClickReturn;
        UIEventListener.Get(transform.Find("FramePanel/btnRank").gameObject).onClick = OnClickRank;
        UIEventListener.Get(transform.Find("FramePanel/btnRule").gameObject).onClick = OnClickRule;
        UIEventListener.Get(transform.Find("FramePanel/btnShop").gameObject).onClick = OnClickShop;
        LoadNetWork();
        GameManager.Instance.NetworkManager.SendWorldBossInfoReq();
    }

    void ShowBoss(string path, int bossId, int hp, int times)
    {
        Transform boss = transform.Find(path);
        boss.Find("Name").GetComponent<UILabel>().text = GameManager.Instance.LocalPBWorldBoss[bossId].Name;
        boss.Find("Hp").GetComponent<UILabel>().text = hp.ToString();
        boss.Find("Times").GetComponent<UILabel>().text = times.ToString();
        UIEventListener.Get(boss.Find("btnAttack").gameObject).onClick = (go) => OnClickAttack(bossId, times);
    }

    void OnClickAttack(int bossId, int times)
    {
        UITodayHotPointData data = new UITodayHotPointData();
        data.WorldBossID = bossId;
        data.BattleNum = times;
        GameObject teamPanel = GameTool.Tool.LoadPrefab("Prefabs/TeamPanel/TeamPanel", UIRoot.list[0].transform);
        UIHeroPartyView partyView = teamPanel.GetComponent<UIHeroPartyView>();
        partyView.InitAddPartyUIView(HeroPartyUIView.AddWorldBoss).InitTodayHotPointData(data);
        partyView.mainObject = gameObject;
        gameObject.SetActive(false);
    }

    void OnClickRank(GameObject go)
    {
        GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.WorldBossRank], UIRoot.list[0].transform);
    }

    void OnClickRule(GameObject go)
    {
        GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.WorldBossRule], UIRoot.list[0].transform);
    }

    void OnClickShop(GameObject go)
    {
        StoreUIScene.OpenBossStore(RESOURCES_LOAD_PREFABS.WorldBossManager);
        Destroy(gameObject);
    }

    void OnClickReturn(GameObject go)
    {
        UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, gameObject);
    }

    protected override void onMessageSuccessCallback(SCPackage packet)
    {
        if (packet.head.cmd != CS_CMD.CS_REQ_CMD_WORLD_BOSS_GET_INFO_REQ)
            return;
        SCBossInfo info = packet.body.bossrsq.bossinfo;
        ShowBoss("FramePanel/BigBoss", info.bigbossid, info.bighp, GameManager.Instance.worldBossBaseInfo.bigtimes);
        ShowBoss("FramePanel/SmallBoss", info.smallbossid, info.smallhp, GameManager.Instance.worldBossBaseInfo.smalltimes);
    }
}
