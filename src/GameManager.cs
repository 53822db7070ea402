/*
 * Runs one manager that outlives scene loads and is reached through the static Instance, with the
 * shared assets in vars. Awake registers it and loads the save. Sounds go through Play or
 * PlayAudio, scaled by the saved volume. Tips from any thread are queued under a lock by SetTip
 * and shown by the next Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 游戏管理（StaticManager 物体上，跨场景保留）：音效、提示、场景切换
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public static ManagerVars vars;

    /// <summary>
    /// 音效与背景音乐
    /// </summary>
    public AudioSource audioSource;
    public AudioSource bgAudioSource;
    /// <summary>
    /// 提示文字
    /// </summary>
    public Text tipText;
    //网络线程的提示先排队，主线程 Update 里显示
    private Queue<string> tips = new Queue<string>();

    private void Awake()
    {
        Instance = this;
        vars = ManagerVars.GetManagerVars();
        DontDestroyOnLoad(gameObject);
        SaveManager.Instance.MainLoad();
    }

    private void Update()
    {
        lock (tips)
        {
            while (tips.Count > 0)
            {
                // The whole queue is drained each frame, so only the last tip posted since the
                // previous frame stays on screen.
                tipText.text = tips.Dequeue();
            }
        }
    }

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public float BgValume
    {
        get { return bgAudioSource.volume; }
        set { bgAudioSource.volume = value; }
    }

    /// <summary>
    /// 播放音效：type 0 ui，1 玩家，2 敌人，3 boss
    /// </summary>
    public void Play(int index, int type, float volume, bool isStop = true)
    {
        // This order fixes the type codes: type 2 with index 1 plays vars.enemyAC[1]. A type
        // outside 0 to 3, or an index past its list, throws.
        List<AudioClip>[] clips = { vars.uiAC, vars.playerAC, vars.enemyAC, vars.bossAC };
        PlayAudio(clips[type][index], volume, isStop);
    }

    /// <summary>
    /// isStop 为 true 先停下正在播放的音效，false 叠加播放
    /// </summary>
    public void PlayAudio(AudioClip clip, float volume = 1, bool isStop = true)
    {
        if (isStop)
        {
            audioSource.Stop();
        }
        // The saved isAudio acts as the master effect volume, so 0 mutes every effect.
        audioSource.PlayOneShot(clip, volume * SaveManager.Save.isAudio);
    }

    /// <summary>
    /// 显示提示（网络线程也会调用）
    /// </summary>
    public void SetTip(string text)
    {
        lock (tips)
        {
            tips.Enqueue(text);
        }
    }

    public void LoadLevel(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// 随机角色 id
    /// </summary>
    public string RandomPlayer()
    {
        // Random.Range on ints excludes its upper bound, hence the +1: with PlayerMaxID 3 the
        // result is "0" to "3".
        return Random.Range(0, Defines.PlayerMaxID + 1).ToString();
    }

    /// <summary>
    /// 随机 boss id
    /// </summary>
    public string RandomBoss()
    {
        // Boss ids start at 2000 and, by the same +1, can equal BossMaxID.
        return Random.Range(2000, Defines.BossMaxID + 1).ToString();
    }

    /// <summary>
    /// 删除两份存档，从默认值开始
    /// </summary>
    public void ResetSaveData()
    {
        SaveManager.Instance.DeleteSave();
    }
}
