using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : GameTest
{
    // a new run: the stand-in world is gone, the statics start over, the save folder stays
    void Restart()
    {
        StandIn.Reset();
        // PersistentDataPath is set again after Reset so the next run looks in the same saveDir
        // the previous run wrote to.
        StandIn.PersistentDataPath = saveDir;
        Scenes.Register();
        // Fresh empty objects replace the loaded data, so any value seen afterwards must come from
        // what StaticManager loads.
        SaveManager.Save = new SaveData();
        SaveManager.savePlayer = new SavePlayer();
        Services.StaticManager();
    }

    void MakeProgress()
    {
        Services.StaticManager();
        SaveManager.Save.gold = 123;
        SaveManager.savePlayer.ChooseLevel[1] = 1;
        SaveManager.savePlayer.drink = 3;
        SaveManager.Instance.MainSave();
    }

    [Fact]
    public void ProgressIsReadBackByTheNextRunAndKeptEncrypted()
    {
        MakeProgress();
        string stored = PlayerPrefs.GetString("savePlayer");
        // The plain field name must not appear in the stored string, yet decrypting with
        // Defines.key must yield JSON with drink set to 3.
        Assert.DoesNotContain("drink", stored);
        Assert.Contains("\"drink\":3", EncryptionTool.DecryptString(stored, Defines.key));

        Restart();
        Assert.Equal(123, SaveManager.Save.gold);
        Assert.Equal(1, SaveManager.savePlayer.ChooseLevel[1]);
        Assert.Equal(3, SaveManager.savePlayer.drink);
    }

    [Fact]
    public void ResetSaveDataGivesTheDefaultsNowAndNextRun()
    {
        MakeProgress();
        GameManager.Instance.ResetSaveData();
        Assert.Equal(0, SaveManager.Save.gold);
        Assert.Equal(-1, SaveManager.Save.chooseTreasure);
        // The slice covers entries 0 and 1, so the 1 that MakeProgress wrote to entry 1 must be
        // back to 0.
        Assert.Equal(new[] { 1, 0 }, SaveManager.savePlayer.ChooseLevel[0..2]);

        Restart();
        Assert.Equal(0, SaveManager.Save.gold);
        Assert.Equal(0, SaveManager.savePlayer.drink);
        Assert.Equal(1, SaveManager.savePlayer.ChooseLevel[0]);
    }

    [Fact]
    public void TipFromTheNetworkThreadShowsOnTheNextFrame()
    {
        Services.StaticManager();
        // SetTip runs on another thread and is joined first, so the label can only change once the
        // single Tick advances a frame.
        Thread t = new Thread(() => GameManager.Instance.SetTip("接收成功"));
        t.Start();
        t.Join();
        StandIn.Tick();
        Assert.Equal("接收成功", GameObject.Find("StaticManager/TipCanvas/Tip").GetComponent<Text>().text);
    }

    [Fact]
    public void ConfigHoldsEveryIdTheCodeAsksFor()
    {
        ConfigManager c = ConfigManager.Instance;
        for (int i = 0; i <= Defines.PlayerMaxID; i++)
            Assert.NotEmpty(c.GetPlayerById(i.ToString())["name"]);
        var enemies = new List<int>();
        // Enemy ids come in three bands starting at 1000, 2000 and 3000; since every listed id is
        // found, the equal count below rules out ids outside the bands.
        for (int i = 1000; i <= Defines.EnemyMaxID; i++) enemies.Add(i);
        for (int i = 2000; i <= Defines.BossMaxID; i++) enemies.Add(i);
        for (int i = 3000; i <= Defines.NpcMaxID; i++) enemies.Add(i);
        foreach (int id in enemies)
        {
            var row = c.GetEnemyById(id.ToString());
            Assert.NotEmpty(row["name"] + row["info"]);
            // float.Parse throws on a non-numeric cell, which fails the test without an Assert.
            foreach (string col in new[] { "health", "power", "goard", "dodge", "acc" }) float.Parse(row[col]);
        }
        Assert.Equal(enemies.Count, c.enemysData.dataDic.Count);
        // ChooseUI makes one button per row, numbered from 0; ChooseLevel has one entry more
        Assert.Equal(Defines.LevelMaxID, c.levelData.dataDic.Count);
        for (int i = 0; i < Defines.LevelMaxID; i++)
        {
            var row = c.GetLevelById(i.ToString());
            Assert.InRange(int.Parse(row["room"]), 1, Defines.RoomMaxID);
            Assert.InRange(int.Parse(row["enemyOne"]), 1000, Defines.EnemyMaxID);
            Assert.InRange(int.Parse(row["enemyTwo"]), 1000, Defines.EnemyMaxID);
            Assert.InRange(int.Parse(row["boss"]), 2000, Defines.BossMaxID);
            Assert.True(int.Parse(row["roomLevel"]) > 0 && int.Parse(row["maxKill"]) > 0);
        }
        // Brain-man ids are looked up as 0 to Count-1, so a gap in the numbering fails here.
        for (int i = 0; i < c.brainManData.dataDic.Count; i++)
            Assert.NotEmpty(c.GetBrainManById(i.ToString())["question"] + c.GetBrainManById(i.ToString())["answer"]);
    }
}
