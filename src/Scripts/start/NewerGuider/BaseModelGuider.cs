/*
 * Base class for the guide modules in NewerGuider. Every member is virtual with an empty body or a
 * null result, so a subclass overrides only the steps it uses. Callers must cope with null from
 * EnterModelGuide, GetModelGuideSetup and AssertRestartGuide. GuiderTypeID, minSetup and GuiderLV
 * are protected state for subclasses to fill.
 */
namespace NewerGuider
{
    public abstract class BaseModelGuider
    {

        protected int GuiderTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// 记录最小的setup
        /// </summary>
        protected int minSetup
        {
            get;
            set;
        }

        protected int GuiderLV
        {
            get;
            set;
        }

        public virtual BaseModelGuider EnterModelGuide(PlayerGuideSetup guideSetup)
        {
            return null;
        }

        /// <summary>
        /// restart defaults to 0 when omitted.
        /// </summary>
        public virtual void SetModelGuideSetup(GuideType type, int setup, int restart = 0)
        {

        }

        public virtual PlayerGuideSetup GetModelGuideSetup()
        {
            return null;
        }

        /// <summary>
        /// 断线重连时引导的分支
        /// </summary>
        /// <returns></returns>
        public virtual BaseModelGuider AssertRestartGuide()
        {

            return null;
        }

        /// <summary>
        /// 点击事件发送setup
        /// </summary>
        /// <param name="Button"></param>
        public virtual void ClickButtonEffect(UnityEngine.GameObject Button)
        {

        }

        /// <summary>
        /// 战斗引导的
        /// </summary>
        public virtual void BattleModelGuiderSetup(int setup = 0)
        {

        }
    }
}
