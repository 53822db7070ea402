/// <summary>
/// 状态类型
/// </summary>
public enum StateType
{
    idle, patrol, chase, attack, hurt, die, dizzy, bossSkillone, bossSkilltwo, bossSkillthree
}
