using UnityEngine;

/// <summary>
/// 无尽模式 (scene "Room")
/// </summary>
public class RoomManager : ManagerFather
{
}
