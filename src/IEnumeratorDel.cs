using System.Collections;

/// <summary>
/// 协程委托（BossSkill 的技能协程）
/// </summary>
public delegate IEnumerator IEnumeratorDel();
