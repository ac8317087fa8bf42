/*
 * Trigger collider for a skill effect; the caller runs Init and then SetEnemyCondition. After
 * that, each live AISystemControl on the opposing layer that enters the trigger takes two hits: a
 * flat amount scaled by the user level, then the team skill's attack and percent.
 */
using UnityEngine;
using BattleSystemMachine;
using Battle.Audio;
using GameData;

   public class ExcutorSkill143001 : MonoBehaviour
    {
        private bool IsPlayer { get; set; }
        PBSkillProperty skillProperty;
        BattleSystemMachine.BattleSystemData battleSystemData;
        private string layerName = string.Empty;

        public ExcutorSkill143001 Init(PBSkillProperty skillProperty)
        {
            this.skillProperty = skillProperty;
            this.battleSystemData = BattleSystemControl.Instance.LoadBattleSystemData();
            return this;
        }


        public ExcutorSkill143001  SetEnemyCondition(bool isplayer) {
            IsPlayer = isplayer;
            // A player-cast skill hits the "Enemy" layer and an enemy cast hits "Player"; while
            // layerName is empty, NameToLayer returns -1 and nothing matches.
            layerName = IsPlayer ? "Enemy" : "Player";
            return this;
        }

        void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.layer == LayerMask.NameToLayer(layerName)) {
                AISystemControl enemyHeroCtl = other.gameObject.GetComponent<AISystemControl>();
                if (enemyHeroCtl != null && !enemyHeroCtl.isDied) {
                    // For example, UserLV 10 gives 153, and the int cast below truncates any
                    // fraction.
                    float num = battleSystemData.UserLV * 15.3f;
                    enemyHeroCtl.CalculateSkillDamage((int)num,HPType.Sub);

                    PBTeamSkillProperty ssskillProperty = skillProperty as PBTeamSkillProperty;
                    enemyHeroCtl.CalculateSkillDamage(ssskillProperty.ActorAttack, ssskillProperty.Percent);
                }
            }
        }
    }
