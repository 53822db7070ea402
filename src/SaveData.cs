/// <summary>
/// 存档数据（二进制存档）
/// </summary>
[System.Serializable]
public class SaveData
{
    public int gold;
    /// <summary>
    /// 零件
    /// </summary>
    public int room;
    /// <summary>
    /// 音效音量
    /// </summary>
    public float isAudio = 1;
    /// <summary>
    /// 选择的道具，-1 为无
    /// </summary>
    public int chooseTreasure = -1;
    public string choosename = "0";
}
