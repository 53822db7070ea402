using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "StaticManager" object every scene starts with (kept across scenes), and the shared assets.
/// </summary>
public static class Services
{
    public static void StaticManager()
    {
        if (GameManager.Instance != null) return;
        StandIn.RegisterAsset("ManagerVarsContainer", Vars());
        GameObject obj = Build.Obj("StaticManager");
        AudioSource effect = obj.AddComponent<AudioSource>();
        AudioSource music = obj.AddComponent<AudioSource>();
        music.loop = true;
        GameObject canvas = Build.Obj("TipCanvas", obj.transform, typeof(RectTransform), typeof(Canvas));
        Text tip = Build.Text("Tip", canvas.transform);
        GameManager gm = obj.AddComponent<GameManager>();
        gm.audioSource = effect;
        gm.bgAudioSource = music;
        gm.tipText = tip;
        obj.AddComponent<TaskManager>();
    }

    /// <summary>The ManagerVarsContainer asset: blank sprites and clips, as many as the code indexes.</summary>
    static ManagerVars Vars()
    {
        ManagerVars vars = ScriptableObject.CreateInstance<ManagerVars>();
        vars.name = "ManagerVarsContainer";
        for (int i = 0; i < 6; i++) vars.drink.Add(new Sprite { name = "drink" + i });
        vars.spriteIcon.Add(new Sprite { name = "icon0" });
        for (int i = 0; i < 1; i++) vars.uiAC.Add(new AudioClip { name = "ui" + i });
        for (int i = 0; i < 2; i++) vars.enemyAC.Add(new AudioClip { name = "enemy" + i });
        for (int i = 0; i < 7; i++) vars.bossAC.Add(new AudioClip { name = "boss" + i });
        FightProps.Fill(vars);
        return vars;
    }

    static string lastTip = "";

    /// <summary>Prints the tip when it changed (the host's view of the screen).</summary>
    public static void EchoTip()
    {
        GameObject tip = GameObject.Find("StaticManager/TipCanvas/Tip");
        string text = tip == null ? "" : tip.GetComponent<Text>().text;
        if (text != lastTip && text != "") Console.WriteLine("tip: " + text);
        lastTip = text;
    }
}
