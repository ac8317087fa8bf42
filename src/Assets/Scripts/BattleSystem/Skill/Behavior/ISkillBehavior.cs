/// <summary>
/// 技能行为：每个技能ID由一个 SkillBehavior_[ID] 实现（没有的用 DefaultSkillBehavior）
/// </summary>
public interface ISkillBehavior
{
    void Execute();
}
