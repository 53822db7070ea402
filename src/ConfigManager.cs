/*
 * Acts as a lazy singleton that, on first access, loads four text assets from Resources/Config and
 * parses each into a ConfigData. The Get methods look up a row by id and return null when it is
 * absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigManager
{
    private static ConfigManager _instance;
    public static ConfigManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigManager();
            }

            return _instance;
        }
    }

    public ConfigData playersData;
    public ConfigData enemysData;
    public ConfigData levelData;
    public ConfigData brainManData;
    /// <summary>
    /// Empty. Calling it through Instance only forces the constructor to run.
    /// </summary>
    public void Init()
    {
    }
    /// <summary>
    /// Private, so Instance is the only way in. If an asset is missing, Resources.Load returns null
    /// and reading .text throws.
    /// </summary>
    private ConfigManager()
    {
        TextAsset txt = Resources.Load<TextAsset>("Config/playersData");
        playersData = new ConfigData(txt.text);
        
        txt = Resources.Load<TextAsset>("Config/enemysData");
        enemysData = new ConfigData(txt.text);
        
        txt = Resources.Load<TextAsset>("Config/levelData");
        levelData = new ConfigData(txt.text);

        txt = Resources.Load<TextAsset>("Config/brainManData");
        brainManData = new ConfigData(txt.text);
    }

    public Dictionary<string, string> GetPlayerById(string id)
    {
        return playersData.GetOneById(id);
    }

    public Dictionary<string, string> GetEnemyById(string id)
    {
        return enemysData.GetOneById(id);
    }

    public Dictionary<string, string> GetLevelById(string id)
    {
        return levelData.GetOneById(id);
    }

    public Dictionary<string, string> GetBrainManById(string id)
    {
        return brainManData.GetOneById(id);
    }


}
