/*
 * A single shared helper that turns arena protocol messages into the UIPVPBaseData held on
 * GameManager, and that switches scenes. SetPvpBaseData replaces that object with a new one, which
 * discards any opponent list, rankings or reports from before. SetPvpPlayerList and BattleOverData
 * write into whatever object is current. Challenge limits and win and loss rewards come from local
 * config tables, not from the server.
 */
using System;
using System.Collections.Generic;
using Common.Audio;
using GameData;
using UnityEngine;
using warprotocol;

namespace PVPSystem
{
    public class UIPVPHelp
    {
        private UIPVPHelp() {}

        /// <summary>
        /// The private constructor means this eagerly created object is the only instance.
        /// </summary>
        private static readonly UIPVPHelp instance = new UIPVPHelp ();

        public static UIPVPHelp Instance {
            get {
                return instance;
            }
        }
        public void SetPvpBaseData(SCArenaInfo arenaInfo){
            if (arenaInfo == null)
            {
                // A null message leaves the existing PVPBaseData untouched.
                return;
            }

            //PVP战胜场次最大增加值
            var pvpMaxAddList = GameManager.Instance.LocalPBVip.VipList.FindAll(a => a.type == 8);
            var curVipInfo = pvpMaxAddList.Find(a=>a.Lv == GameManager.Instance.UserInfo.vipLv);
            int pvpvAddMaxNum = curVipInfo != null?(int)curVipInfo.Num:0;
            // Max challenges is constant parameter 39 plus the VIP bonus. Remaining challenges are
            // max minus used, floored at 0. For example, with a constant of 5, a bonus of 3 and
            // attnum 10, max is 8 and remaining is 0.
            int pvpMaxBattleNum = (int)GameManager.Instance.LocalPBConstParaProperty[39].num+pvpvAddMaxNum;

            XTool.XDebug.Log("arenaInfo.attnum: " + arenaInfo.attnum + ",freeBattleNum:" + pvpvAddMaxNum + ",maxBattleNum:" + pvpMaxBattleNum, true);

            GameManager.Instance.PVPBaseData = new UIPVPBaseData();
            GameManager.Instance.PVPBaseData.PvpHonors = arenaInfo.honor;
            GameManager.Instance.PVPBaseData.PvpScores = arenaInfo.score;
            GameManager.Instance.PVPBaseData.PvpBattleEndNum = arenaInfo.attnum;
            GameManager.Instance.PVPBaseData.PvpBattleNum = Mathf.Max(0,pvpMaxBattleNum-arenaInfo.attnum);

            GameManager.Instance.PVPBaseData.buyPvpBattleNum = arenaInfo.buyattnum;
            GameManager.Instance.PVPBaseData.ShopRefreshNum = arenaInfo.flushnum;

            GameManager.Instance.PVPBaseData.HaveChangeScoreList.Clear();
            GameManager.Instance.PVPBaseData.ShopDataList.Clear();

            GameManager.Instance.PVPBaseData.HaveChangeScoreList.AddRange(arenaInfo.onescore);
            GameManager.Instance.PVPBaseData.ShopDataList.AddRange(arenaInfo.arenastore);

            // Only the first 8 store entries are kept. The rest are removed.
            if(GameManager.Instance.PVPBaseData.ShopDataList.Count > 8)
            {
                GameManager.Instance.PVPBaseData.ShopDataList.RemoveRange(8,GameManager.Instance.PVPBaseData.ShopDataList.Count-8);
            }

            //布阵的英雄
            LoadHeroPartyPosition(arenaInfo.heropos);
            XTool.XDebug.Log(GameManager.Instance.PVPBaseData.ToString(), true);
        }

        //布阵位置
        private void LoadHeroPartyPosition(List<SCHeroPos> heroList)
        {
            // Each entry is keyed by hero id, and Dictionary.Add throws if the list repeats a hero
            // id.
            GameManager.Instance.PVPBaseData.HeroPos.Clear();
            for(int i = 0,Length = heroList.Count;i < Length;i++)
            {
                int heroId = heroList[i].heroid;
                // The pos on the message's own SCHeroPos object is incremented, so pos 0 becomes
                // 1. Running this twice on the same list shifts positions twice.
                heroList[i].pos ++;
                GameManager.Instance.PVPBaseData.HeroPos.Add(heroId,heroList[i]);
            }
        }

        public void SetPvpPlayerList(SCArenaPlayerList playerList)
        {
            if(playerList == null)
            {
                return ;
            }
            // Null input returns early. Otherwise both rankings are overwritten and the opponent
            // list is rebuilt from scratch.
            GameManager.Instance.PVPBaseData.NewRanking = playerList.nowrank;
            GameManager.Instance.PVPBaseData.OldRanking = playerList.oldbestrank;
            
            XTool.XDebug.Log("当前排名:" + playerList.nowrank + ",历史排名:" + playerList.oldbestrank, true);
            GameManager.Instance.PVPBaseData.PvpUserInfoList.Clear();
            for(int i = 0;i < playerList.oneplayerinfo.Count;i++)
            {
                UIPVPEnemyData pvpUserInfo = new UIPVPEnemyData();
                pvpUserInfo.Uid = playerList.oneplayerinfo[i].id;
                pvpUserInfo.Name = playerList.oneplayerinfo[i].name;
                pvpUserInfo.Lv = playerList.oneplayerinfo[i].lv;
                pvpUserInfo.IconId = playerList.oneplayerinfo[i].resid;
                pvpUserInfo.BattleNum = playerList.oneplayerinfo[i].combat;
                pvpUserInfo.Ranking = playerList.oneplayerinfo[i].rank;
                GameManager.Instance.PVPBaseData.PvpUserInfoList.Add(pvpUserInfo);
               XTool.XDebug.Log(pvpUserInfo.ToString(), true);
            }
            // The list is sorted in ascending rank order, so rank 1 comes first.
            GameManager.Instance.PVPBaseData.PvpUserInfoList.Sort((a,b)=>{return a.Ranking.CompareTo(b.Ranking);});
        }

        //更新Pvp信息
        public void BattleOverData(bool isWin)
        {
            // One challenge moves from remaining to used, and remaining never drops below 0.
            GameManager.Instance.PVPBaseData.PvpBattleEndNum++;
            GameManager.Instance.PVPBaseData.PvpBattleNum--;
            GameManager.Instance.PVPBaseData.PvpBattleNum = Mathf.Max(0,GameManager.Instance.PVPBaseData.PvpBattleNum);

            //获得战功和荣誉
            GameManager.Instance.PVPBaseData.PvpHonors += isWin?(int)(GameManager.Instance.LocalPBConstPara.ConstParaList[0].num):(int)(GameManager.Instance.LocalPBConstPara.ConstParaList[1].num);
            GameManager.Instance.PVPBaseData.PvpScores += isWin?(int)(GameManager.Instance.LocalPBConstPara.ConstParaList[2].num):(int)(GameManager.Instance.LocalPBConstPara.ConstParaList[3].num);
        }

        //加载pvp场景
        public void LoadArenaScreenPanel()
        {
            // The arena scene loads directly, with no Loading scene in between.
            UnityEngine.Application.LoadLevel("ArenaScene");
        }

        //加载主城
        public void LoadMainScreenPanel()
        {
            // The target scene is stored on SceneManager.GlobalScene before the Loading scene is
            // loaded.
            SceneManager.GlobalScene.NeedLoadScene = SceneManager.SceneLoadName.MainCity;
            UnityEngine.Application.LoadLevel("Loading");
        }
    }
}
