/*
 * Keeps the arena (PVP) screen's client state and applies arena changes to
 * GameManager.Instance.PVPBaseData and UserInfo. It builds hero party data from the owned heroes
 * and marks those placed in PVPBaseData.HeroPos. It adds deployed hero power, formation slot stats
 * and beast skill levels into UserInfo.totalBattleNum. It parses the arena store, points and rank
 * tables into UI objects, and it handles server messages for rankings, reports, shop contents and
 * battle start. Awake must run first because it sets the static instance and builds the shop base
 * map; Init then fills the remaining data in a fixed order. One registered observer is told when
 * the data changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameData;
using XTool;
using warprotocol;

namespace PVPSystem
{
	/// <summary>
	/// 竞技场系统Model
	/// </summary>
	public class UIPVPModel : MonoBehaviour, IPVPModel
	{
        /// <summary>
        /// Set in Awake and cleared in ClearAll, so Instance returns null before Awake and after
        /// the object is destroyed.
        /// </summary>
        private static UIPVPModel _instance = null;
        /// <summary>
        /// Holds one observer only; registering another replaces it.
        /// </summary>
        private IPVPObserve observer;

        /// <summary>
        /// Battle power from beast skills, computed by InitBeastSkillBattle and added into
        /// UserInfo.totalBattleNum by InitBattleCount.
        /// </summary>
        private int BostBattleCount;
        /// <summary>
        /// One entry per owned hero that has a valid soldier and arms row; built by
        /// InitAllHeroList.
        /// </summary>
        private List<UIHeroPartyData> AllHeroList;
        /// <summary>
        /// Holds references to the same objects as AllHeroList, not copies, so isAdd and Position
        /// set on an AllHeroList entry also show here.
        /// </summary>
        private List<UIHeroPartyData> AddHeroList;

        /// <summary>
        /// Outer key is the row index in the arena store table, matched later against the server's
        /// pos; inner key is the item's index in that row's '|' list.
        /// </summary>
        private Dictionary<int, Dictionary<int, UIArenaShopData>> ShopItemMap = new Dictionary<int, Dictionary<int, UIArenaShopData>>();
        /// <summary>
        /// Shop entries for display, taken from ShopItemMap and ordered by pos by InitShopItemData.
        /// </summary>
        private List<UIArenaShopData> ShopItemList = new List<UIArenaShopData>(8);
        /// <summary>
        /// Set by SetBuyShopItem and returned by LoadBuyShopItem.
        /// </summary>
        private UIArenaShopData ShopBuyItemForSave;

        private List<UIArenaScoreData> ScoreItemList = new List<UIArenaScoreData>();
        /// <summary>
        /// Set by SetScoreItemData and read by AddScoreItemData.
        /// </summary>
        private UIArenaScoreData ScoreBuyItemForSave;

        private List<UIArenaRankingHelpData> RankingHelpItemList = new List<UIArenaRankingHelpData>();

        /// <summary>
        /// Sum of Battle over the deployed heroes, recomputed by InitBattleCount.
        /// </summary>
        private int totalBattleCount;
        /// <summary>
        /// Formation slot power: the raw stat sum from InitSlotAttribute, scaled there by a const
        /// parameter.
        /// </summary>
        private int slotBattleCount;

        public UIPVPModel() { }
        /// <summary>
        /// 单例
        /// </summary>
        public static UIPVPModel Instance 
        {
            get 
            {
                // Returns null until Awake has run.
                return _instance;
            }
            private set 
            {
                _instance = value;
            }
        }

        public int TotalBattleCount
        {
            get { return totalBattleCount; }
            set { totalBattleCount = value; }
        }

        #region 生命周期
		/// <summary>
		/// awake生命周期
		/// </summary>
        void Awake()
        {
            // Other code reaches this component through Instance, so the instance must exist
            // before anything calls Init.
            UIPVPModel._instance = this;
            AllHeroList = new List<UIHeroPartyData>();
            AddHeroList = new List<UIHeroPartyData>(9);
            // Builds the shop table map once; later calls return early because the map is no
            // longer empty.
            InitShopItemBaseData();
        }
        /// <summary>
        /// OnDestory生命周期，可用于回收资源
        /// </summary>
        void OnDestroy()
        {
            this.ClearAll();
            // Asks Unity to unload assets that nothing references any more, after ClearAll has
            // dropped this model's lists.
            Resources.UnloadUnusedAssets();
        }
        private void ClearAll()
        {
            UIPVPModel._instance = null;
            // Both this line and the one above clear the same static field.
            UIPVPModel.Instance = null;
            this.observer = null;
            this.AllHeroList = null;
            this.AddHeroList = null;

            this.ShopItemMap = null;
            this.ShopItemList = null;
            this.ShopBuyItemForSave = null;

            this.ScoreItemList = null;
            this.ScoreBuyItemForSave = null;

            this.RankingHelpItemList = null;
        }
        /// <summary>
        /// 用于编写初始化工作
        /// </summary>
		public void Init()
		{
            // Order matters: InitAddHeroList looks heroes up in AllHeroList, and InitBattleCount
            // adds the slot and beast totals that InitSlotAttribute and InitBeastSkillBattle
            // compute, so those must run before it.
            this.InitAllHeroList();//初始化拥有的所有女神
            this.InitAddHeroList();//初始化上阵的女神
            this.InitShopItemData();//初始化商店数据
            this.InitSlotAttribute();//槽位初始化
            this.InitBeastSkillBattle();//神兽技能战力初始化
            this.InitBattleCount();
            this.InitBattleNum();
		}

        private void InitBattleNum()
        {
            // Takes the VIP table rows of type 8 and picks the row for the user's VIP level; a
            // missing row adds nothing.
            List<PBVipProperty> pvpPropertyList = GameManager.Instance.LocalPBVip.VipList.FindAll(a => a.type == 8);
            PBVipProperty pvpProperty = pvpPropertyList.Find(a => a.Lv == GameManager.Instance.UserInfo.vipLv);
            int royaleNum = pvpProperty != null ? (int)pvpProperty.Num : 0;
            // Base count from const parameter row 39 plus the VIP bonus. Example: base 5, VIP 2,
            // used 3 gives 4 remaining; used 9 gives 0 because of the Max below.
            int battleNum = (int)GameManager.Instance.LocalPBConstParaProperty[39].num + royaleNum;

            GameManager.Instance.PVPBaseData.PvpBattleNum = Mathf.Max(0, battleNum - GameManager.Instance.PVPBaseData.PvpBattleEndNum);
        }

        private void InitAllHeroList()
        {
            // Returns without building the list when there is no GameManager.
            if (GameManager.Instance == null)
            {
                return;
            }
            Dictionary<int, Hero> heroDictionary = GameManager.Instance.HeroDictionary;
            foreach (var item in heroDictionary)
            {
                PBGeneralsProperty pbHeroData = GameManager.Instance.LocalPBGeneralsDictionary[item.Key];
                if (pbHeroData == null)
                {
                    // A null table entry ends the whole loop, so heroes after it in the dictionary
                    // are not added.
                    return;
                }
                UIHeroPartyData heroData = new UIHeroPartyData();

                heroData.ID = item.Key;
                // When convertnum is positive, the ZS1 icon, model and name are used instead of
                // the base ones.
                heroData.IconId = item.Value.convertnum > 0 ? pbHeroData.ZS1Resources : pbHeroData.Resources;
                heroData.HeroModelID = item.Value.convertnum > 0 ? pbHeroData.ZS1ModelID : pbHeroData.ModelID;
                heroData.Lv = item.Value.lv;
                heroData.Battle = (int)item.Value.FightingCapacity;
                heroData.Name = item.Value.convertnum > 0 ? pbHeroData.ZS1name : pbHeroData.Name;
                // Qulity and JobLv (two lines down) both come from titlelv.
                heroData.Qulity = item.Value.titlelv;
                heroData.Type = pbHeroData.Type;
                heroData.JobLv = item.Value.titlelv;
                heroData.SoldierId = item.Value.soldiertypeid;
                heroData.SoldierNum = item.Value.TragbarSoldiersNum;
                heroData.isAdd = false;
                // Defaults for a hero that is not deployed; InitAddHeroList sets isAdd and
                // Position for the deployed ones.
                heroData.Position = 0;
                heroData.heroskill = item.Value.heroskill;
                heroData.HP = (int)item.Value.HP;
                heroData.Defense = item.Value.Defense;
                heroData.Intelligence = item.Value.Intelligence;
                heroData.Attack = item.Value.Attack;
                heroData.CityIndex = -1;
                heroData.IsDefined = false;
                heroData.ConvertNum = item.Value.convertnum;
                SoldierData sd = DataManager.Instanta.GetSoldierDataByTypeId(item.Value.soldiertypeid);
                // A hero whose soldier type has no soldier data is skipped and left out of
                // AllHeroList.
                if (sd == null)
                {
                    continue;
                }
                // The arms row is found by the soldier data's id, and its ModelID supplies the
                // soldier model; a missing row also skips the hero.
                PBArmsProperty armsData = DataManager.Instanta.LocalArmsList.PBArmsList.Find(a => a.ID == sd.id);
                if (armsData == null)
                {
                    continue;
                }
                heroData.SoldierModelID = armsData.ModelID;

                this.AllHeroList.Add(heroData);
                XDebug.Log(heroData.ToString());
            }
        }

        private void InitAddHeroList()
        {
            if (GameManager.Instance == null)
            {
                return;
            }
            // Cleared so that Init and InitArenaBattleData can both rebuild the list without
            // duplicates.
            this.AddHeroList.Clear();
            Dictionary<int, SCHeroPos> heroPosDictionary = GameManager.Instance.PVPBaseData.HeroPos;
            if (heroPosDictionary != null)
            {
                foreach (var item in heroPosDictionary)
                {
                    // Matches by hero ID. A position whose hero is not in AllHeroList ends the
                    // method, leaving later positions unprocessed.
                    int dataIndex = this.AllHeroList.FindIndex(a => a.ID == item.Key);
                    if (dataIndex >= 0)
                    {
                        this.AllHeroList[dataIndex].isAdd = true;
                        this.AllHeroList[dataIndex].Position = item.Value.pos;
                        this.AddHeroList.Add(this.AllHeroList[dataIndex]);
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        private void InitBattleCount()
        {
            // Reset before summing so repeated calls do not add up.
            this.TotalBattleCount = 0;
            foreach (var item in this.AddHeroList)
            {
                this.TotalBattleCount += item.Battle;
            }

            // Example: heroes with Battle 1000 and 1500 give 2500; with beast 300 and slot 200 the
            // total is 3000.
            GameManager.Instance.UserInfo.totalBattleNum = TotalBattleCount + this.BostBattleCount + this.slotBattleCount;
            
            XDebug.Log("TotalBattleCount:" + GameManager.Instance.UserInfo.totalBattleNum);
            // Tells the observer to redraw the hero UI with the new total.
            this.NoticeObserver();
        }

        private void InitSlotAttribute()
        {
            // Without formation data the method leaves SlotAtrributeMap and slotBattleCount as
            // they are.
            if (FormationUIScene.formationInfo == null || FormationUIScene.formationInfo.lawlvinfo == null)
            {
                return;
            }
            List<OneLv> slotAtts = new List<OneLv>(FormationUIScene.formationInfo.lawlvinfo.Count);
            slotAtts.AddRange(FormationUIScene.formationInfo.lawlvinfo);
            XDebug.Log("Slot Attribute Count:" + FormationUIScene.formationInfo.lawlvinfo.Count);
            if (GameManager.Instance.SlotAtrributeMap == null)
            {
                // Created on first use; otherwise cleared so entries from an earlier call do not
                // stay.
                GameManager.Instance.SlotAtrributeMap = new Dictionary<int, PBMethodsProperty>(9);
            }
            else
            {
                GameManager.Instance.SlotAtrributeMap.Clear();
            }
            for (int i = 0; i < slotAtts.Count; i++)
            {
                // A slot at level 0 adds no stats.
                if (slotAtts[i].lv == 0)
                {
                    continue;
                }
                // Method rows are matched by number equal to the slot index. FindAll gives an
                // empty list when nothing matches, and the Find below then returns null, so the
                // slot is skipped.
                List<PBMethodsProperty> methodsList = GameManager.Instance.LocalPBMethods.MethodsList.FindAll(a => a.number == i);
                if (methodsList == null)
                {
                    continue;
                }
                PBMethodsProperty methodsData = methodsList.Find(a => a.Lv == slotAtts[i].lv);
                if (methodsData == null)
                {
                    continue;
                }

                GameManager.Instance.SlotAtrributeMap.Add(i, methodsData);
                XDebug.Log(string.Format("index:{0}, atk:{1},def:{2},hp:{3},int:{4}", i, methodsData.attack, methodsData.defense, methodsData.Hp, methodsData.inte));
                // Adds the four stats of the slot's level row. Example: 40+30+100+20 adds 190.
                slotBattleCount += methodsData.attack + methodsData.defense + methodsData.Hp + methodsData.inte;
            }
            // lawbreaknum is used directly as an index into MethodbList.
            PBMethodbProperty floorData = GameManager.Instance.LocalPBMethodb.MethodbList[FormationUIScene.formationInfo.lawbreaknum];

            PBMethodsProperty floorMethodsData = new PBMethodsProperty();
            floorMethodsData.Name = floorData.Name;
            // Key 99 holds a row that carries only the name of that MethodbList entry; its stat
            // fields keep their default values.
            GameManager.Instance.SlotAtrributeMap.Add(99, floorMethodsData);

            // Scales the raw sum by const parameter row 69 and truncates. Example: 190 × 1.5 =
            // 285.
            slotBattleCount = (int)(slotBattleCount * GameManager.Instance.LocalPBConstPara.ConstParaList[69].num);
            XDebug.Log("slotBattleCount:" + slotBattleCount);
        }
        
        private void InitBeastSkillBattle()
        {
            // Sized for four entries, so TherionSkillDictionary must hold at most four skills.
            int[] skillLv = new int[4];
            int index = 0;
            // The first pass records levels in enumeration order; the second pass reads them back
            // in the same order to pair each key with its level.
            foreach (var item in GameManager.Instance.TherionSkillDictionary)
            {
                skillLv[index++] = item.Value;
            }
            int allSkillLv = 0;
            string skillKey;
            int skillLvIndex = 0;
            foreach (var item in GameManager.Instance.TherionSkillDictionary)
            {
                // The lookup key joins the skill key and its level as text. Example: key 301 at
                // level 2 gives "3012".
                skillKey = string.Format("{0}{1}", item.Key, skillLv[skillLvIndex++]);
                if (GameManager.Instance.LocalPBSkillDictionary.ContainsKey(skillKey))
                {
                    PBSkillProperty skillData = GameManager.Instance.LocalPBSkillDictionary[skillKey];
                    // Only skills whose Open level is at or below the user's level add to the
                    // total.
                    if (skillData.Open <= GameManager.Instance.UserInfo.lv)
                    {
                        allSkillLv += skillData.Lv;
                    }
                    XDebug.Log(skillData.Name + "," + skillData.Lv + "," + skillData.Open + ",Lv:" + GameManager.Instance.UserInfo.lv);
                }
            }
            // Example: total skill level 6, const row 18 = 10, user level 20: (6 × 0.5 + 10) × 20
            // × 0.5 = 130.
            this.BostBattleCount = (int)(((allSkillLv * 0.5f + GameManager.Instance.LocalPBConstPara.ConstParaList[18].num) * GameManager.Instance.UserInfo.lv) * 0.5f);
            XDebug.Log("BostBattleCount:" + this.BostBattleCount + "," + GameManager.Instance.LocalPBConstPara.ConstParaList[18].num + "," + allSkillLv);
        }

        /// <summary>
        /// 商店表获取的商品基础数据
        /// </summary>
        private void InitShopItemBaseData()
        {
            // Builds once; the map lives as long as this component does.
            if (this.ShopItemMap.Count > 0)
            {
                return;
            }
            List<PBArenastoreProperty> shopPbDataList = GameManager.Instance.LocalPBArenastore.ArenastoreList;
            string[] itemArray;
            string[]  prcieArray;
            int itemId = 0;
            int itemNum = 0;
            int price = 0;
            string itemName = string.Empty;
            for (int i = 0; i < shopPbDataList.Count; i++)
            {
                // ItemID holds "id:num" pairs split by '|', and Price holds one price per pair.
                // Rows whose counts differ are skipped, so that row index has no entry in
                // ShopItemMap.
                itemArray = shopPbDataList[i].ItemID.Split('|');
                prcieArray = shopPbDataList[i].Price.Split('|');
                if (itemArray.Length != prcieArray.Length)
                {
                    continue;
                }
                Dictionary<int, UIArenaShopData> itemMap = new Dictionary<int, UIArenaShopData>();
                for (int j = 0; j < itemArray.Length; j++)
                {
                    string[] itemInfoArray = itemArray[j].Split(':');
                    // Example: "1001:5|1002:1" with "50|80" gives entry 0 = item 1001 ×5 for 50
                    // and entry 1 = item 1002 ×1 for 80. Text that is not a number makes int.Parse
                    // throw.
                    itemId = int.Parse(itemInfoArray[0]);
                    itemNum = int.Parse(itemInfoArray[1]);
                    price = int.Parse(prcieArray[j]);
                    // The display name comes from the item table by item id.
                    PBItemProperty itemData = GameManager.Instance.LocalPBItemDictionary[itemId];
                    itemName = itemData.Name;
                    UIArenaShopData shopData = new UIArenaShopData();
                    shopData.ID = itemId;
                    shopData.Name = itemName;
                    shopData.Num = itemNum;
                    shopData.Price = price;

                    itemMap.Add(j, shopData);
                }
                // Keyed by table row index i, which InitShopItemData matches against the server's
                // pos.
                ShopItemMap.Add(i, itemMap);
            }
        }

        /// <summary>
        /// 商店表中的积分兑换数据
        /// </summary>
        public void InitScoreItemBaseData()
        {
            List<PBArenapointsProperty> scorePbDataList = GameManager.Instance.LocalPBArenapoints.ArenapointsList;
            int itemId = 0;
            int itemNum = 0;

            // Rebuilt on every call, so IsHad and TotalScores reflect the current PVPBaseData.
            this.ScoreItemList.Clear();
            for (int i = 0; i < scorePbDataList.Count; i++)
            {
                UIArenaScoreData scoreData = new UIArenaScoreData();
                scoreData.ID = scorePbDataList[i].ID;
                scoreData.NeedScores = scorePbDataList[i].Integral;
                scoreData.TotalScores = GameManager.Instance.PVPBaseData.PvpScores;
                // Marked as claimed when HaveChangeScoreList has an entry whose type equals this
                // reward's ID.
                scoreData.IsHad = GameManager.Instance.PVPBaseData.HaveChangeScoreList.Find(a => a.type == scoreData.ID) != null ? true : false;
                string[] scoreInfoArray = scorePbDataList[i].Reward.Split('|');
                for (int j = 0; j < scoreInfoArray.Length; j++)
                {
                    // Empty segments, such as one left by a trailing '|', are skipped.
                    if (string.IsNullOrEmpty(scoreInfoArray[j]))
                    {
                        continue;
                    }
                    string[] itemInfo = scoreInfoArray[j].Split(':');
                    itemId = int.Parse(itemInfo[0]);
                    itemNum = int.Parse(itemInfo[1]);
                    // Dictionary.Add throws if the same item id appears twice in one reward.
                    scoreData.ItemDataMap.Add(itemId, itemNum);
                }
                this.ScoreItemList.Add(scoreData);
            }
        }

        /// <summary>
        /// 获取加载积分兑换数据列表
        /// </summary>
        /// <returns></returns>
        public List<UIArenaScoreData> LoadScoreItemData()
        {
            // Returns the field itself, so the caller sees later rebuilds of the list.
            return this.ScoreItemList;
        }

        /// <summary>
        /// 设置积分兑换数据
        /// </summary>
        /// <param name="data"></param>
        public void SetScoreItemData(UIArenaScoreData data)
        {
            this.ScoreBuyItemForSave = data;
        }

        /// <summary>
        /// 增加积分数据
        /// </summary>
        public void AddScoreItemData()
        {
            // Does nothing unless SetScoreItemData has stored a reward.
            if (ScoreBuyItemForSave != null)
            {
                List<OneScore> haveItemList = GameManager.Instance.PVPBaseData.HaveChangeScoreList;
                OneScore score = haveItemList.Find(a => a.type == this.ScoreBuyItemForSave.ID);
                // Only the first claim of a reward ID records it and shows the items; later calls
                // for the same ID do nothing.
                if (score == null)
                {
                    score = new OneScore();
                    score.type = this.ScoreBuyItemForSave.ID;
                    haveItemList.Add(score);

                    List<OneItem> itemWardProtocolList = new List<OneItem>();
                    foreach (var item in this.ScoreBuyItemForSave.ItemDataMap)
                    {
                        // Item ids of zero or below are left out of the shown list.
                        if (item.Key <= 0)
                        {
                            continue;
                        }
                        OneItem itemWardProtocol = new OneItem();
                        itemWardProtocol.id = item.Key;
                        itemWardProtocol.num = item.Value;
                        itemWardProtocolList.Add(itemWardProtocol);
                    }
                    this.NoticeObserver();
                    // Opens the Obtain UI with the claimed items.
                    UIManager.Instance.SetVisible<Obtain>("Obtain", true, false).ShowItem(itemWardProtocolList, string.Empty);
                }
            }
        }

        public void InitPvpRankingHelpBaseInfo()
        {
            // Builds the rank reward list once.
            if (this.RankingHelpItemList.Count > 0)
            {
                return;
            }
            List<PBArenarankProperty> pbArenaRankDataList = GameManager.Instance.LocalPBArenarank.ArenarankList;
            int itemId = 0;
            int itemNum = 0;
            for (int i = 0; i < pbArenaRankDataList.Count; i++)
            {
                UIArenaRankingHelpData helpData = new UIArenaRankingHelpData();
                // The rank range comes from CrankingUp as the minimum and CrankingDown as the
                // maximum.
                helpData.RankingMin = pbArenaRankDataList[i].CrankingUp;
                helpData.RankingMax = pbArenaRankDataList[i].CrankingDown;
                // Unlike InitScoreItemBaseData, empty segments are not skipped, so every segment
                // must be "id:num".
                string[] rewardInfoArray = pbArenaRankDataList[i].Creward.Split('|');
                for (int j = 0; j < rewardInfoArray.Length; j++)
                {
                    string[] itemInfoArray = rewardInfoArray[j].Split(':');
                    itemId = int.Parse(itemInfoArray[0]);
                    itemNum = int.Parse(itemInfoArray[1]);                    
                    helpData.ItemDataMap.Add(itemId, itemNum);
                }
                this.RankingHelpItemList.Add(helpData);
            }
        }

        public List<UIArenaRankingHelpData> LoadRankingHelpData()
        {
            return this.RankingHelpItemList;
        }

        public void InitPvpRankingInfo(SCArenaRankInfo rankinfo)
        {
            // A null message leaves the current ranking list in place.
            if (rankinfo == null)
            {
                return;
            }
            // The shared ranking list is replaced as a whole by the server data.
            GameManager.Instance.PVPBaseData.PvpUserRanking.Clear();
            foreach (var item in rankinfo.oneplayerinfo)
            {
                XDebug.Log("Ranking Name :" + item.name + ",num:" + item.rank + ",battle:" + item.combat);
                UIArenaRankingData itemInfo = new UIArenaRankingData();
                itemInfo.Uid = item.id;
                itemInfo.Name = item.name;
                itemInfo.Lv = item.lv;
                itemInfo.IconId = item.resid;
                itemInfo.Ranking = item.rank;
                itemInfo.BattleNum = item.combat;

                GameManager.Instance.PVPBaseData.PvpUserRanking.Add(itemInfo);
            }
            // When exactly 51 entries arrive, the one at index 50 is removed, so the list shows
            // 50.
            if (rankinfo.oneplayerinfo.Count == 51)
            {
                GameManager.Instance.PVPBaseData.PvpUserRanking.RemoveAt(50);
            }
        }
        /// <summary>
        /// 初始化商店数据
        /// </summary>
        public void InitShopItemData()
        {
            List<OneArenaStore> shopDataList = GameManager.Instance.PVPBaseData.ShopDataList;
            // An empty server list leaves the previously built ShopItemList unchanged.
            if (shopDataList.Count == 0)
            {
                return;
            }
            this.ShopItemList.Clear();
            // Sorts the shared server list in place by pos, so ShopItemList follows slot order.
            shopDataList.Sort((OneArenaStore a, OneArenaStore b) =>
            {
                return a.pos.CompareTo(b.pos);
            });
            int posIndex = 0;
            int itemDataIndex = 0;
            bool isNoHad = false;
            for (int i = 0; i < shopDataList.Count; i++)
            {
                posIndex = shopDataList[i].pos;
                itemDataIndex = shopDataList[i].index;
                // A nonzero flag marks the item as bought; AddItem sets flag to 1.
                isNoHad = shopDataList[i].flag == 0 ? false : true;
                // A pos with no table row is skipped. A known pos with an unknown index makes the
                // dictionary indexer throw.
                if (ShopItemMap.ContainsKey(posIndex))
                {
                    // The object from ShopItemMap is changed in place, so Pos and NoHad stay on
                    // the cached entry.
                    UIArenaShopData itemData = ShopItemMap[posIndex][itemDataIndex];
                    itemData.Pos = posIndex;
                    itemData.NoHad = isNoHad;
                    ShopItemList.Add(itemData);
                }
            }
        }
        /// <summary>
        /// 获取商品数据
        /// </summary>
        /// <returns></returns>
        public List<UIArenaShopData> LoadShopItemDataList()
        {
            return this.ShopItemList;
        }

        public void SetBuyShopItem(UIArenaShopData itemData)
        {
            this.ShopBuyItemForSave = itemData;
        }

        public UIArenaShopData LoadBuyShopItem()
        {
            return this.ShopBuyItemForSave;
        }

        public void AddItem(UIArenaShopData itemData)
        {
            if (itemData != null)
            {
                // Deducts the price and clamps at zero. Example: 30 honors and price 50 leave 0.
                GameManager.Instance.PVPBaseData.PvpHonors -= itemData.Price;
                GameManager.Instance.PVPBaseData.PvpHonors = Mathf.Max(0, GameManager.Instance.PVPBaseData.PvpHonors);
                List<OneArenaStore> shopDataList = GameManager.Instance.PVPBaseData.ShopDataList;
                // Marks the server slot with the same pos as bought; NoHad on the UI entry changes
                // only when InitShopItemData runs again.
                int index = shopDataList.FindIndex(a => a.pos == itemData.Pos);
                if (index >= 0)
                {
                    shopDataList[index].flag = 1;
                }
                List<OneItem> itemWardProtocolList = new List<OneItem>();
                OneItem itemWardProtocol = new OneItem();
                itemWardProtocol.id = itemData.ID;
                itemWardProtocol.num = itemData.Num;
                itemWardProtocolList.Add(itemWardProtocol);
                // Shows the bought item in the Obtain UI.
                UIManager.Instance.SetVisible<Obtain>("Obtain", true, false).ShowItem(itemWardProtocolList, string.Empty);
            }
        }
        #endregion

        #region 观察者模式
        public void RegisterObserver(IPVPObserve o)
        {
            if (o != null)
            {
                // A null argument is ignored and keeps the current observer.
                this.observer = o;      
            }
        }

        public void UnRegisterObserver(IPVPObserve o)
        {
            // The argument is not checked; whatever observer is registered is cleared.
            this.observer = null;
        }

        public void NoticeObserver()
        {
            if (this.observer != null)
            {
                // Asks the observer to refresh the hero and power UI.
                this.observer.UpdataHeroUI();
            }
        }

        public void NoticeAddHeroObserver()
        {
            if (this.observer != null)
            {
                // Asks the observer to refresh the deployed hero UI.
                this.observer.UpdataAddHeroUI();
            }
        }
        #endregion

        #region 功能方法

        /// <summary>
        /// 初始战斗数据
        /// </summary>
        /// <param name="startInfo"></param>
        public void InitArenaBattleData(SCArenaStartInfo startInfo)
        {
            // A reqtype of 0 starts the battle; any other value only shows the enemy team through
            // the observer.
            if (startInfo.reqtype == 0)
            {
                // Sets up the enemy side first, then rebuilds the player's deployed party.
                this.SetPvpPlayerBattleData(startInfo);
                this.InitAddHeroList();
                if (this.AddHeroList.Count == 0)
                {
                    XDebug.Log("没有上阵英雄");
                    // With no deployed hero the method returns before any battle data or scene
                    // load.
                    return;
                }
                BattleSystemHelper.Instance.InitPlayerBattleData(this.AddHeroList);

                List<UIPVPEnemyData> userInfoList = GameManager.Instance.PVPBaseData.PvpUserInfoList;
                UIPVPEnemyData enemyData = userInfoList.Find(a => a.Uid == startInfo.playerid);
                if (enemyData != null)
                {
                    XDebug.Log(GameManager.Instance.LocalPBConstPara.ConstParaList[94].num);
                    // The limit is the enemy's BattleNum times const row 94. Example: 10000 × 1.2
                    // = 12000; a player total of 11000 is at or below it, so BattleFailEvent is
                    // called, and the scene load below still happens.
                    float limitBattle = (enemyData.BattleNum * GameManager.Instance.LocalPBConstPara.ConstParaList[94].num);
                    if (GameManager.Instance.UserInfo.totalBattleNum <= limitBattle)
                    {
                        BattleSystemHelper.Instance.BattleFailEvent();
                    }
                    XDebug.Log(string.Format("Enemy battle Num:{0} , Limit Battle :{1}, playerBattle:{2}", enemyData.BattleNum, limitBattle, GameManager.Instance.UserInfo.totalBattleNum));
                }

                // Names the battle scene that the Loading scene should open next, then switches to
                // Loading with Unity's legacy LoadLevel.
                SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.FBBattle;
                Application.LoadLevel("Loading");
            }
            else
            {
                if (observer != null)
                {
                    observer.ShowEnemyTeamUI(startInfo);
                }
            }
        }

        /// <summary>
        /// 增加挑战次数
        /// </summary>
        public void SetBattleCount()
        {
            // The bought count is capped at 14 and selects the cost row whose ID equals the new
            // count. Example: 13 becomes 14 and then stays 14.
            GameManager.Instance.PVPBaseData.buyPvpBattleNum = Mathf.Min(GameManager.Instance.PVPBaseData.buyPvpBattleNum + 1, 14);
            PBConsumptionProperty pbCost = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a => a.ID == GameManager.Instance.PVPBaseData.buyPvpBattleNum);
            if (pbCost != null)
            {
                // A missing cost row means no diamonds are deducted.
                GameManager.Instance.UserInfo.diamond -= pbCost.Dekaron;
            }
            // Lowers the used count and sets the remaining count to 1 directly instead of
            // recomputing it as InitBattleNum does.
            GameManager.Instance.PVPBaseData.PvpBattleEndNum--;
            GameManager.Instance.PVPBaseData.PvpBattleNum = 1;
            XDebug.Log("PVP buy battle num:" + GameManager.Instance.PVPBaseData.buyPvpBattleNum);
            this.NoticeObserver();
        }

        /// <summary>
        /// 初始敌人战斗数据
        /// </summary>
        /// <param name="startInfo"></param>
        private void SetPvpPlayerBattleData(SCArenaStartInfo startInfo)
        {
            // Player ids up to 100000 are set up as robots by id; larger ids use the enemy data in
            // startInfo.
            if (startInfo.playerid <= 100000)
            {
                BattleSystemHelper.Instance.InitArenaRobotBattle(startInfo.playerid);
            }
            else
            {
                BattleSystemHelper.Instance.InitArenaEnemyBattle(startInfo);
            }
        }

        /// <summary>
        /// 保存竞技场战报数据
        /// </summary>
        /// <param name="reportInfo"></param>
        public void SetArenaReportInfo(SCArenaReportInfo reportInfo)
        {
            // A null list leaves the stored reports unchanged.
            if (reportInfo.onereportinfo == null)
            {
                return;
            }
            // Replaces the stored reports with the server list.
            GameManager.Instance.PVPBaseData.BattleReportList.Clear();
            GameManager.Instance.PVPBaseData.BattleReportList.AddRange(reportInfo.onereportinfo);
        }

        /// <summary>
        /// 保存竞技场商店数据
        /// </summary>
        /// <param name="shopData"></param>
        public void SetArenaShopItemData(SCArenaShopInfo shopData)
        {
            GameManager.Instance.PVPBaseData.ShopDataList.Clear();
            GameManager.Instance.PVPBaseData.ShopDataList.AddRange(shopData.arenashopinfo);
            // Keeps at most 8 entries, matching the capacity of ShopItemList.
            if (GameManager.Instance.PVPBaseData.ShopDataList.Count > 8)
            {
                GameManager.Instance.PVPBaseData.ShopDataList.RemoveRange(8, GameManager.Instance.PVPBaseData.ShopDataList.Count - 8);
            }

            // Checks the free allowance before counting this refresh. Example: allowance 2, used 1
            // gives a free refresh and the count becomes 2, so the next refresh is paid.
            if (this.IsShopFreeUpdata())
            {
                GameManager.Instance.UserInfo.arenashopfreeflushnum++;
                this.NoticeObserver();
            }
            else
            {
                PBConsumptionProperty cost = null;
                GameManager.Instance.PVPBaseData.ShopRefreshNum++;
                // A paid refresh count past the table length uses the last row; otherwise it uses
                // the row whose ID equals the count. Example: with 10 rows, refresh 12 uses row
                // 10.
                if (GameManager.Instance.PVPBaseData.ShopRefreshNum > GameManager.Instance.LocalPBConsumption.ConsumptionList.Count)
                {
                    cost = GameManager.Instance.LocalPBConsumption.ConsumptionList[GameManager.Instance.LocalPBConsumption.ConsumptionList.Count - 1];
                }
                else
                {
                    cost = GameManager.Instance.LocalPBConsumption.ConsumptionList.Find(a => a.ID == GameManager.Instance.PVPBaseData.ShopRefreshNum);
                }

                if (cost != null)
                {
                    // Deducts the Shop cost column from diamonds and tells the observer.
                    GameManager.Instance.UserInfo.diamond -= cost.Shop;
                    this.NoticeObserver();
                }
            }
            XDebug.Log("Shop ShopRefreshNum:" + GameManager.Instance.PVPBaseData.ShopRefreshNum);
        }

        /// <summary>
        /// 是否可以免费刷新商店
        /// </summary>
        /// <returns></returns>
        public bool IsShopFreeUpdata()
        {
            // Free refreshes already used today are compared with the VIP allowance from type 6
            // rows at the user's VIP level. A missing row gives 0, so no refresh is free.
            int freeShopEndNum = GameManager.Instance.UserInfo.arenashopfreeflushnum;
            List<PBVipProperty> vipList = GameManager.Instance.LocalPBVip.VipList.FindAll(a => a.type == 6);
            PBVipProperty vipProperty = vipList.Find(a => a.Lv == GameManager.Instance.UserInfo.vipLv);
            int freeShopNum = vipProperty != null ? (int)vipProperty.Num : 0;
            XDebug.Log("freeShopEndNum:" + freeShopEndNum + ",freeShopNum:" + freeShopNum);
            return freeShopEndNum < freeShopNum;
        }
        #endregion
    }
}
