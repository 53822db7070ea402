/*
 * Fills the level list with one ChooseUIItem per levelData entry, giving each its zero-based
 * position as the level index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseUI : BaseUI
{
	MainUI mainUI;

	void Start()
	{
		bind.GetUI<Button>(0).onClick.AddListener(delegate ()
		{
			Close(false);
		});

		mainUI = transform.parent.GetComponent<MainUI>();
		for (int i = 0; i < ConfigManager.Instance.levelData.dataDic.Keys.Count; i++)
		{
			var go = Instantiate(Resources.Load("Item/ChooseUIItem") as GameObject, bind.GetUI<Transform>(1));
			go.AddComponent<ChooseUIItem>().levelIndex = i;
		}
	}
}
