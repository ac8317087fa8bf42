/*
 * Plays the skill's sound and spawns its effect at the world origin for three seconds, with no
 * delay. It then arms the ExcutorSkill143001 trigger under the effect's "145009_shao/Collider"
 * child with this skill and side. Damage is not computed here; it happens when opposing heroes
 * enter that trigger. GameManager's caches are used when present, otherwise BattleSystemControl's.
 */
using UnityEngine;
using BattleSystemMachine;
using Battle.Audio;
using GameData;

public class SkillBehavior_145009 : ISkillBehavior
{
    PBSkillProperty skillProperty;

    BattleSystemMachine.BattleSystemData battleSystemData;

    ExcutorSkill143001 excutorSkill;

    /// <summary>
    /// 是否我方技能
    /// </summary>
    private bool IsPlayer;

    public SkillBehavior_145009(PBSkillProperty skillProperty, bool IsPlayer)
    {
        this.skillProperty = skillProperty;
        this.IsPlayer = IsPlayer;
        this.battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();

    }

    #region ISkillBehavior implementation

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID);
        CalculateSkillDamage();
    }

    private void CalculateSkillDamage()
    {
        string resname = skillProperty.SkillSound.ToString();
        float during = 3;
        Vector3 position = Vector3.zero;
        if (GameManager.Instance != null) {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(resname);
            Transform trans = GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), during, position);
            // The effect prefab must contain this child path carrying an ExcutorSkill143001
            // component.
            Transform t = trans.Find("145009_shao/Collider");
            ExcutorSkill143001 e = t.GetComponent<ExcutorSkill143001>();
            // Init runs first so the trigger has the property and battle data; SetEnemyCondition
            // then picks which layer it hits.
            e.Init(skillProperty).SetEnemyCondition(IsPlayer);
        } else {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(resname);
            Transform trans = BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), during, position);
            Transform t = trans.Find("145009_shao/Collider");
            ExcutorSkill143001 e = t.GetComponent<ExcutorSkill143001>();
            e.Init(skillProperty).SetEnemyCondition(IsPlayer);
        }
    }

    #endregion
}
