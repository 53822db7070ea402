/*
 * Shows a close button, an atlas entry for each configured enemy, and the highest endless-mode
 * level, which is read again from the save every time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingUI : BaseUI
{
    MainUI mainUI;
    Text unilimiteText;
    public override void OnAwake()
    {
        base.OnAwake();
        mainUI = GameObject.Find("Canvas").GetComponent<MainUI>();
        unilimiteText = transform.Find("UnilimiteText").GetComponent<Text>();
        bind.GetUI<Button>(0).onClick.AddListener(() => { Close(false); });
    }

    private void Start()
    {
        foreach (var b in ConfigManager.Instance.enemysData.dataDic)
        {
            // Each AtlasItem is placed under bound slot 1 and shares the Text in slot 2.
            FactoryManager.Create("Item/AtlasItem", bind.GetUI<Transform>(1)).AddComponent<AtlasItem>()
                .Init(b.Value, bind.GetUI<Text>(2));
        }
    }

    void OnEnable()
    {
        unilimiteText.text = "无尽模式最高通关层数：" + SaveManager.savePlayer.highLevel.ToString();
    }

}
