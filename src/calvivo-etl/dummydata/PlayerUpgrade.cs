/*
 * Shows the player level-up panel. Each time it is enabled, it fills labels with the previous and
 * current level, beast strength and allowed generals, grants a soldier item tied to the new level,
 * and lists the systems that open at that level. AwakeInit caches the labels, the grid with its
 * ItemUnlock template row, and the particle system; OnEnable then reads the user level and the
 * lead table from GameManager. The isUnlockEnd flag links SetItem to OnEnable: if no system row
 * was filled, the template is destroyed and the player info sprite is moved up. Closing the panel
 * triggers an open win panel's beast handler and refreshes the pass level-limit markers.
 */
using UnityEngine;
using GameTool;
using GameData;
using System.Collections.Generic;
using warprotocol;

/// <summary>
/// 開啟系統提示
/// </summary>
public class PlayerUpgrade : UIScene
{
    /// <summary>
    /// Labels without Next show values for lv - 1, and those with Next show values for the current
    /// lv.
    /// </summary>
    private UILabel Label_PlayerLv;
    private UILabel Label_NextLv;
    private UILabel label_SkillLv;
    private UILabel label_NextSkillLv;
    private UILabel label_IntoGeneralNum;     //上阵武将数量
    private UILabel label_NextIntoGeneralNum;
    /// <summary>
    /// Public, but AwakeInit reassigns it from the child "nsjl", so any value set beforehand is
    /// replaced.
    /// </summary>
    public ParticleSystem roleUpGrade;

    private UIGrid grid;

    /// <summary>
    /// Template row: SetItem fills it for the first opened system and clones it for each further
    /// one.
    /// </summary>
    private GameObject ItemUnlock;
    /// <summary>
    /// Stays true unless SetItem runs; OnEnable then removes the unused template and moves the
    /// player info sprite to y 124.
    /// </summary>
    private bool isUnlockEnd = true;

    protected override void AwakeInit()
    {
        isShow = true;
        Label_PlayerLv = Global.FindChild<UILabel>(transform, "Label_PlayerLv");
        Label_NextLv = Global.FindChild<UILabel>(transform, "Label_NextLv");
        label_SkillLv = Global.FindChild<UILabel>(transform, "Label_SkillLv");
        label_NextSkillLv = Global.FindChild<UILabel>(transform, "Label_NextSkillLv");
        label_IntoGeneralNum = Global.FindChild<UILabel>(transform, "Label_IntoGeneralNum");
        label_NextIntoGeneralNum = Global.FindChild<UILabel>(transform, "Label_NextIntoGeneralNum");
        grid = Global.FindChild<UIGrid>(transform, "Grid");
        ItemUnlock = Global.FindChild(grid.transform, "ItemUnlock");
        roleUpGrade = Global.FindChild<ParticleSystem>(transform, "nsjl");
        // Turns the TUbiao child of the particle object to z -80 and keeps its x and y angles.
        Transform t = roleUpGrade.transform.Find("TUbiao");
        Vector3 value = t.localEulerAngles;
        t.localEulerAngles = new Vector3(value.x, value.y, -80);

        GetWidget("Btn_Close").OnMouseClick = CloseOnClick;
    }

    private void Start()
    {
        AdaptScreen();
        //播放新手指引,需要等级0开启玩家升级界面 
		NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
    }

    void OnEnable()
    {
        // Runs before the labels are filled and may add a soldier item for the current level.
        UnLockArms();
        List<PBLeadProperty> listLead = GameManager.Instance.LocalPBLead.LeadList;
        // This row only decides whether SetItem runs; SetItem itself collects every row at this
        // level with ID below 200.
        PBLeadProperty pLead = listLead.Find(p => p.LV == GameManager.Instance.UserInfo.lv && p.ID < 200);
        Label_NextLv.text = GameManager.Instance.UserInfo.lv.ToString();
        // The level before is shown as lv - 1 and the level after as lv, so the user level read
        // here is the new one.
        Label_PlayerLv.text = (GameManager.Instance.UserInfo.lv - 1).ToString();


        //当前聖獸強度
        label_SkillLv.text = "聖獸強度" + (GameManager.Instance.UserInfo.lv - 1);
        //提升後聖獸強度
        label_NextSkillLv.text = "聖獸強度" + (GameManager.Instance.UserInfo.lv);
        //當前出戰英雄個數
        label_IntoGeneralNum.text = "上陣武將數" + (GeneralIntoBattle(GameManager.Instance.UserInfo.lv - 1));
        //提升出戰英雄個數
        label_NextIntoGeneralNum.text = "上陣武將數" + (GeneralIntoBattle(GameManager.Instance.UserInfo.lv));


        if (pLead != null)
        {
            // SetItem receives the template's transform as the slot for its first row.
            SetItem(ItemUnlock.transform, GameManager.Instance.UserInfo.lv);
        }

        if (isUnlockEnd)
        {
            Global.FindChild(transform, "Sprite_PlayerInfo").transform.localPosition = new Vector3(0, 124, 0);
            // Destroy takes effect at the end of the frame, and repositionNow then lays out the
            // remaining rows.
            Destroy(grid.GetChild(0).gameObject);
        }

        //刷新胜利界面道具获得次数
        WinUIScene win = UIManager.Instance.GetUI<WinUIScene>("Panel_Win");
        if (win)
        {
            // Turning the grid object off and on again re-runs its disable and enable handlers,
            // which is how its item counts get refreshed.
            win.mGrid_Prop.gameObject.SetActive(false);
            win.mGrid_Prop.gameObject.SetActive(true);
        }

        grid.repositionNow = true;
        roleUpGrade.Play();
        GameManager.Instance.AudioManager.PlaySoundEffect("Leverup-01");
    }

    /// <summary>
    /// 是否解锁兵牌
    /// </summary>
    private void UnLockArms()
    {
        List<PBLeadProperty> listLead = GameManager.Instance.LocalPBLead.LeadList;
        PBLeadProperty lead = listLead.Find(p => 
        {
            // Looks for the row at the current level whose ID is 300; its key is matched against
            // soldier ids.
            return p.LV == GameManager.Instance.UserInfo.lv && p.ID == 300;
        });
        if (lead != null)
        {
            SoldierData soldierData = DataManager.Instanta.listSoldierData.Find(p =>
            {
                return p.id == lead.key;
            });
            // Grants the soldier only if its data exists and it isn't obtained yet; the item given
            // uses the soldier id, with maxChipnum as the count.
            if (soldierData != null && !DataManager.Instanta.IsObtain(soldierData))
            {
                ExtraHelper.PutItem(new OneItem { id = lead.key, num = soldierData.maxChipnum });
            }
        }
        else
        {
            print("解锁表没有300id:");
        }
    }

    /// <summary>
    /// 设置unlockItem信息
    /// </summary>
    /// <param name="item"></param>
    /// <param name="lv"></param>
    private void SetItem(Transform item, int lv)
    {
        // Tells OnEnable that the template row is in use, so it must not be destroyed.
        isUnlockEnd = false;

        // Every row at this level with ID below 200 gets a line; the passed item serves the first
        // row, and each later row is a new copy of ItemUnlock under the grid.
        List<GameData.PBLeadProperty> list = GameManager.Instance.LocalPBLead.LeadList.FindAll(p => p.LV == lv && p.ID < 200);
        for (int i = 0; i < list.Count; i++)
        {
            if (i > 0)
            {
                item = NGUITools.AddChild(grid.gameObject, ItemUnlock).transform;
            }

            UILabel Label = Global.FindChild<UILabel>(item, "Label_UnlockName");
            Label.text = list[i].Name + "系統開啟";
            // UnlockItem.JumpFunctionOnClick switches on this id when the row's button is clicked.
            item.GetComponent<UnlockItem>().id = list[i].ID;         //装载UnlockItem中的ID,以便跳转功能

            UISprite Sprite = Global.FindChild<UISprite>(item, "Sprite_UnlockIcon");
            Sprite.spriteName = list[i].Icon;
            SetSpriteSize(Sprite, list[i].ID);
        }
		// The guide data is reloaded 0.1 seconds later, after the rows created above exist.
		LeanTween.delayedCall (0.1f, () => {
			//重新查找新手引导数据,bug2109
			NewerGuider.PlayerOpenModelGuideHelp.mInstance.InitModelGuider();
		});
    }

    /// <summary>
    /// 设置资源位置点和大小
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="id"></param>
    private void SetSpriteSize(UISprite sprite, int id)
    {
        // Defaults are 120×100 at (-182, 3); ids 1 to 15 override the size, and id 4 also moves
        // the sprite. For example, id 4 gives 174×85 at (-162, 11).
        int width = 120;
        int height = 100;
        sprite.transform.localPosition = new Vector3(-182, 3, 0);
        switch (id)
        {
            case 2: //英雄
                width = 166;
                height = 100;
                break;
            case 3: //兵牌
                width = 146;
                height = 105;
                break;
            case 4: //城防
                width = 174;
                height = 85;
                sprite.transform.localPosition = new Vector3(-162, 11, 0);
                break;
            case 1: //道具背包
                width = 80;
                height = 80;
                break;
            case 5: //黄金补给
                width = 139;
                height = 105;
                break;
            case 6: //掠夺道具
                width = 80;
                height = 80;
                break;
            case 7: //PVE挑战
                width = 122;
                height = 82;
                break;
            case 8: //alliance
                width = 90;
                height = 81;
                break;
            case 9: //Visual Force
                width = 160;
                height = 110;
                break;
            case 10: //竞技场 地图开启
                width = 91;
                height = 105;
                break;
            case 11: //聖獸開啟
                width = 107;
                height = 118;
                break;
            case 12: //漫游
                width = 111;
                height = 117;
                break;
            case 13: //世界BOSS
                width = 111;
                height = 117;
                break;
            case 14: //日常BOSS
                width = 120;
                height = 124;
                break;
            case 15: //玩家阵容
                width = 80;
                height = 80;
                break;
        }
        sprite.width = width;
        sprite.height = height;
    }

    /// <summary>
    /// 武将上阵个数数量
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    private int GeneralIntoBattle(int lv)
    {
        // Generals allowed by level: 4 below level 4, 5 from 4, 6 from 7, 7 from 11, 8 from 16,
        // and 9 from 21. For example, with lv 7 the panel shows 5 before (level 6) and 6 after.
        int num = 4;
        if (lv >= 21)
        {
            num = 9;
        }
        else if (lv >= 16)
        {
            num = 8;
        }
        else if (lv >= 11)
        {
            num = 7;
        }
        else if (lv >= 7)
        {
            num = 6;
        }
        else if (lv >= 4)
        {
            num = 5;
        }
        else
        {
            num = 4;
        }
        return num;
    }

    protected override void CloseOnClick(UISceneWidget widget)
    {
        base.CloseOnClick(widget);
        //开启弹窗，播放开启动画
        WinUIScene win = UIManager.Instance.GetUI<WinUIScene>("Panel_Win");
        // If the win panel has a beast handler, directOpenDeityAnimal is set first so the handler
        // plays the opening without a popup.
        if (win && win.DeityAnimalHandler != null)
        {
            //聖獸解鎖判斷為等級解鎖，不需要彈窗直接播放開啟動作
            win.directOpenDeityAnimal = true;
            win.DeityAnimalHandler();
        }

        //开启聖獸闯关关卡等级限制
        foreach (Pass item in PassUIScene.dicPass.Values)
        {
            // Only markers that are shown get rechecked. Each one stays visible while the pass's
            // lvLimit is above the user level, and its text is then rewritten with that limit.
            if (item.Sprite_LvLimit.activeSelf)
            {
                item.Sprite_LvLimit.SetActive(item.copyData.lvLimit > GameManager.Instance.UserInfo.lv);
                if (item.Sprite_LvLimit.activeSelf)
                {
                    UILabel Label_LvLimitDes = Global.FindChild<UILabel>(item.Sprite_LvLimit.transform, "Label_LvLimitDes");
                    Label_LvLimitDes.text = "等級" + item.copyData.lvLimit + "開啟";
                }
            }
        }
    }

    void OnDestroy()
    {
        Label_PlayerLv = null;
        Label_NextLv = null;
        label_SkillLv = null;
        label_NextSkillLv = null;
        label_IntoGeneralNum = null;
        label_NextIntoGeneralNum = null;
        roleUpGrade = null;

        grid = null;
        ItemUnlock = null;
    }
}
