/*
 * Asset holding shared sprite, prefab and audio lists. Code fetches it through GetManagerVars from
 * the Resources asset named ManagerVarsContainer.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "CreatManagerVarsContainer")]
public class ManagerVars : ScriptableObject
{
    #region //饮料精灵
    //普通12种 史诗4种 
    public List<Sprite> drink = new List<Sprite>();
    #endregion

    #region 敌人生成单元
    public List<GameObject> Prop = new List<GameObject>();
    #endregion
    #region //砸罐子刷新单元
    //金币6种 技能点四种钥匙四种
    public List<GameObject> Treasure = new List<GameObject>();
    #endregion
    #region 音乐系统
    public List<AudioClip> uiAC = new List<AudioClip>();
    public List<AudioClip> playerAC = new List<AudioClip>();
    public List<AudioClip> enemyAC = new List<AudioClip>();
    public List<AudioClip> bossAC = new List<AudioClip>();
    #endregion

    public List<Sprite> spriteIcon = new List<Sprite>();

    public static ManagerVars GetManagerVars() {
        // Resources.Load returns null when no ManagerVars exists at that path, and each call
        // repeats the load.
        return Resources.Load<ManagerVars>("ManagerVarsContainer");
    }
}
