/*
 * Keeps two saves: SaveData goes field by field to SaveData.bin in the persistent data path, and
 * SavePlayer goes to PlayerPrefs as encrypted JSON. Both sit in static fields that other scripts
 * read directly, and MainSave and MainLoad handle them together. The lazily created Instance
 * carries only the methods.
 */
using System.IO;
using UnityEngine;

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

    private string BinPath
    {
        get { return Path.Combine(Application.persistentDataPath, "SaveData.bin"); }
    }

    /// <summary>
    /// 把 Save 写入二进制文件
    /// </summary>
    public void SaveDataByBin()
    {
        // The file has no field names, so this write order must match the read order in
        // LoadDataByBin.
        using (BinaryWriter bw = new BinaryWriter(File.Create(BinPath)))
        {
            bw.Write(Save.gold);
            bw.Write(Save.room);
            bw.Write(Save.isAudio);
            bw.Write(Save.chooseTreasure);
            bw.Write(Save.choosename);
        }
    }

    /// <summary>
    /// 读取二进制存档，没有则用默认值
    /// </summary>
    public void LoadDataByBin()
    {
        // Resetting first means a missing file yields defaults, not stale values.
        Save = new SaveData();
        if (!File.Exists(BinPath))
        {
            return;
        }
        using (BinaryReader br = new BinaryReader(File.OpenRead(BinPath)))
        {
            Save.gold = br.ReadInt32();
            Save.room = br.ReadInt32();
            Save.isAudio = br.ReadSingle();
            Save.chooseTreasure = br.ReadInt32();
            Save.choosename = br.ReadString();
        }
    }

    /// <summary>
    /// 把 savePlayer 加密后存入 PlayerPrefs
    /// </summary>
    public void ForeverSave(string key)
    {
        string json = JsonUtility.ToJson(savePlayer);
        PlayerPrefs.SetString(key, EncryptionTool.EncryptString(json, Defines.key));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 读取并解密 savePlayer，没有则用默认值
    /// </summary>
    public void ForeverLoad(string key)
    {
        string data = PlayerPrefs.GetString(key, "");
        // A missing key gives a fresh SavePlayer, whose first level is open.
        savePlayer = data == "" ? new SavePlayer() : JsonUtility.FromJson<SavePlayer>(EncryptionTool.DecryptString(data, Defines.key));
    }

    public void MainSave()
    {
        SaveDataByBin();
        ForeverSave("savePlayer");
    }

    public void MainLoad()
    {
        LoadDataByBin();
        ForeverLoad("savePlayer");
    }

    /// <summary>
    /// 删除两份存档，回到默认值
    /// </summary>
    public void DeleteSave()
    {
        File.Delete(BinPath);
        // DeleteAll clears every PlayerPrefs key, not only savePlayer, before the reload restores
        // defaults.
        PlayerPrefs.DeleteAll();
        MainLoad();
    }
}
