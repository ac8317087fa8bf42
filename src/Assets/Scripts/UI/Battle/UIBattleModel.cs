/*
 * Holds the battle UI's data and passes battle events on to one registered UI observer. Awake
 * publishes the component as the static Instance, and OnDestroy clears it along with any pending
 * invokes. Init must run before the Load methods and SetLuckValue, which read the BattleSystemData
 * it fetches from BattleSystemControl. The Notice methods forward to the observer when one is set
 * and otherwise do nothing. A repeating invoke counts battle seconds into an m:ss string.
 */
using System.Collections.Generic;
using GameData;
using UnityEngine;

namespace BattleSystemMachine
{
    /**
     * @class 战场UI数据
     */
    public class UIBattleModel : MonoBehaviour, IBattleModel
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy; a second instance would overwrite the first.
        /// </summary>
        private static UIBattleModel instance = null;
        public static UIBattleModel Instance { get { return instance; } }

        /// <summary>
        /// Only one observer is kept; RegisterObserver replaces it.
        /// </summary>
        IBattleUIObserver uiBattleObserver = null;  /** 战场UI观察者 */
        BattleSystemData battleSystemData = null;   /** 战场系统数据 */

        /// <summary>
        /// Seconds counted by UpdateBattleTime; it is never reset, so stopping and restarting the
        /// clock continues from the last count.
        /// </summary>
        private int battleTime = 0;

        private List<PBSkillProperty> heroSkillList = new List<PBSkillProperty>();
        private List<PBSkillProperty> luckSkillList = new List<PBSkillProperty>(4);

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            instance = null;

            heroSkillList.Clear();
            luckSkillList.Clear();
            // Stops any UpdateBattleTime repeat that is still scheduled.
            CancelInvoke();
        }

        /**
         * @method 初始化数据
         */
        public void Init()
        {
            // Keeps the controller's data object; the Load methods hand out its parts.
            battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
        }

        /**
         * @method 注册观察者
         * @param {IBattleUIObserver} o IBattleUIObserver类型/继承IBattleUIObserver的任意类
         */
        public void RegisterObserver(IBattleUIObserver o)
        {
            // A null argument leaves the current observer in place.
            if (o != null)
                uiBattleObserver = o;
        }

        /**
         * @method 通知技能实时数据
         * @param {PBSkillProperty}
         */
        public void NoticeHeroSkillObserver(PBSkillProperty skillprop)
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateBattleHeroSkillEvent(skillprop);
        }

        /**
         * @method 通知技能激活状态
         */
        public void NoticeHeroSkillActiveObserver()
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateBattleHeroSkillActiveEvent();
        }

        /**
         *  @method 通知幸运技能
         */

        public void NoticeLuckSkillObserver(PBSkillProperty skillprop)
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateBattleLuckSkillEvent(skillprop);
        }
        public void NoticeLuckSkillActiveObserver()
        {
            if (uiBattleObserver != null)
            {
                uiBattleObserver.UpdateBattleLuckSkillActiveEvent(true);
            }
        }

        /**
         * @method 通知角色生命实时数据
         * @param {BattleLiveProperty}
         */
        public void NoticeHeroLiveObserver(BattleLiveProperty liveProp)
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateBattleLiveEvent(liveProp);
        }

        /**
         * @method 通知激活所有角色数量
         */
        public void NoticeTotalActorCountObserver()
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateTotalActorCount();
        }

        /**
         * @method 通知联盟Boss
         */
        public void NoticeUnionBossHpObserver(float hp)
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateUnionBossHPByTotalActor(hp);
        }

        /**
         * @method 通知公共CD转圈圈
         */
        public void NoticeTeamSkillPublicCD()
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateTeamSkillPublicCD();
        }

        /** 通知下一个敌方 */
        public void NoticeNextEnemyObserver()
        {
            if (uiBattleObserver != null)
                uiBattleObserver.UpdateNextEnemyInfo();
        }

        /**
         * @method 通知战场时间
         * @param {bool} isActive
         */
        public void NoticeBattleTime(bool isActive)
        {
            if (isActive)
            {
                // The first tick comes after 1 second, then one every second. The method is named
                // by string, so renaming UpdateBattleTime breaks this. Calling with true twice
                // schedules two repeats.
                InvokeRepeating("UpdateBattleTime", 1f, 1f);
            }
            else
            {
                CancelInvoke("UpdateBattleTime");
            }
        }
        /** 通知数据 */
        void UpdateBattleTime()
        {
            // With no observer the counter does not advance, so those seconds are not counted.
            if (uiBattleObserver != null)
            {
                this.battleTime += 1;
                // For battleTime 75, min is 1 and sec is 15, giving 1:15; 5 gives 0:05 because d2
                // pads seconds to two digits, while minutes are not padded.
                int min = battleTime / 60;
                int sec = battleTime % 60;
                string strTime = string.Format("{0}:{1}", min, sec.ToString("d2"));
                uiBattleObserver.UpdateBattleTimeEvent(strTime);
            }
        }

        public void NoticeBattleOver()
        {
            // Destroys this object at once, which runs OnDestroy and clears Instance.
            DestroyImmediate(gameObject);
        }

        /**
         * @method 读取角色技能数据
         * @return {List<PBSkillProperty>}
         */
        public List<PBSkillProperty> LoadHeroSkillList()
        {
            return battleSystemData.PlayerSkillData.HeroSkillList;
        }

        /**
         * @method 读取幸运技能数据
         * @return {List<PBSkillProperty>}
         */
        public List<PBSkillProperty> LoadLuckSkillList()
        {
            return battleSystemData.PlayerSkillData.LuckSkillList;
        }

        /**
         * @method 读取战场数据
         * @return {BattleSystemData}
         */
        public BattleSystemData LoadBattleSystemData()
        {
            return battleSystemData;
        }

        /** 读取队伍技能 */
        public PBSkillProperty LoadTeamSkill()
        {
            // The first skill whose ID equals the team skill id; List.Find returns the type's
            // default when none matches.
            return battleSystemData.PlayerSkillData.HeroSkillList.Find(a => a.ID == battleSystemData.TeamData.TeamSkillId);
        }

        /**
         * @method 读取角色属性数据
         * @return {List<ActorProperty>}
         */
        public List<ActorProperty> LoadPlayerActorProperty()
        {
            // The only Load method that copes with a missing Init; it returns null then.
            if (battleSystemData != null)
                return battleSystemData.PlayerActorProperty;
            return null;
        }

        /** 读取幸运技能信息 */
        public LuckSkillValue LoadLuckSkillValue()
        {
            // Returns the object itself, and UIBattleControl keeps a reference to it.
            return battleSystemData.LuckSkillValue;
        }

        /** 通知增加幸运技能值 value:增加值 保存到储存层 */
        public void SetLuckValue(int value)
        {
            // Adds value to the stored total with no bounds check; UIBattleControl reads the
            // result from the same object right after.
            battleSystemData.LuckSkillValue.curLuckValue += value;
        }

        /** 设置是否开启自动切换职业技能 */
        public void SetAutoSkillFlag(bool flag)
        {
            // The flag is not stored here; it is passed straight on.
            NoticeObserver(flag);
        }

        /** 通知观察者 */
        private void NoticeObserver(bool flag)
        {
            // If BattleAutoSkillControl has no instance, the flag is dropped.
            if (BattleAutoSkillControl.Instance != null)
                BattleAutoSkillControl.Instance.UpdateAutoSkillEvent(flag);
        }
    }
}
