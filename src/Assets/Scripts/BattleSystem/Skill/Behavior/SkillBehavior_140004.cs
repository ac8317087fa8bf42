/*
 * Area skill centred on the caster. Execute starts the caption animation and the CastSkill
 * transition without consulting a target, and schedules CalculateSkillDamage 0.625 seconds later.
 * That step plays the sound and a 3-second effect at the caster's position, then damages each
 * living unit on the opposing layer within skillProperty.Range of that position.
 */
using GameData;
using UnityEngine;

/// <summary>
/// 火王·爱在我心中绽放
/// </summary>
public class SkillBehavior_140004 : ISkillBehavior
{
    PBSkillProperty skillProperty;
    BattleSystemMachine.BattleSystemData battleSystemData;
    AISystemControl actorAICtl;
    bool IsPlayer;

    public SkillBehavior_140004(PBSkillProperty skillProperty, AISystemControl actorAICtl)
    {
        this.skillProperty = skillProperty;
        this.actorAICtl = actorAICtl;
        IsPlayer = actorAICtl.HeroInfo.IsPlayer;
    }

    public void Execute()
    {
        XTool.XDebug.Log(skillProperty.Name + ":" + skillProperty.ID, true);
        actorAICtl.skillFontAnimation.ActiveAnimation(skillProperty.effects);
        actorAICtl.GetFSMMachine().SetCurrentStateTransition(BattleSystemMachine.FSMStateTranstion.CastSkill);
        LeanTween.delayedCall(0.625f, new System.Action(CalculateSkillDamage)).setUseEstimatedTime(false);
    }
    void CalculateSkillDamage()
    {
        // Guards the delayed step; when the controller is null, the sound, the effect and the
        // damage are all skipped.
        if (actorAICtl == null)
        {
            return;
        }

        string soundEffect = skillProperty.SkillSound.ToString();
        Vector3 targetPos = Vector3.zero;
        // The centre is the caster's position when the delay ends, so the area follows the caster
        // if it moved during those 0.625 seconds.
        targetPos = actorAICtl.cacheTransform.position;
        if (GameManager.Instance != null)
        {
            GameManager.Instance.BattleAudioCache.PlaySoundEffect1(soundEffect);
            GameManager.Instance.CacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3, targetPos);
        }
        else
        {
            BattleSystemControl.Instance.audioCacheMamanger.PlaySoundEffect1(soundEffect);
            BattleSystemControl.Instance.cacheManager.PlaySkillEffect(skillProperty.effects.ToString(), 3, targetPos);
        }

        // Player casters damage the Enemy layer; all others damage the Player layer.
        string labelName = IsPlayer ? "Enemy" : "Player";
        Collider[] colliders = Physics.OverlapSphere(targetPos, skillProperty.Range);
        foreach (var item in colliders)
        {
            if (item.gameObject.layer == LayerMask.NameToLayer(labelName))
            {
                AISystemControl aiCtl = item.gameObject.GetComponent<AISystemControl>();
                // Dead units caught by the sphere are skipped.
                if (aiCtl.isDied)
                    continue;
                aiCtl.CalculateSkillDamage(actorAICtl.HeroInfo, skillProperty.Percent);
            }
        }
    }

}
