/*
 * One level button that shows the 1-based number and is clickable only when its saved ChooseLevel
 * entry is nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseUIItem : MonoBehaviour
{
	public int levelIndex;
	void Start()
	{
		GetComponentInChildren<Text>().text = (levelIndex + 1).ToString();
		if (SaveManager.savePlayer.ChooseLevel[levelIndex] != 0)
		{
			GetComponent<Button>().onClick.AddListener(ChooseBt);
		}
		else
		{
			GetComponent<Button>().interactable = false;
		}
	}

	void ChooseBt()
	{
		GameManager.Instance.Play(0, 0, 1f, false);
		// The level index is cast straight to SceneIndex, so list order must match the enum.
		Defines.SceneIndex = (SceneIndex)levelIndex;
		GameManager.Instance.LoadLevel("Level");
	}
}
