/// <summary>
/// 存档管理
/// </summary>
public class SaveManager
{
    private static SaveManager _instance;
    public static SaveManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SaveManager();
            }
            return _instance;
        }
    }

    public static SaveData Save = new SaveData();
    public static SavePlayer savePlayer = new SavePlayer();

    /// <summary>
    /// 把 Save 写入二进制文件
    /// </summary>
    public void SaveDataByBin()
    {
    }

    /// <summary>
    /// 把 savePlayer 加密后存入 PlayerPrefs
    /// </summary>
    public void ForeverSave(string key)
    {
    }

    public void MainSave()
    {
        SaveDataByBin();
        ForeverSave("savePlayer");
    }
}
