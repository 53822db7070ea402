using UnityEngine;

/// <summary>
/// 关卡模式 (scene "Level")
/// </summary>
public class LevelManager : ManagerFather
{
}
