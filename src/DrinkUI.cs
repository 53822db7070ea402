/*
 * Drink shop panel. Each Drink button pays its price through DrinkChoose, which refuses when gold
 * is short. Otherwise it deducts gold, shows the drink's text and sprite, stores the choice in
 * savePlayer.drink and saves via MainUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrinkUI : BaseUI
{
	public Text drinkText;
	public Image drinkImage;
	MainUI mainUI;

	void Start()
	{
		bind.GetUI<Button>(0).onClick.AddListener(delegate ()
		{
			Close(false);
		});

		mainUI = GameObject.Find("Canvas").GetComponent<MainUI>();
		//查看药水，表现
		if (SaveManager.savePlayer.drink == 0)
		{
			drinkImage.sprite = GameManager.vars.drink[0];
			drinkText.text = "";
		}
		else
		{
			// Price 0 redisplays the saved drink without charging, though it still shows the
			// purchase tip and saves again.
			DrinkChoose(SaveManager.savePlayer.drink, 0);
		}
	}

	void DrinkChoose(int drink, int price)
	{
		//表现
		if (SaveManager.Save.gold < price)
		{
			GameManager.Instance.SetTip("金币不足");
			return;
		}
		SaveManager.Save.gold -= price;
		//选择药水后
		if (drink == 1)
		{
			drinkText.text = "牛奶\n蓝量上限+30";
		}
		else if (drink == 2)
		{
			drinkText.text = "葡萄酒\n暴击率+10%";
		}
		else if (drink == 3)
		{
			drinkText.text = "快乐水\n移速增加";
		}
		else if (drink == 4)
		{
			drinkText.text = "鸡尾酒\n复活一次";
		}
		else if (drink == 5)
		{
			drinkText.text = "咖啡\n暴击伤害+0.2";
		}
		GameManager.Instance.SetTip("购买成功");
		// drink indexes the sprite array, and entry 0 is the sprite shown when no drink is held. A
		// value above 5 leaves the text unchanged.
		drinkImage.sprite = GameManager.vars.drink[drink];
		SaveManager.savePlayer.drink = drink;
		mainUI.MainSave();
	}

	public void Drink()
	{
		GameManager.Instance.Play(0, 0, 1f, false);
		DrinkChoose(1, 15);
	}

	public void Drink2()
	{
		GameManager.Instance.Play(0, 0, 1f, false);
		DrinkChoose(2, 10);
	}

	public void Drink3()
	{
		GameManager.Instance.Play(0, 0, 1f, false);
		DrinkChoose(3, 15);
	}

	public void Drink4()
	{
		GameManager.Instance.Play(0, 0, 1f, false);
		DrinkChoose(4, 30);
	}

	public void Drink5()
	{
		GameManager.Instance.Play(0, 0, 1f, false);
		DrinkChoose(5, 10);
	}
}
