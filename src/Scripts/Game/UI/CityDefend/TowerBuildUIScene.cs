/*
 * Lists the buildable towers, which are the arms entries with Speed 0, as TowerItem rows, and
 * sends the build or replace request for the row that is clicked. AwakeInit creates one row per
 * entry, and OnEnable refills the rows with stats, cost and lock state. The static towerId,
 * buildPos and flag carry the request to CityDefendMainUIScene.ResponseHandler, which reads them
 * when the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class TowerBuildUIScene : UIScene
{
    private UIGrid grid_Tower;

    private List<GameData.PBCityProperty> listDefCity;

    private int defCityLv = 1;

    /// <summary>
    /// Shared with CityDefendMainUIScene: flag 0 means build, 1 replace and 2 clear.
    /// </summary>
    public static int towerId = 0;
    public static int buildPos = 0;
    public static int flag = -1;
    protected override void AwakeInit()
    {
        GetWidget("Btn_Close").OnMouseClick += CloseOnClick;
        grid_Tower = Global.FindChild<UIGrid>(transform,"Grid_Tower");
        var armsProvList = DataManager.Instanta.LocalArmsList.PBArmsList.FindAll(p => p.Speed == 0);

        var towerRes = Resources.Load<GameObject>("cyletor/NewPrefabs/CityDefend/TowerItem");
        for (int i = 0; i < armsProvList.Count; i++)
        {
            NGUITools.AddChild(grid_Tower.gameObject, towerRes);
        }
    }

    private void Start()
    {
        AdaptScreen();
    }

    void OnEnable()
    {
        var armsProvList = DataManager.Instanta.LocalArmsList.PBArmsList.FindAll(p => p.Speed == 0);

        var towerRes = Resources.Load<GameObject>("cyletor/NewPrefabs/CityDefend/TowerItem");
        listDefCity = GameManager.Instance.LocalPBCity.CityList.FindAll(p => p.Type == 2);
        defCityLv = GameManager.Instance.BuildingDictionary[2].Lv;

        Transform trans = grid_Tower.transform;
        // Row i is filled from armsProvList[i]. AwakeInit created one row per entry of the same
        // filter, so the counts agree while the arms list is unchanged.
        for (int i = 0; i < armsProvList.Count; i++)
        {
            TowerItem towerItem = trans.GetChild(i).GetComponent<TowerItem>();
            SetTowerAttribute(towerItem, armsProvList[i]);
            towerItem.towerId = armsProvList[i].ID;
        }
        //NewerGuide
        LeanTween.delayedCall(0.1f, () =>
        {
            NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup();
        });
        //NewerGuide End
    }

    private void SetTowerAttribute(TowerItem towerItem, GameData.PBArmsProperty armsProper)
    {
        towerItem.label_useGold.text = armsProper.Consumption.ToString();
        towerItem.icon.spriteName = armsProper.Iconid.ToString();
        towerItem.cityName.text = armsProper.Name.ToString();
        towerItem.label_att.text = armsProper.Attack.ToString();
        towerItem.label_HP.text = (armsProper.Hp + armsProper.Hp * listDefCity[defCityLv - 1].Td / 100).ToString();
        towerItem.label_defend.text = armsProper.Defense.ToString();
        towerItem.label_arrow.text = armsProper.Distance.ToString();
        bool isUnlock = false;
        // Walks from the current level down to level 1; any row whose Unlock is greater than zero
        // and at least this tower's ID unlocks it. Example: at level 3 with Unlock values 101, 0
        // and 103, ID 102 is unlocked by the third row.
        for (int i = defCityLv - 1; i >= 0; i--)
        {
            if (listDefCity[i].Unlock > 0)
            {
                if (listDefCity[i].Unlock >= armsProper.ID)
                {
                    isUnlock = true;
                    break;
                }
            }
        }
        towerItem.noUnlock.SetActive(!isUnlock);
        // Cleared first so that repeated OnEnable calls do not stack click handlers.
        towerItem.btn_tower.onClick.Clear();
        if (isUnlock)
        {
            towerItem.btn_tower.onClick.Add(new EventDelegate(TowerOnClick));
        }
        else
        {
            // The level shown is the 1-based index of the row whose Unlock equals this tower's ID.
            var id = listDefCity.FindIndex(p => p.Unlock == armsProper.ID);
            towerItem.Label_UnlockLv.text = "城防" + (id + 1) + "級開啟";
        }
    }

    private void TowerOnClick()
    {

        GameManager.Instance.AudioManager.PlaySoundEffect("dianji1");

        // UIButton.current identifies the clicked row, and its TowerItem carries the id set in
        // OnEnable.
        towerId = UIButton.current.transform.GetComponent<TowerItem>().towerId;
        var armsProper = DataManager.Instanta.LocalArmsList.PBArmsList.Find(p => p.ID == towerId);

        // When gold is short, ExtraHelper.ToDiamondConvert is called and nothing is sent.
        if (GameManager.Instance.UserInfo.gold < armsProper.Consumption)
        {
            ExtraHelper.ToDiamondConvert(1);
            return;
        }

        CityDefendMainUIScene cityDefendMainUIScene = UIManager.Instance.GetUI<CityDefendMainUIScene>("Panel_CityDefendMain") as CityDefendMainUIScene;
        GameObject tower = cityDefendMainUIScene.towers[cityDefendMainUIScene.buildPos];
        GameObject state = cityDefendMainUIScene.towerStates[cityDefendMainUIScene.buildPos];

        // The slot and operation are copied from the main scene into the statics before the
        // request is sent.
        buildPos = cityDefendMainUIScene.buildPos;
        flag = cityDefendMainUIScene.flag;
        cityDefendMainUIScene.SendRequest();
        GameManager.Instance.NetworkManager.SendCityDefend(flag, towerId, buildPos);

        ChannelManager.Instance.profilerTool.PayGold(ProfilerTools.PayGoldEventType.TDCreate, armsProper.Consumption);
    }
}
