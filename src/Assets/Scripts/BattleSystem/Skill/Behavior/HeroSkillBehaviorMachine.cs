/*
 * Looks up a class named SkillBehavior_ plus the skill ID by reflection and builds it through a
 * (PBSkillProperty, bool) constructor, else a (PBSkillProperty, AISystemControl) one. A missing
 * class, one not implementing ISkillBehavior, or one with neither constructor falls back to
 * DefaultSkillBehavior.
 */
using System;
using System.Reflection;
using GameData;

namespace BattleSystemMachine
{
    /// <summary>
    /// 按技能ID创建技能行为：SkillBehavior_[ID]，主动技（战神技、职业技）以是否我方构造，
    /// 被动技以释放者构造；没有实现的技能用 DefaultSkillBehavior
    /// </summary>
    public static class HeroSkillBehaviorMachine
    {
        public static ISkillBehavior CreateSkillBehavior(PBSkillProperty skillProperty, bool isPlayer, AISystemControl actorAICtl)
        {
            // Assembly.GetType needs the namespace-qualified name, so only a global-namespace
            // class matches; ID 1001 looks for SkillBehavior_1001.
            Type type = typeof(HeroSkillBehaviorMachine).Assembly.GetType("SkillBehavior_" + skillProperty.ID);
            if (type != null && typeof(ISkillBehavior).IsAssignableFrom(type))
            {
                // GetConstructor with a type array matches public instance constructors only.
                ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(PBSkillProperty), typeof(bool) });
                if (ctor != null)
                {
                    return (ISkillBehavior)ctor.Invoke(new object[] { skillProperty, isPlayer });
                }
                ctor = type.GetConstructor(new Type[] { typeof(PBSkillProperty), typeof(AISystemControl) });
                if (ctor != null)
                {
                    return (ISkillBehavior)ctor.Invoke(new object[] { skillProperty, actorAICtl });
                }
            }
            return new DefaultSkillBehavior(skillProperty, actorAICtl);
        }
    }
}
