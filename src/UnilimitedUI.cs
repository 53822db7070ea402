/*
 * Endless-mode launcher panel. Each of the three mode buttons sets the global Defines.SceneIndex,
 * then a shared start routine calls GameManager.Play, saves through MainUI and loads the Room
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UnilimitedUI : BaseUI
{
    private MainUI mainUI;

    public override void OnAwake()
    {
        base.OnAwake();
        bind.GetUI<Button>((int)UnilimitedUIIndexes.CloseButton).onClick.AddListener(delegate 
        {
            Close();
        });
        bind.GetUI<Button>((int)UnilimitedUIIndexes.EasyModeButton).onClick.AddListener(EasyUnilimited);
        bind.GetUI<Button>((int)UnilimitedUIIndexes.DifficultModeButton).onClick.AddListener(DifficultyUnilimited);
        bind.GetUI<Button>((int)UnilimitedUIIndexes.MaxModeButton).onClick.AddListener(MaxUnilimited);
        // The intro text is filled in only here, in OnAwake, from the saved highest level.
        bind.GetUI<Text>((int)UnilimitedUIIndexes.UnilimitedModeIntroduceText).text = string.Format("开局层数=历史最高层数{0}【通关掉落装备几率5%】", SaveManager.savePlayer.highLevel);
        // Expects a MainUI component on this panel's parent.
        mainUI = transform.parent.GetComponent<MainUI>();
    }

    private void EasyUnilimited()
    {
        Defines.SceneIndex = SceneIndex.普通无尽;
        StartUnilimited();
    }

    private void DifficultyUnilimited()
    {
        Defines.SceneIndex = SceneIndex.地狱无尽;
        StartUnilimited();
    }

    private void MaxUnilimited()
    {
        Defines.SceneIndex = SceneIndex.极限挑战;
        StartUnilimited();
    }

    private void StartUnilimited()
    {
        // Callers set Defines.SceneIndex before this runs, so the mode is in place before the Room
        // scene loads.
        GameManager.Instance.Play(0, 0, 1, false);
        mainUI.MainSave();
        GameManager.Instance.LoadLevel("Room");
    }
}
