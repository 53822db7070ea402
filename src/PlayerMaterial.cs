using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色素材
/// </summary>
[CreateAssetMenu(menuName = "CreatPlayerMaterial")]
public class PlayerMaterial : ScriptableObject
{
    //技能图标
    public List<Sprite> skIcon = new List<Sprite>();
    //攻击和技能预制体
    public List<GameObject> PlayerBall = new List<GameObject>();
    //技能音效
    public List<AudioClip> skillAC = new List<AudioClip>();
    //技能三背景
    public Sprite SkillThreeBG;
}
