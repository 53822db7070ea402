/// <summary>
/// 玩家进度（加密后存入 PlayerPrefs）
/// </summary>
[System.Serializable]
public class SavePlayer
{
    /// <summary>
    /// 关卡状态：0 未开启，1 开启，2 通关
    /// </summary>
    public int[] ChooseLevel = new int[Defines.LevelMaxID + 1];
    /// <summary>
    /// 饮料，0 为无
    /// </summary>
    public int drink;
    public int cutButton;
    /// <summary>
    /// 道具等级，0 为未拥有（TreasureUI 不可选）；新存档每件道具 1 级
    /// </summary>
    public int[] saveTreasure = { 1, 1, 1, 1, 1, 1, 1 };
    /// <summary>
    /// 装备等级
    /// </summary>
    public int[] saveEquip = new int[25];
    /// <summary>
    /// 携带的防具、武器，-1 为无
    /// </summary>
    public int[] chooseArmor = { -1, -1 };
    public int[] chooseWeapon = { -1, -1 };
    /// <summary>
    /// 无尽模式最高层数
    /// </summary>
    public int highLevel;

    public SavePlayer()
    {
        ChooseLevel[0] = 1;
    }
}
