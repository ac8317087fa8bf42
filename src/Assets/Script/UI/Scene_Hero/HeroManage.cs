/*
 * Builds a scrollable grid of hero cards: owned heroes first, then generals the player does not
 * own, optionally filtered by quality. Start fills the resource labels, and on first open
 * (ThetitleType -1) starts MakeGeneralskList with filter 0. ClickButton handles every button and
 * card click: tabs rebuild the grid, cards open hero info or report a hero id to the travel panel,
 * and the return and pay buttons switch panels. Static fields keep state across instances: the
 * selected filter, the panel that opened this screen, and a scroll position that is saved when a
 * card opens hero info and applied on the next build.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Audio;
using GameData;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class HeroManage : GameBehaviour
{
	public GameObject ScrollView;

	public GameObject HeroPrefab;

	/// <summary>
	/// Clip offset to restore on the next grid build; ClickButton saves the live value before
	/// opening hero info, and MakeGeneralskList resets it to this default after each build.
	/// </summary>
	private static Vector2 ScrollViewClipOffset = new Vector2(-332f, 0f);

	/// <summary>
	/// Declared as Vector2, so the Vector3 initializer loses z; applying it to localPosition later
	/// gives z = 0.
	/// </summary>
	private static Vector2 ScrollViewLocalPosition = new Vector3(690f, 0f, 0f);

	/// <summary>
	/// Cards created by the current build; DestroyGameObject destroys and empties this list before
	/// every rebuild.
	/// </summary>
	private List<GameObject> goList = new List<GameObject>();

	/// <summary>
	/// One refining flag per equipment slot (four slots), cleared for each hero before its checks.
	/// </summary>
	private bool[] CanEquipRefinings = new bool[4];

	/// <summary>
	/// Active quality filter: 0 shows all, 1 to 4 show one quality. -1 means no grid has been built
	/// yet. Because it is static, it survives reopening the screen.
	/// </summary>
	public static int ThetitleType = -1;

	private bool CanUpgradeTitle;

	private bool CanEquipRefining;

	private bool CanSkillAdd;

	private bool CanUpgradeStar;

	/// <summary>
	/// Sum of the hero's four skill levels, compared against half the hero's level.
	/// </summary>
	private int consumeCount;

	/// <summary>
	/// Set by any passing upgrade check; controls the card's isCanUpgradeHandle marker.
	/// </summary>
	private bool isCanUpgradeHandle;

	/// <summary>
	/// Panel that opened this screen; it decides what a card click does and where ReturnBtn leads,
	/// and is reset to None on return.
	/// </summary>
	public static RESOURCES_LOAD_PREFABS OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;

	/// <summary>
	/// Set by GetHeroId; each call replaces the previous handler.
	/// </summary>
	public static HeroManage.GetHeroIdHandler HeroIdHandler;

	private bool[] CanEquipBreaks = new bool[4];

	public delegate void GetHeroIdHandler(int heroId);

	private static Dictionary<string, int> aka;

	private void Start()
	{
		this.RefreshResources();
		// On first open the "all" grid is built here; otherwise it stays empty until
		// LocationHeroPosition or a tab click builds it.
		if (HeroManage.ThetitleType == -1)
		{
			this.StartCoroutine(this.MakeGeneralskList(0));
		}
		if (GameManager.Instance.PayBtnOnOff == 1)
		{
			this.transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(true);
		}
		else
		{
			this.transform.Find("FramePanel/FramePanel/Top/Gems/PayBtn").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Also used as the confirm callback of the diamond conversion panel, so the labels show the
	/// new totals.
	/// </summary>
	private void RefreshResources()
	{
		this.transform.Find("FramePanel/FramePanel/Top/Coins/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.gold.ToString();
		this.transform.Find("FramePanel/FramePanel/Top/Gems/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.diamond.ToString();
		this.transform.Find("FramePanel/FramePanel/Top/Foods/NumLabel").GetComponent<UILabel>().text = GameManager.Instance.UserInfo.food.ToString();
	}

	public static void GetHeroId(HeroManage.GetHeroIdHandler handler)
	{
		HeroManage.HeroIdHandler = handler;
	}

	public void LocationHeroPosition()
	{
		// Rebuilds using the last filter set by a completed build.
		this.StartCoroutine(this.MakeGeneralskList(HeroManage.ThetitleType));
	}

	public void ClickButton(GameObject go)
	{
		// The tab buttons get no click sound, and ReturnBtn plays its own sound further down.
		if (go.name != "ReturnBtn" && go.transform.parent.name != "RightTab")
		{
			GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.menu_click1);
		}
		// Tab visuals: all five tabs are reset to TabNo, then the clicked tab is set to TabYes.
		if (go.transform.parent.name == "RightTab")
		{
			go.transform.parent.Find("AllGeneralBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
			go.transform.parent.Find("OrangeGeneralBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
			go.transform.parent.Find("VioletGeneralBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
			go.transform.parent.Find("BuleGeneralBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
			go.transform.parent.Find("GreenGeneralBtn/Background").GetComponent<UISprite>().spriteName = "TabNo";
			go.transform.Find("Background").GetComponent<UISprite>().spriteName = "TabYes";
		}
		// Card names are "HeroItem" plus a running number, so this uses Contains. The hero id
		// comes from the card's Id label, and int.Parse throws if that label is not numeric.
		if (go.name.Contains("HeroItem"))
		{
			int num = int.Parse(go.transform.Find("Id").GetComponent<UILabel>().text);
			// When opened from the travel panel, a card click hands the id to that panel and this
			// screen stays open.
			if (HeroManage.OpenUIPrefabName == RESOURCES_LOAD_PREFABS.Panel_TravelInter)
			{
				TravelInterUIScene ui = UIManager.Instance.GetUI<TravelInterUIScene>(RESOURCES_LOAD_PREFABS.Panel_TravelInter.ToString());
				if (ui)
				{
					ui.GeneralOnClickCellBack(num);
				}
				return;
			}
			HeroInfoManarge.heroid = num;
			// Saves the scroll state so the rebuild after returning from hero info lands at the
			// same spot.
			HeroManage.ScrollViewClipOffset = this.ScrollView.GetComponent<UIPanel>().clipOffset;
			HeroManage.ScrollViewLocalPosition = this.ScrollView.transform.localPosition;
			base.LoadPrefab(RESOURCES_LOAD_PREFABS.HeroInfoManarge, base.gameObject);
		}
		else if (go.name == "PlusBtn")
		{
			// The parent name picks the purchase: Coins sets buyType 1, Foods sets buyType 6, and
			// any other parent does nothing.
			string name = go.transform.parent.name;
			if (name != null)
			{
				if (!(name == "Coins"))
				{
					if (name == "Foods")
					{
						DiamondConvertUIScene.buyType = 6;
						UIManager.Instance.SetVisible<DiamondConvertUIScene>(RESOURCES_LOAD_PREFABS.Panel_DiamondConvert.ToString(), true, false)._confirmHandler = delegate()
						{
							this.RefreshResources();
						};
					}
				}
				else
				{
					DiamondConvertUIScene.buyType = 1;
					UIManager.Instance.SetVisible<DiamondConvertUIScene>(RESOURCES_LOAD_PREFABS.Panel_DiamondConvert.ToString(), true, false)._confirmHandler = delegate()
					{
						this.RefreshResources();
					};
				}
			}
		}
		else
		{
			string name2 = go.name;
			if (name2 == null)
			{
				return;
			}
			// Tabs map to filters All 0, Green 1, Bule 2, Violet 3, Orange 4; clicking the tab
			// already active does not rebuild.
			if (!(name2 == "PayBtn"))
			{
				if (!(name2 == "HeroItem"))
				{
					if (!(name2 == "AllGeneralBtn"))
					{
						if (!(name2 == "GreenGeneralBtn"))
						{
							if (!(name2 == "BuleGeneralBtn"))
							{
								if (!(name2 == "VioletGeneralBtn"))
								{
									if (!(name2 == "OrangeGeneralBtn"))
									{
										if (!(name2 == "CloseBtn"))
										{
											// Goes back to the opener and clears OpenUIPrefabName;
											// with no recorded opener it loads the main city.
											if (name2 == "ReturnBtn")
											{
												GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Return);
												if (HeroManage.OpenUIPrefabName == RESOURCES_LOAD_PREFABS.Panel_TravelInter)
												{
													UIManager.Instance.SetVisible(RESOURCES_LOAD_PREFABS.Panel_TravelInter.ToString(), true, false);
													HeroManage.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;
													UnityEngine.Object.Destroy(base.gameObject);
												}
												else if (HeroManage.OpenUIPrefabName == RESOURCES_LOAD_PREFABS.FormationManager)
												{
													HeroManage.OpenUIPrefabName = RESOURCES_LOAD_PREFABS.None;
													base.LoadPrefab(RESOURCES_LOAD_PREFABS.FormationManager, base.gameObject);
												}
												else
												{
													base.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, base.gameObject);
												}
											}
										}
										else
										{
											GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.Close01);
											go.transform.parent.gameObject.SetActive(false);
										}
									}
									else if (HeroManage.ThetitleType != 4)
									{
										this.StartCoroutine(this.MakeGeneralskList(4));
									}
								}
								else if (HeroManage.ThetitleType != 3)
								{
									this.StartCoroutine(this.MakeGeneralskList(3));
								}
							}
							else if (HeroManage.ThetitleType != 2)
							{
								this.StartCoroutine(this.MakeGeneralskList(2));
							}
						}
						else if (HeroManage.ThetitleType != 1)
						{
							this.StartCoroutine(this.MakeGeneralskList(1));
						}
					}
					else if (HeroManage.ThetitleType != 0)
					{
						this.StartCoroutine(this.MakeGeneralskList(0));
					}
				}
			}
			else
			{
				// Opens the recharge panel under the first UIRoot, creates the main city as its
				// return panel, then destroys this screen.
				RechargeSystem.RechargeUIControl component = GameTool.Tool.LoadPrefab(ResourcesManager.instance.LocalResourcesPathDictionary[RESOURCES_LOAD_PREFABS.Panel_Recharge], UIRoot.list[0].transform).GetComponent<RechargeSystem.RechargeUIControl>();
				GameObject goObject = UIManager.Instance.LoadPrefab(RESOURCES_LOAD_PREFABS.MainCityManarge, null);
				component.SetReturnPanel(goObject);
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private void DestroyGameObject()
	{
		foreach (GameObject obj in this.goList)
		{
			UnityEngine.Object.Destroy(obj);
		}
		this.goList.Clear();
	}

	private void JudgeCanUpgradeHandle()
	{
	}

	/// <summary>
	/// The first pass covers owned heroes; the second covers generals missing from HeroDictionary.
	/// Cards are placed row by row: x starts at -1055 and steps by 365, and when x reaches exactly
	/// 40 it wraps and y drops by 155. That gives three columns; for example, the fourth card sits
	/// at (-1055, 20).
	/// </summary>
	private IEnumerator MakeGeneralskList(int thetitle)
	{
		this.DestroyGameObject();
		int heroCount = 0;
		int heroTCount = 0;
		foreach (Hero hero in GameManager.Instance.HeroList)
		{
			// Deployment state is recomputed each build from CurHeroPos.
			hero.IsBattle = 0;
			if (GameManager.Instance.CurHeroPos.ContainsKey(hero.id))
			{
				hero.IsBattle = 1;
			}
		}
		// Sort order: deployed heroes first, then title level, fighting capacity and level, each
		// descending.
		GameManager.Instance.HeroList = (from p in GameManager.Instance.HeroList
		orderby p.IsBattle descending, p.titlelv descending, p.FightingCapacity descending, p.lv descending
		select p).ToList<Hero>();
		int x = -1055;
		int y = 175;
		using (List<Hero>.Enumerator enumerator2 = GameManager.Instance.HeroList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				Hero hero = enumerator2.Current;
				// When opened from the travel panel, heroes already in its dispatch list are left
				// out.
				if (HeroManage.OpenUIPrefabName != RESOURCES_LOAD_PREFABS.Panel_TravelInter || !UIManager.Instance.GetUI<TravelInterUIScene>(RESOURCES_LOAD_PREFABS.Panel_TravelInter.ToString()).listDispatchHeroId.Contains(hero.id))
				{
					// Only during the first build (ThetitleType stays -1 until the end): the
					// counter stops at 13, so one 0.4 s pause occurs before the 13th card. Both
					// passes share the counter, so at most one pause happens in total.
					if (HeroManage.ThetitleType == -1 && heroCount <= 12)
					{
						heroCount++;
						if (heroCount > 12)
						{
							yield return new WaitForSeconds(0.4f);
						}
					}
					PBGeneralsProperty pbgeneralsProperty = GameManager.Instance.LocalPBGeneralsDictionary[hero.id];
					if (thetitle == 0 || pbgeneralsProperty.quality == thetitle)
					{
						GameObject go = NGUITools.AddChild(this.ScrollView, this.HeroPrefab);
						heroTCount++;
						go.name = "HeroItem" + heroTCount;
						// The flags are instance fields reused for every hero, so they are cleared
						// first.
						CanUpgradeStar = false;
						CanUpgradeTitle = false;
						isCanUpgradeHandle = false;
						CanSkillAdd = false;
						consumeCount = 0;
						for (int j = 0; j < 4; j++)
						{
							CanEquipRefinings[j] = false;
						}
						for (int k = 0; k < 4; k++)
						{
							CanEquipBreaks[k] = false;
						}
						// A star upgrade is possible with enough of the Risingstar item and a star
						// count below 10.
						if (GameManager.Instance.ItemDictionary[pbgeneralsProperty.Risingstar].num >= GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Prop && GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Star < 10)
						{
							CanUpgradeStar = (isCanUpgradeHandle = true);
						}
						// The title key joins titleid and titlelv as strings, e.g. titleid 3 and
						// titlelv 2 give "32".
						if (hero.titlelv < 5 && hero.titleval >= GameManager.Instance.LocalPBThetitleDictionary[hero.titleid.ToString() + hero.titlelv].Feats)
						{
							CanUpgradeTitle = (isCanUpgradeHandle = true);
						}
						bool flag = false;
						// Indexes 0 to 3 are read, so Skill must hold at least four '|'-separated
						// ids. The next-level key is the id string followed by lv + 1.
						string[] array = pbgeneralsProperty.Skill.Split(new char[]
						{
							'|'
						});
						for (int l = 0; l < 4; l++)
						{
							if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(array[l] + (hero.heroskill[l].lv + 1)))
							{
								PBSkillProperty pbskillProperty = GameManager.Instance.LocalPBSkillDictionary[array[l] + (hero.heroskill[l].lv + 1)];
								string[] array2 = pbskillProperty.Consumption.Split(new char[]
								{
									'|'
								});
								int num = 0;
								// Scans the cost entries until one is empty. Any entry starting
								// with "1" whose number from the third character on is no more
								// than the gold sets flag.
								while (num < array2.Length && array2[num].Length > 0)
								{
									if (array2[num].Substring(0, 1) == "1" && int.Parse(array2[num].Substring(2, array2[num].Length - 2)) <= GameManager.Instance.UserInfo.gold)
									{
										flag = true;
										break;
									}
									num++;
								}
							}
						}
						for (int m = 0; m < 4; m++)
						{
							this.consumeCount += hero.heroskill[m].lv;
						}
						// Integer division: level 21 and skill levels summing to 9 give 10 - 9 = 1
						// > 0, so a skill point is addable if flag is also set.
						if (hero.lv / 2 - this.consumeCount > 0 && flag)
						{
							CanSkillAdd = (isCanUpgradeHandle = true);
						}
						// A slot can be refined if its level is below Condition and the cost, read
						// from the third character on, fits the gold. The loop stops at the first
						// such slot, so later flags stay false.
						for (int n = 0; n < 4; n++)
						{
							int id = hero.heroequip[n].id;
							PBEquipProperty pbequipProperty = GameManager.Instance.LocalPBEquipDictionary[id];
							if (hero.heroequip[n].lv < pbequipProperty.Condition && int.Parse(GameManager.Instance.LocalPBEquipDictionary[id].Consumption.ToString().Substring(2)) <= GameManager.Instance.UserInfo.gold)
							{
								this.CanEquipRefinings[n] = (isCanUpgradeHandle = true);
								break;
							}
						}
						// Break check for slots not flagged for refining. Prop needs three '|'
						// entries of "key:count": two item requirements and a gold cost, plus a
						// level at or above Condition.
						for (int num2 = 0; num2 < 4; num2++)
						{
							if (!this.CanEquipRefinings[num2])
							{
								int id2 = hero.heroequip[num2].id;
								PBEquipProperty pbequipProperty2 = GameManager.Instance.LocalPBEquipDictionary[id2];
								string[] array3 = pbequipProperty2.Prop.Split(new char[]
								{
									'|'
								});
								if (array3.Length > 0 && array3[0].Length > 0)
								{
									int key = int.Parse(array3[0].Split(new char[]
									{
										':'
									})[0]);
									int key2 = int.Parse(array3[1].Split(new char[]
									{
										':'
									})[0]);
									if (hero.heroequip[num2].lv >= pbequipProperty2.Condition && GameManager.Instance.ItemDictionary[key].num >= int.Parse(array3[0].Split(new char[]
									{
										':'
									})[1]) && GameManager.Instance.ItemDictionary[key2].num >= int.Parse(array3[1].Split(new char[]
									{
										':'
									})[1]) && int.Parse(array3[2].Split(new char[]
									{
										':'
									})[1]) <= GameManager.Instance.UserInfo.gold)
									{
										this.CanEquipBreaks[num2] = (isCanUpgradeHandle = true);
										break;
									}
								}
							}
						}
						if (isCanUpgradeHandle)
						{
							go.transform.Find("isCanUpgradeHandle").gameObject.SetActive(true);
						}
						else
						{
							go.transform.Find("isCanUpgradeHandle").gameObject.SetActive(false);
						}
						go.transform.Find("Levle").GetComponent<UILabel>().text = string.Format("Lv{0}", hero.lv);
						int titlelv = hero.titlelv;
						go.transform.Find("isHave").gameObject.SetActive(false);
						int type = GameManager.Instance.HeroDictionary[hero.id].soldiertypeid;
						// All ten star sprites are hidden first, then only the first Star-count
						// ones are shown.
						for (int num3 = 0; num3 < 10; num3++)
						{
							go.transform.Find("Star" + num3).gameObject.SetActive(false);
						}
						for (int num4 = 0; num4 < GameManager.Instance.LocalPBStargrowthDictionary[hero.starid].Star; num4++)
						{
							go.transform.Find("Star" + num4).gameObject.SetActive(true);
						}
						UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this.ClickButton);
						Color color = default(Color);
						go.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
						// Name color follows titlelv. Level 6 uses a gradient; 0 and values above
						// 6 use gray.
						switch (titlelv)
						{
						case 1:
							color = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1f);
							break;
						case 2:
							color = new Color(70f / 255f, 196f / 255f, 1f, 1f);
							break;
						case 3:
							color = new Color(228f / 255f, 122f / 255f, 1f, 1f);
							break;
						case 4:
							color = new Color(1f, 178f / 255f, 96f / 255f, 1f);
							break;
						case 5:
							color = new Color(1f, 0f, 0f, 1f);
							break;
						case 6:
						{
							color = Color.white;
							Color gradientTop = new Color(1f, 0f, 174f / 255f, 1f);
							Color gradientBottom = new Color(1f, 248f / 255f, 0f, 1f);
							go.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
							go.transform.Find("Name").GetComponent<UILabel>().gradientTop = gradientTop;
							go.transform.Find("Name").GetComponent<UILabel>().gradientBottom = gradientBottom;
							break;
						}
						default:
							color = new Color(0.68f, 0.68f, 0.68f, 1f);
							break;
						}
						go.transform.Find("HeroState").gameObject.SetActive(hero.IsBattle == 1);
						// Title level 6 and above use a fixed border sprite; below that the name
						// is computed, e.g. titlelv 2 gives "200308".
						if (hero.titlelv >= 6)
						{
							go.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = "23299";
						}
						else
						{
							go.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + hero.titlelv).ToString();
						}
						go.transform.Find("Id").GetComponent<UILabel>().text = hero.id.ToString();
						// Heroes with convertnum above 0 show the ZS1name instead of Name.
						go.transform.Find("Name").GetComponent<UILabel>().text = ((hero.convertnum > 0) ? pbgeneralsProperty.ZS1name : pbgeneralsProperty.Name);
						go.transform.Find("Name").GetComponent<UILabel>().color = color;
						go.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0f, 0f, 0f, 0.23529412f);
						go.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = pbgeneralsProperty.Resources.ToString();
						go.transform.Find("SoldierTypeIcon").GetComponent<UISprite>().spriteName = string.Format("SoldierType{0}", type);
						// Each card tweens up from 40 units below its final position.
						go.transform.localPosition = new Vector3((float)x, (float)y, 0f);
						go.GetComponent<TweenPosition>().to = new Vector3((float)x, (float)y);
						go.GetComponent<TweenPosition>().from = new Vector3((float)x, (float)(y - 40));
						go.GetComponent<TweenPosition>().enabled = true;
						this.goList.Add(go);
						x += 365;
						if (x == 40)
						{
							x = -1055;
							y -= 155;
						}
					}
				}
			}
		}
		NewerGuider.PlayerOpenModelGuideHelp.mInstance.BattleModelGuiderSetup(0);
		// Unowned generals show Lv1 with the isHave marker, and their color comes from Thetitle.
		// Upgrade checks and the deployment sort do not apply.
		foreach (PBGeneralsProperty Generals in GameManager.Instance.LocalPBGenerals.PBGeneralsList)
		{
			if (thetitle == 0 || Generals.quality == thetitle)
			{
				if (!GameManager.Instance.HeroDictionary.ContainsKey(Generals.ID))
				{
					if (HeroManage.ThetitleType == -1 && heroCount <= 12)
					{
						heroCount++;
						if (heroCount > 12)
						{
							yield return new WaitForSeconds(0.4f);
						}
					}
					heroTCount++;
					GameObject gameObject = NGUITools.AddChild(this.ScrollView, this.HeroPrefab);
					gameObject.name = "HeroItem" + heroTCount;
					gameObject.transform.Find("Levle").GetComponent<UILabel>().text = "Lv1";
					gameObject.transform.Find("isHave").gameObject.SetActive(true);
					int SoldierType = Generals.Type;
					int colorId = Generals.Thetitle;
					Color black = default(Color);
					gameObject.transform.Find("Name").GetComponent<UILabel>().applyGradient = false;
					switch (colorId)
					{
					case 1:
						black = new Color(158f / 255f, 236f / 255f, 93f / 255f, 1f);
						break;
					case 2:
						black = new Color(70f / 255f, 196f / 255f, 1f, 1f);
						break;
					case 3:
						black = new Color(228f / 255f, 122f / 255f, 1f, 1f);
						break;
					case 4:
						black = new Color(1f, 178f / 255f, 96f / 255f, 1f);
						break;
					case 5:
						black = new Color(1f, 0f, 0f, 1f);
						break;
					case 6:
					{
						black = Color.white;
						Color gradientTop2 = new Color(1f, 0f, 174f / 255f, 1f);
						Color gradientBottom2 = new Color(1f, 248f / 255f, 0f, 1f);
						gameObject.transform.Find("Name").GetComponent<UILabel>().applyGradient = true;
						gameObject.transform.Find("Name").GetComponent<UILabel>().gradientTop = gradientTop2;
						gameObject.transform.Find("Name").GetComponent<UILabel>().gradientBottom = gradientBottom2;
						break;
					}
					default:
						black = new Color(0.68f, 0.68f, 0.68f, 1f);
						break;
					}
					// Same border formula, without the level 6 special case.
					gameObject.transform.Find("HeroIconBord").GetComponent<UISprite>().spriteName = (200306 + Generals.Thetitle).ToString();
					gameObject.transform.Find("Id").GetComponent<UILabel>().text = Generals.ID.ToString();
					gameObject.transform.Find("Name").GetComponent<UILabel>().text = Generals.Name;
					gameObject.transform.Find("Name").GetComponent<UILabel>().color = black;
					gameObject.transform.Find("Name").GetComponent<UILabel>().effectColor = new Color(0f, 0f, 0f, 0.23529412f);
					gameObject.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = Generals.Resources.ToString();
					gameObject.transform.Find("SoldierTypeIcon").GetComponent<UISprite>().spriteName = string.Format("SoldierType{0}", SoldierType);
					gameObject.transform.localPosition = new Vector3((float)x, (float)y, 0f);
					gameObject.GetComponent<TweenPosition>().to = new Vector3((float)x, (float)y);
					gameObject.GetComponent<TweenPosition>().from = new Vector3((float)x, (float)(y - 40));
					gameObject.GetComponent<TweenPosition>().enabled = true;
					this.goList.Add(gameObject);
					x += 365;
					if (x == 40)
					{
						x = -1055;
						y -= 155;
					}
				}
			}
		}
		// The saved scroll is applied only when a SpringPanel is present. The defaults are
		// restored either way, so only the build right after returning from hero info reuses it.
		if (this.ScrollView.GetComponent<SpringPanel>() != null)
		{
			this.ScrollView.GetComponent<SpringPanel>().target = HeroManage.ScrollViewLocalPosition;
			this.ScrollView.GetComponent<UIPanel>().clipOffset = HeroManage.ScrollViewClipOffset;
			this.ScrollView.transform.localPosition = HeroManage.ScrollViewLocalPosition;
		}
		HeroManage.ScrollViewClipOffset = new Vector2(-332f, 0f);
		HeroManage.ScrollViewLocalPosition = new Vector3(690f, 0f, 0f);
		// The filter is stored only at the end, so the first build still sees -1 while it runs.
		HeroManage.ThetitleType = thetitle;
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Drops the references, then unloads assets that nothing references anymore.
	/// </summary>
	private void OnDestroy()
	{
		this.ClearAll();
		Resources.UnloadUnusedAssets();
	}

	private void ClearAll()
	{
		this.ScrollView = null;
		this.HeroPrefab = null;
		this.goList = null;
	}
}
