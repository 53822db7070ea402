/*
 * Reacts to the Victory event: a loss opens the fail panel; a win adds the rewards, records a new
 * endless best floor, saves both stores and opens the win panel, plus the buff panel in endless
 * mode. NextGame swaps in a new random room, raising roomLevel unless keepLevel was set, and
 * speakUI tracks the open panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗结果: 胜利发奖励, 失败面板, 返回主界面; 无尽模式的下一层
/// </summary>
public class RoomUI : MonoBehaviour
{
    /// <summary>
    /// 打开的对话框, null when none is open
    /// </summary>
    public GameObject speakUI;
    public GameObject winPanel;
    public GameObject failPanel;
    public Text rewardText;

    private void Awake()
    {
        EventCenter.AddListener<bool, int[]>(EventType.Victory, Victory);
    }

    private void OnDestroy()
    {
        EventCenter.RemoveListener<bool, int[]>(EventType.Victory, Victory);
    }

    /// <summary>
    /// 奖励: 0 金币, 1 零件, 2 经验, 3 不为100时是装备id
    /// </summary>
    void Victory(bool win, int[] data)
    {
        if (!win)
        {
            failPanel.SetActive(true);
            speakUI = failPanel;
            return;
        }
        ManagerFather manager = ManagerFather.instance;
        SaveManager.Save.gold += data[0];
        SaveManager.Save.room += data[1];
        manager.player.exp += data[2];
        string text = "金币+" + data[0] + "\n零件+" + data[1] + "\n经验+" + data[2];
        // Rewards carry three or four entries; only a fourth entry other than 100 adds one to that
        // saveEquip slot, which has 25 entries.
        if (data.Length > 3 && data[3] != 100)
        {
            SaveManager.savePlayer.saveEquip[data[3]]++;
            text += "\n装备" + data[3];
        }
        bool room = manager is RoomManager;
        if (room && manager.roomLevel > SaveManager.savePlayer.highLevel)
        {
            SaveManager.savePlayer.highLevel = manager.roomLevel;
        }
        // Gold, parts, equipment and best floor are all changed before this single save; player
        // exp lives on the player object.
        SaveManager.Instance.MainSave();
        rewardText.text = text;
        winPanel.SetActive(true);
        speakUI = winPanel;
        //无尽模式选buff后进入下一层, 其他模式由面板的按钮返回
        if (room)
        {
            UIManager.instance.ShowUI<BuffPanel>("BuffPanel");
        }
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public void BackMain()
    {
        GameManager.Instance.LoadLevel("MainScene");
    }

    /// <summary>
    /// 下一层
    /// </summary>
    public void NextGame()
    {
        winPanel.SetActive(false);
        speakUI = null;
        ManagerFather manager = ManagerFather.instance;
        if (!manager.keepLevel) manager.roomLevel++;
        manager.keepLevel = false;
        // The old room and its enemy manager go away with roomScene; killNum resets and LastSet
        // moves the player and camera to the new PlayerPoint.
        Destroy(manager.roomScene);
        manager.roomScene = Instantiate(Resources.Load("Room/room" + Random.Range(1, Defines.RoomMaxID + 1)) as GameObject, manager.transform);
        manager.enemyManager = manager.roomScene.transform.Find("EnemyManager").gameObject.AddComponent<EnemyManager>();
        manager.killNum = 0;
        manager.LastSet();
    }
}
