using System.Collections.Generic;
using UnityEngine;

public class ConfigData
{
    public Dictionary<string, Dictionary<string, string>> dataDic;

    public ConfigData(string text)
    {
        dataDic = new Dictionary<string, Dictionary<string, string>>();
        // The per-line Trim also strips the carriage return left by CRLF line endings.
        string[] lines = text.Trim().Split('\n');
        string[] id = lines[0].Trim().Split('\t');//id栏
        // Starting at 2 means the second line never becomes data.
        for(int i = 2; i < lines.Length; i++){
            string[] data = lines[i].Trim().Split('\t');
            Dictionary<string, string> oneData = new Dictionary<string, string>();
            for (int j = 0; j < data.Length; j++)
            {
                // For example, header "id\tname" and row "3\tfoo" give dataDic["3"] = {id: "3",
                // name: "foo"}. A duplicate first cell makes Add throw.
                oneData.Add(id[j], data[j]);
            }
            dataDic.Add(data[0], oneData);
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public Dictionary<string,string> GetOneById(string id)
    {
        if (dataDic.ContainsKey(id))
        {
            return dataDic[id];
        }
        return null;
    }
}
