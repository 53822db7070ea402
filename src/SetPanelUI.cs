/*
 * Settings panel whose sliders write the audio and background volume settings, with buttons to
 * save, close, and reset the save data. Reset needs three clicks: the first two show a countdown
 * tip, and the third wipes the save and quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class SetPanelUI : BaseUI
{
    int resetClicks = 3;
    MainUI mainUI;

    void Start()
    {
        mainUI = transform.parent.GetComponent<MainUI>();
        bind.GetUI<Slider>(3).onValueChanged.AddListener(value => { SaveManager.Save.isAudio = value; });
        bind.GetUI<Slider>(4).onValueChanged.AddListener(value => { GameManager.Instance.BgValume = value; });
        bind.GetUI<Button>(2).onClick.AddListener(() => { SaveManager.Instance.MainSave(); });
        bind.GetUI<Button>(1).onClick.AddListener(ResetClick);
        bind.GetUI<Button>(0).onClick.AddListener(() => { UIManager.instance.CloseUI("SetPanelUI", true); });
        // The listeners are attached first, so setting these values may fire them, which writes
        // the same values back.
        bind.GetUI<Slider>(3).value = SaveManager.Save.isAudio;
        bind.GetUI<Slider>(4).value = GameManager.Instance.BgValume;
    }

    public void ResetClick()
    {
        GameManager.Instance.Play(0,0,1,false);
        // Clicks go 3 to 2 (tip says 2), then 2 to 1 (tip says 1), and then reach 0, which resets.
        // The count is not restored if the panel is closed and reopened while this object lives.
        resetClicks--;
        if (resetClicks > 0)
        {
            GameManager.Instance.SetTip("请重复点击" + resetClicks + "次进行存档重置");
        }
        else
        {
            GameManager.Instance.ResetSaveData();
            Application.Quit();
        }
    }



}
