/*
 * Shared base for fight-scene managers. Awake publishes itself in the static instance and finds
 * the Player-tagged object; subclasses then build roomScene and enemyManager before calling
 * LastSet and DrinkBuff. Update recounts live enemies every frame, TipText spawns floating text,
 * and BuffAdd applies a stat bonus picked by kind and saves the binary store. Other scripts reach
 * the current fight through instance, which each Awake overwrites.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗场景管理基类, on the object "GameManager" of a fight scene.
/// </summary>
public class ManagerFather : MonoBehaviour
{
    public static ManagerFather instance;
    public PlayerFather player;
    public GameObject player_obj;
    /// <summary>
    /// 玩家出生点
    /// </summary>
    public Transform playerpoint;
    public int roomLevel;
    public int killNum;
    public int maxKill;
    public int enemyMaxNum;
    /// <summary>
    /// 存活敌人数量
    /// </summary>
    public int enemyNum;
    public GameObject roomScene;
    public EnemyManagerFather enemyManager;
    public RoomUI roomUI;
    // set by the hero
    [HideInInspector] public int one, two, three;
    /// <summary>
    /// 下层怪物等级不变 (buff 7)
    /// </summary>
    [HideInInspector] public bool keepLevel;

    protected virtual void Awake()
    {
        instance = this;
        player_obj = GameObject.FindWithTag("Player");
        player = player_obj.GetComponent<PlayerFather>();
    }

    /// <summary>
    /// Reads enemyManager every frame, so subclasses have to assign it during Awake.
    /// </summary>
    private void Update()
    {
        //自爆等直接销毁的敌人不再计数
        enemyManager.EnemyList.RemoveAll(e => e == null);
        enemyNum = enemyManager.EnemyList.Count;
    }

    /// <summary>
    /// 飘字
    /// </summary>
    public void TipText(string text, Color color, Transform tra)
    {
        // The tip spawns one unit above tra, rises one more unit over a second via DOTween and is
        // destroyed as the move ends.
        GameObject tip = Instantiate(Resources.Load<GameObject>("Particel/TipText"), tra.position + Vector3.up, Quaternion.identity);
        Text t = tip.GetComponentInChildren<Text>();
        t.text = text;
        t.color = color;
        tip.transform.DOMove(tip.transform.position + Vector3.up, 1);
        Destroy(tip, 1);
    }

    /// <summary>
    /// 房间生成后：玩家到出生点，镜头跟随玩家
    /// </summary>
    public void LastSet()
    {
        // roomScene needs a child named PlayerPoint; the camera keeps its own z.
        playerpoint = roomScene.transform.Find("PlayerPoint");
        player_obj.transform.position = playerpoint.position;
        Transform cam = Camera.main.transform;
        cam.position = new Vector3(playerpoint.position.x, playerpoint.position.y, cam.position.z);
        cam.GetComponent<CameraFallow>().FindPlayer(player_obj);
    }

    /// <summary>
    /// 酒馆饮料效果, once
    /// </summary>
    protected void DrinkBuff()
    {
        // Drink 0 returns without saving; values 1-5 each raise one stat, and any nonzero value is
        // then cleared and saved, so a drink lasts one fight.
        switch (SaveManager.savePlayer.drink)
        {
            case 0:
                return;
            case 1:
                player.blue_max += 30;
                break;
            case 2:
                player.roit += 10;
                break;
            case 3:
                player.speed *= 1.2f;
                break;
            case 4:
                player.revive++;
                break;
            case 5:
                player.roitHurt += 0.2f;
                break;
        }
        SaveManager.savePlayer.drink = 0;
        SaveManager.Instance.ForeverSave("savePlayer");
    }

    /// <summary>
    /// x: buff kind, y: amount
    /// </summary>
    public void BuffAdd(Vector2 buff)
    {
        float n = buff.y;
        switch ((int)buff.x)
        {
            // Percent kinds scale by n/100 and truncate: power 50 with n 10 adds 5; kind 1 heals a
            // share of health_max but never past it.
            case 0: player.power += (int)(player.power * n / 100); break;
            case 1: player.health = (int)Mathf.Min(player.health_max, player.health + (int)(player.health_max * n / 100)); break;
            case 2:
                // Max and current health rise by the same amount, so the missing health is
                // unchanged.
                int add = (int)(player.health_max * n / 100);
                player.health_max += add;
                player.health += add;
                break;
            case 3: player.blue = (int)Mathf.Min(player.blue_max, player.blue + (int)(player.blue_max * n / 100)); break;
            case 4: player.roit += n; break;
            case 5: player.exp += (int)n; break;
            case 6: SaveManager.Save.gold += (int)n; break;
            case 7: keepLevel = true; break;
            case 8: player.goard += n; break;
            case 9: SaveManager.Save.room += (int)n; break;
            case 10: player.roitHurt += n; break;
            case 11: player.dodge += n; break;
            case 12: player.accurate += n; break;
        }
        // Every kind ends in a binary save, so gold and parts gains are written at once;
        // savePlayer is not saved here.
        SaveManager.Instance.SaveDataByBin();
    }
}
