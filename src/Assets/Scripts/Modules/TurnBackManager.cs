/*
 * Builds a scrollable grid of clickable hero items from the shared hero list and handles this
 * panel's buttons. When the list is built, every hero's IsBattle flag is recomputed from the
 * current hero positions, the shared list is re-sorted in place, and an item is created only for
 * heroes with title level 5, level 50 or more and no conversions. Items are tracked in goList,
 * whose count drives the row layout, the empty prompt and whether scrolling is enabled. Clicking
 * an item opens an info panel for the hero whose id is stored on that item.
 */
using System.Linq;
using System.Collections.Generic;
using Common.Audio;
using GameData;
using UnityEngine;

/// <summary>
/// 归乡管理类
/// </summary>
public class TurnBackManager : GameBehaviour
{
    /// <summary>
    /// Items created by the last MakeGeneralskList call; they are destroyed and cleared before each
    /// rebuild so repeated calls do not stack duplicates.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();

    public TurnBackManager() { }

    void Start()
    {
        MakeGeneralskList();
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="go"></param>
    public void OnClickButton(GameObject go)
    {
        // ReturnBtn skips the generic click because it plays its own Return sound; CloseBtn plays
        // both the click and Close01.
        if (go.name != "ReturnBtn")
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
        }
        switch (go.name)
        {
            case "HeroItem":
                // Reads back the id that MakeGeneralskList wrote into the item's Id label;
                // int.Parse throws if that text is not an integer.
                int heroId = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);
                var prefab = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.TurnBackInfoUI], GameObject.Find("UI Root/Camera").transform);
                prefab.GetComponent<TurnBackInfoUI>().SetHeroTurnBackInfo(heroId);
                break;
            case "CloseBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
                // Hides the button's parent object rather than destroying it.
                go.transform.parent.gameObject.SetActive(false);
                break;
            case "ReturnBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
                LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge,gameObject);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 生成列表
    /// </summary>
    public void MakeGeneralskList()
    {
        DestroyGameObject();
        foreach (var hero in GameManager.Instance.HeroList)
        {
           // Every hero is reset to 0 first so a flag from an earlier call does not persist after
           // the hero leaves CurHeroPos.
           hero.IsBattle = 0;
            if (GameManager.Instance.CurHeroPos.ContainsKey(hero.id))
            {
                hero.IsBattle = 1;
            }
        }

        // Heroes with IsBattle 1 come first, then higher title level, fighting capacity and level;
        // the sorted list replaces the shared GameManager list, so other readers see this order
        // too.
        GameManager.Instance.HeroList = GameManager.Instance.HeroList.OrderByDescending(p => p.IsBattle).ThenByDescending(p => p.titlelv).ThenByDescending(p => p.FightingCapacity).ThenByDescending(p => p.lv).ToList();

        int x = -360;
        int y = 210;
        foreach (var role in GameManager.Instance.HeroList)
        {
            // Only heroes with title level exactly 5, level 50 or above and convertnum 0 get an
            // item; all others are skipped without affecting layout.
            if (role.titlelv == 5 && role.lv>=50 && role.convertnum==0)
            {
                var proper = GameManager.Instance.LocalPBGeneralsDictionary[role.id];
                var prefab = LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.HeroItem], this.transform.Find("FramePanel/Heros/Scroll View"));

                prefab.name = "HeroItem";
                int soldiertypeid = 0;
                prefab.transform.Find("Levle").GetComponent<UILabel>().text = string.Format("Lv{0}", role.lv);
                int ItemRarity = role.titlelv;
                prefab.transform.Find("isHave").gameObject.SetActive(false);
                soldiertypeid = GameManager.Instance.HeroDictionary[role.id].soldiertypeid;
                // All ten star objects are hidden first, then the first Star count of them are
                // shown, so the prefab needs objects named Star0 through Star9.
                for (int j = 0; j < 10; j++)
                {
                    prefab.transform.Find("Star" + j).gameObject.SetActive(false);
                }
                for (int j = 0; j < GameManager.Instance.LocalPBStargrowthDictionary[role.starid].Star; j++)
                {
                    prefab.transform.Find("Star" + j.ToString()).gameObject.SetActive(true);

                }
                // Clicks go to OnClickButton, which matches the "HeroItem" name set above.
                UIEventListener.Get(prefab).onClick = OnClickButton;
                Color rarityColor = new Color();
                // Gradient is off unless the rarity switch turns it on for title level 6.
                prefab.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
                switch (ItemRarity)
                {
                    case 1:
                        rarityColor = new Color(0.61960787f, 0.9254902f, 0.3647059f, 1);
                        break;
                    case 2:
                        rarityColor = new Color(0.27450982f, 0.76862746f, 1, 1);
                        break;
                    case 3:
                        rarityColor = new Color(0.89411765f, 0.47843137f, 1, 1);
                        break;
                    case 4:
                        rarityColor = new Color(1, 0.69803923f, 0.3764706f, 1);
                        break;
                    case 5:
                        rarityColor = new Color(1, 0f, 0f,1);
                        break;
                    case 6:
                        rarityColor = Color.white;
                        var topcolor = new Color(1, 0f, 0.68235296f);
                        var bottomcolor = new Color(1, 0.972549f, 0);
                        prefab.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
                        prefab.transform.Find("Name").GetComponent<UILabel>().gradientTop = topcolor;
                        prefab.transform.Find("Name").GetComponent<UILabel>().gradientBottom = bottomcolor;
                        break;
                    default:
                        rarityColor = new Color(0.68f, 0.68f, 0.68f, 1);
                        break;
                }
                prefab.transform.Find("HeroState").gameObject.SetActive(role.IsBattle == 1);
                if(role.titlelv>=6)
                {
                    prefab.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = "23299";
                }
                else
                {
                    // The border sprite name is 200306 plus the title level, e.g. title level 5
                    // gives "200311".
                    prefab.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + role.titlelv).ToString();
                }
                
                prefab.transform.Find("Id").GetComponent<UILabel>().text = role.id.ToString();
                prefab.transform.Find("Name").GetComponent<UILabel>().text = role.convertnum>0? proper.ZS1name: proper.Name;
                prefab.transform.Find("Name").GetComponent<UILabel>().color = rarityColor;
                prefab.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0, 0, 0, 0.23529412f) ;
                prefab.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = proper.Resources.ToString();
                prefab.transform.Find("SoldierTypeIcon").GetComponent<UISprite>().spriteName = string.Format("SoldierType{0}", soldiertypeid);
                // The item slides up 40 units from below to its slot when the tween runs.
                prefab.transform.localPosition = new Vector3(x, y, 0) ;
                prefab.GetComponent<TweenPosition>().to = new Vector3(x, y);
                prefab.GetComponent<TweenPosition>().from = new Vector3(x, y-40);

                prefab.GetComponent<TweenPosition>().enabled = true;
                goList.Add(prefab);
                // Three items per row: x steps -360, 0, 360, and after each third item x resets
                // and y drops 155, so items four to six sit at y 55.
                x = x + 360;
                if (goList.Count % 3 == 0)
                {
                    x = -360;
                    y = y - 155;
                }
            }
        }
        // The prompt label is shown only when no hero qualified.
        if(goList.Count>0)
        {
            transform.Find("FramePanel/Heros/PromptLabel").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("FramePanel/Heros/PromptLabel").gameObject.SetActive(true);
        }
        // Fewer than 9 items (three full rows) disables scrolling.
        if (goList.Count < 9)
        {
            transform.Find("FramePanel/Heros/Scroll View").GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            transform.Find("FramePanel/Heros/Scroll View").GetComponent<UIScrollView>().enabled = true;
        }
        } 

    void OnDestroy()
    {
        ClearAll();
        // Unloads assets no longer referenced once this panel is gone.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 销毁列表
    /// </summary>
    void DestroyGameObject()
    {
        for (int i = 0; i < goList.Count; i++)
        {
            Destroy(goList[i]);
        }
        goList.Clear();
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    void ClearAll()
    {
        // Only drops the list reference; the item objects are not destroyed here.
        goList = null;
    }

}
