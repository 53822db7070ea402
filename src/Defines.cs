/*
 * Game-wide constants and mutable globals: upper ID bounds for each kind of entity, a save key
 * string, and session state such as the chosen scene mode, user name, room index and challenge
 * settings.
 */
using UnityEngine;

/// <summary>
/// 游戏常量与全局变量
/// </summary>
public static class Defines
{
    public static SceneIndex SceneIndex;
    public static readonly int PlayerMaxID = 10;
    public static readonly int EnemyMaxID = 1008;
    public static readonly int BossMaxID = 2005;
    public static readonly int NpcMaxID = 3001;
    public static readonly int RoomMaxID = 11;
    public static readonly int LevelMaxID = 17;
    /// <summary>
    /// TreasureUI builds TreasureMaxID + 1 toggles. With 7 that is 8 toggles: slot 0 for "no
    /// treasure" and slots 1 to 7 for treasures 0 to 6.
    /// </summary>
    public static readonly int TreasureMaxID = 7;
    public static readonly string key = "YOUR_SAVE_KEY";
    public static string UserName = "游客";
    public static int RoomIndex = 0;
    public static int challengeLevel = 1;
    public static int challengeNPC = 0;
}
