using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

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

    private void Awake()
    {
        Instance = this;
        vars = ManagerVars.GetManagerVars();
        DontDestroyOnLoad(gameObject);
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
        List<AudioClip>[] clips = { vars.uiAC, vars.playerAC, vars.enemyAC, vars.bossAC };
        PlayAudio(clips[type][index], volume, isStop);
    }

    /// <summary>
    /// isStop 为 true 先停下正在播放的音效，false 叠加播放
    /// </summary>
    public void PlayAudio(AudioClip clip, float volume = 1, bool isStop = true)
    {
    }

    /// <summary>
    /// 显示提示（网络线程也会调用）
    /// </summary>
    public void SetTip(string text)
    {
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
        return Random.Range(0, Defines.PlayerMaxID + 1).ToString();
    }

    /// <summary>
    /// 随机 boss id
    /// </summary>
    public string RandomBoss()
    {
        return Random.Range(2000, Defines.BossMaxID + 1).ToString();
    }

    /// <summary>
    /// 删除两份存档，从默认值开始
    /// </summary>
    public void ResetSaveData()
    {
    }
}
