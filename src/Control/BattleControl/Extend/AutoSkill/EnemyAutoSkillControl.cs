/*
 * Sets up enemy-side auto skill. Awake fixes a five-second public cooldown and creates a luck
 * counter that earns one point every frequency seconds, up to 4. InitActorSkill points the control
 * at the enemy skill lists, and casting a skill of Skilltype 3 spends one point.
 */
using UnityEngine;

using GameData;
using BattleSystemMachine;
using AutoSkillSystem;

public class EnemyAutoSkillControl : BattleAutoSkillControl
{
    void Awake()
    {
        this.IsPlayer = false;
        this.IsStartAutoSkill = true;
        this.PublicCDTime = 5.0f;

        // frequency comes from entry 17 of the constant list, or is 7 without a GameManager.
        // maxLuckTime is its inverse, so 7 gives a rate of 1/7 per second and one point every
        // seven seconds.
        int frequency = GameManager.Instance != null ? (int)GameManager.Instance.LocalPBConstPara.ConstParaList[17].num : 7;
        LuckSkillValue = new LuckSkillValue()
        {
            isUseLuckTime = true,
            maxLuckTime = 1.0f / frequency,
            maxLuckValue = 4,
            curLuckValue = 0,
        };

        InitBattleFsmMachine();
    }

    public override void InitActorSkill(BattleSystemData battleData)
    {
        this.battleSystemData = battleData;
        actorSkillData = battleData.EnemySkillData;
    }

    public override void ClearAllCdSkill()
    {
        WaitCdSkillMap.Clear();
    }

    protected override void CalculateLuckValue()
    {
        // battleSystemData is read every frame from Update, so InitActorSkill must run before the
        // first Update.
        if (!battleSystemData.LuckSkillValue.isEnemyStart)
        {
            return;
        }

        if (!this.IsStartAutoSkill)
        {
            return;
        }

        if (!LuckSkillValue.isUseLuckTime)
        {
            return;
        }

        LuckSkillValue.curLuckTime = Mathf.MoveTowards(LuckSkillValue.curLuckTime, 1.0f, LuckSkillValue.maxLuckTime * Time.deltaTime);

        // MoveTowards returns exactly 1 once the target is within one step, so the equality fires;
        // progress then restarts from 0.
        if (LuckSkillValue.curLuckTime == 1.0f)
        {
            LuckSkillValue.curLuckTime = 0.0f;
            SetLuckValue(1);
        }
    }

    private void SetLuckValue(int value)
    {
        LuckSkillValue.curLuckValue += value;

        if (LuckSkillValue.curLuckValue == 0)
        {
            LuckSkillValue.isUseLuckTime = true;
        }

        // Accrual stops when the counter reaches 4 and resumes when a spent point takes it back to
        // 3.
        LuckSkillValue.isUseLuckTime = LuckSkillValue.curLuckValue == LuckSkillValue.maxLuckValue ? false : true;
    }

    public override void ActiveSkillSelfCDTime(GameData.PBSkillProperty skillprop)
    {
        Debug.Log("Enemy Auto Skill Id:" + skillprop.ID + "," + skillprop.Skilltype);
        if( skillprop.Skilltype== 3){
            SetLuckValue(-1);
            
            Debug.Log("Enemy Auto Skill luck value:" +LuckSkillValue.curLuckValue );
        }
    }
}
