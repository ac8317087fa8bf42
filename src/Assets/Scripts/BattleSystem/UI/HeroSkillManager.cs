/*
 * Drives one battle skill button: Awake finds the Icon, Mask and Effect children and hooks the
 * icon click, and InitUI binds the skill and callback before clicks do anything. A click reports
 * the press to BattleAutoSkillControl when one exists, then starts the skill's own cooldown and
 * runs the callback. Update counts the cooldown down and shrinks the mask fill from 1 to 0, while
 * StartPublicCDTime only lengthens a shorter cooldown.
 */
using System;
using UnityEngine;
using GameData;

/// <summary>
/// 战场技能按钮（主角技能、战神技、战车技能）：点击释放，自身CD与公共CD遮罩
/// </summary>
public class HeroSkillManager : MonoBehaviour
{
    [NonSerialized]
    public int skillID;

    private PBSkillProperty skillProp;
    private Action<PBSkillProperty> skillAction;

    private UISprite icon;
    private UISprite mask;
    private BoxCollider iconCollider;
    private GameObject effect;

    private float cdTime;       //剩余CD
    private float maxCdTime;    //本次CD总时间

    void Awake()
    {
        icon = transform.Find("Icon").GetComponent<UISprite>();
        iconCollider = icon.GetComponent<BoxCollider>();
        mask = transform.Find("Mask").GetComponent<UISprite>();
        effect = transform.Find("Effect").gameObject;
        mask.gameObject.SetActive(false);
        effect.SetActive(false);
        UIEventListener.Get(icon.gameObject).onClick += OnClickSkill;
    }

    void OnDestroy()
    {
        skillProp = null;
        skillAction = null;
        icon = null;
        mask = null;
        iconCollider = null;
        effect = null;
    }

    void Update()
    {
        if (cdTime <= 0f)
            return;
        // Clamped at zero; fill is remaining over total, so 3 seconds left of 6 gives 0.5.
        cdTime = Mathf.Max(0f, cdTime - Time.deltaTime);
        mask.fillAmount = cdTime / maxCdTime;
        if (cdTime <= 0f)
            mask.gameObject.SetActive(false);
    }

    /// <summary>
    /// 绑定技能；act 为释放后的回调（公共CD、扣幸运值）
    /// </summary>
    public void InitUI(PBSkillProperty skill, Action<PBSkillProperty> act)
    {
        skillProp = skill;
        skillAction = act;
        skillID = skill.ID;
        icon.spriteName = "Skill_" + skill.ID;
        gameObject.SetActive(true);
    }

    void OnClickSkill(GameObject go)
    {
        if (skillProp == null || cdTime > 0f)
            return;
        if (BattleAutoSkillControl.Instance != null)
            BattleAutoSkillControl.Instance.UpdateSkillPressEvent(skillProp);
        AutoSkillAcitveSelfCDTime();
    }

    /// <summary>
    /// 技能已释放（手动或自动）：开始自身CD
    /// </summary>
    public void AutoSkillAcitveSelfCDTime()
    {
        if (skillProp == null)
            return;
        // Alone 5 gives a 5.1-second cooldown; the callback then runs at once, not when the
        // cooldown ends.
        StartCDTime(skillProp.Alone + 0.1f);
        if (skillAction != null)
            skillAction(skillProp);
    }

    /// <summary>
    /// 公共CD：不覆盖更长的自身CD
    /// </summary>
    public void StartPublicCDTime()
    {
        if (skillProp == null)
            return;
        // Falls back to 5 seconds when no BattleAutoSkillControl exists; with 2 seconds left a
        // 5-second public cooldown restarts the mask at 5, while 7 seconds left is kept.
        float publicCd = BattleAutoSkillControl.Instance != null ? BattleAutoSkillControl.Instance.PublicCDTime : 5f;
        if (cdTime < publicCd)
            StartCDTime(publicCd);
    }

    private void StartCDTime(float time)
    {
        cdTime = maxCdTime = time;
        mask.fillAmount = 1f;
        mask.gameObject.SetActive(true);
    }

    /// <summary>
    /// 清除CD遮罩（新手引导）
    /// </summary>
    public void ClearMask(bool isShowEffect)
    {
        // Zeroing cdTime also stops Update's countdown, since it returns early at zero.
        cdTime = 0f;
        mask.gameObject.SetActive(false);
        effect.SetActive(isShowEffect);
    }

    public void ActiveBoxCollider(bool isActive)
    {
        iconCollider.enabled = isActive;
    }

    public void ActiveHeroSkillEffect(bool isActive)
    {
        effect.SetActive(isActive);
    }

    /// <summary>
    /// Uses the same Effect object as ActiveHeroSkillEffect.
    /// </summary>
    public void ActiveLuckSkillEffect(bool isActive)
    {
        effect.SetActive(isActive);
    }
}
