/*
 * Keeps one on/off auto-skill setting in Unity PlayerPrefs under the given key, so the choice
 * outlives this object and the session. Switching it writes the stored value at once, and reading
 * it always goes back to that stored value.
 */
namespace AutoSkillSystem
{
    using UnityEngine;

    public class AutoSkillData
    {
        private string Key { get; set; }
        private int Value { get; set; }

        private bool isAutoSkill { get; set; }
        private bool isPvpAutoSkill { get; set; }

        public AutoSkillData(string key, int value)
        {
            this.Key = key;
            this.Value = value;
            this.isAutoSkill = false;
            this.isPvpAutoSkill = false;

            // Seeds the default only when nothing is stored yet, so a saved choice survives a new
            // instance.
            if (!PlayerPrefs.HasKey(Key))
            {
                PlayerPrefs.SetInt(Key, Value);
            }
        }

        public void ActiveAutoSkill()
        {
            this.Value = 1;
            this.isAutoSkill = true;
            PlayerPrefs.SetInt(Key, Value);
        }

        public void CloseAutoSkill()
        {
            this.Value = 0;
            this.isAutoSkill = false;
            PlayerPrefs.SetInt(Key, Value);
        }

        public bool IsAutoSkillState()
        {
            // A missing key reads as 0, and any stored value other than 1 counts as off.
            isAutoSkill = PlayerPrefs.GetInt(Key, (int)0) == 1 ? true : false;
            return isAutoSkill;
        }

        public bool IsPvpAutoSkillState()
        {
            return isPvpAutoSkill;
        }
    }
}
