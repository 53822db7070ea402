/*
 * Lets the player pick a challenge enemy and difficulty, then loads the challenge level. The arrow
 * buttons step chooseIndex between the two SceneIndex bounds, and the dropdown sets
 * Defines.challengeLevel. Each change goes through Refresh, which writes Defines.challengeNPC and
 * redraws the preview, name and info text.
 */
using UnityEngine;
using UnityEngine.UI;

	public class ChallengeUI : BaseUI
	{
		private MainUI mainUI;
		private GameObject dragonUI;
		public int chooseIndex = (int)SceneIndex.挑战七爷;

		public override void OnAwake()
		{
			base.OnAwake();
			mainUI = GameObject.Find("Canvas").GetComponent<MainUI>();
			bind.GetUI<Button>(0).onClick.AddListener(delegate ()
			{
				Close(false);
			});

			bind.GetUI<Dropdown>(1).onValueChanged.AddListener(delegate (int value)
			{
				ChooseLevel(value);
			});

			bind.GetUI<Button>(2).onClick.AddListener(() => { StartBtn(chooseIndex); });
			bind.GetUI<Button>(5).onClick.AddListener(LeftBtn);
			bind.GetUI<Button>(6).onClick.AddListener(RightBtn);
		}

		void OnEnable()
		{
			// Setting the value to 0 raises the change event only if the dropdown was elsewhere.
			// Calling ChooseLevel(0) directly resets the level either way.
			bind.GetUI<Dropdown>(1).value = 0;
			ChooseLevel(0);
			Refresh();
		}

		public void LeftBtn()
		{
			if (chooseIndex <= (int)SceneIndex.挑战七爷)
			{
				chooseIndex = (int)SceneIndex.挑战七爷;
			}
			else
			{
				chooseIndex--;
				Refresh();
			}
		}
		public void RightBtn()
		{
			if (chooseIndex >= (int)SceneIndex.挑战丽萨)
			{
				chooseIndex = (int)SceneIndex.挑战丽萨;
			}
			else
			{
				chooseIndex++;
				Refresh();
			}
		}

		public void Refresh()
		{
			Defines.challengeNPC = chooseIndex;
			//引导文字添加
			bind.GetUI<Text>(4).text = string.Format("{0}\n掉落几率：{1}%", ConfigManager.Instance.GetEnemyById(chooseIndex.ToString())["info"], 5 + Defines.challengeLevel / 10);
			// Only one enemy preview is kept under slot 3, so the previous one is destroyed before
			// the prefab for chooseIndex is loaded.
			if (dragonUI != null)
			{
				Destroy(dragonUI);
			}
			dragonUI = Instantiate(Resources.Load("UI/DragonUI/Enemy/" + chooseIndex.ToString()) as GameObject, bind.GetUI<Transform>(3));
			bind.GetUI<Text>(7).text = ConfigManager.Instance.GetEnemyById(chooseIndex.ToString())["name"];
		}

		void ChooseLevel(int lv)
		{
			// Dropdown entry 0 gives level 10 and entry 2 gives 30. Refresh shows a drop chance of
			// 5 + level/10 using integer division, so entry 2 shows 8%.
			Defines.challengeLevel = (lv + 1) * 10;
			Refresh();
		}

		void StartBtn(int index)
		{
			switch (index)
			{
				case (int)SceneIndex.挑战七爷:
					Defines.SceneIndex = SceneIndex.挑战七爷;
					Defines.RoomIndex = 10;
					break;
				case (int)SceneIndex.挑战丽萨:
					Defines.SceneIndex = SceneIndex.挑战丽萨;
					Defines.RoomIndex = 9;
					break;
			}
			// An index matching neither case leaves Defines.SceneIndex as it was before loading.
			GameManager.Instance.LoadLevel("Challenge");
		}
	}
