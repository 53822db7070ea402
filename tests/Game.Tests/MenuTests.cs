/*
 * Drives the main menu scene through its buttons and panels, and checks both what they show and
 * what they write into the save. The constructor loads MainScene and runs one frame, after
 * registering each fight scene so that a request to load it stores its name in loaded. The helpers
 * find panel objects by path, click through the Selectable's pointer handler and tick a frame
 * after each click. Save and Player are the live save objects, which tests set before opening a
 * panel. A restart is simulated by reloading the save with SaveManager.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu (MainScene) and its panels; a fight scene's load is only recorded here.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Name of the last fight scene whose load was requested; it stays null until one is.
    /// </summary>
    string loaded;

    public MenuTests()
    {
        // Each callback stores its own scene name, so after a click `loaded` tells which of the
        // three scenes the menu asked for.
        foreach (string s in new[] { "Level", "Room", "Challenge" }) { string n = s; StandIn.RegisterScene(n, () => loaded = n); }
        // The Tick afterwards runs the scene's first frame, so the menu's buttons exist before any
        // test clicks them.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
        StandIn.Tick();
    }

    /// <summary>
    /// Panels are instantiated from prefabs, so their roots carry "(Clone)": "ChooseUI/Content"
    /// becomes "ChooseUI(Clone)/Content". Paths like "SignPanel/UP" or "Bag/Grid" have no "UI/" and
    /// pass through unchanged. GameObject.Find returns null for inactive objects, and several
    /// asserts rely on that.
    /// </summary>
    static GameObject Find(string path) => GameObject.Find(path.Replace("UI/", "UI(Clone)/"));
    /// <summary>
    /// This needs a Selectable that implements IPointerClickHandler, such as a Button or Toggle, on
    /// the object. The tick lets work that waits for the next frame finish before the test looks.
    /// </summary>
    static void Click(GameObject obj) { ((IPointerClickHandler)obj.GetComponent<Selectable>()).OnPointerClick(new PointerEventData()); StandIn.Tick(); }
    static void Click(string path) => Click(Find(path));
    static string Show(string path) => Find(path).GetComponent<Text>().text;
    /// <summary>
    /// It ticks first, because the tip text is read only after a frame has passed since the click.
    /// </summary>
    static string Tip() { StandIn.Tick(); return GameManager.Instance.tipText.text; }
    static Transform Child(string path, int i) => Find(path).transform.GetChild(i);
    /// <summary>
    /// Returns the first T found after the click, which is the panel the button just opened.
    /// </summary>
    static T Open<T>(string button) where T : Component { Click(button); return UnityEngine.Object.FindObjectsOfType<T>()[0]; }
    static SaveData Save => SaveManager.Save;
    static SavePlayer Player => SaveManager.savePlayer;

    [Fact]
    public void LevelListLoadsAnOpenLevelOnly()
    {
        // Marks the third level open while the second stays closed, which the next three asserts
        // check by child index.
        Player.ChooseLevel[2] = 2;
        Open<ChooseUI>("ChooseButton");
        // One entry for each row of the level table: 17 rows give 17 children.
        Assert.Equal(17, Find("ChooseUI/Content").transform.childCount);
        Assert.False(Child("ChooseUI/Content", 1).GetComponent<Button>().interactable);
        Assert.Equal("3", Child("ChooseUI/Content", 2).GetComponentInChildren<Text>().text);
        // Clicking child 2, labelled "3", requests Level with the third level's SceneIndex.
        Click(Child("ChooseUI/Content", 2).gameObject);
        Assert.Equal(("Level", SceneIndex.关卡3), (loaded, Defines.SceneIndex));
        // a table saved with a newline at its end has no empty row
        Assert.Equal(17, new ConfigData(Resources.Load<TextAsset>("Config/levelData").text + "\n").dataDic.Count);
    }

    [Fact]
    public void EndlessModeSavesThenLoadsRoom()
    {
        // Set before opening, because the panel's intro text is built when it opens.
        Player.highLevel = 12;
        Open<UnilimitedUI>("UnilimitedButton");
        Assert.Contains("12", Show("UnilimitedUI/IntroduceText"));
        // Changed after opening, so the later reload proves that the mode button itself saved the
        // game.
        Save.gold = 7;
        Click("UnilimitedUI/DifficultModeButton");
        Assert.Equal(("Room", SceneIndex.地狱无尽), (loaded, Defines.SceneIndex));
        // Reading the save back from disk still gives 7, so the save happened before the Room
        // load.
        SaveManager.Instance.LoadDataByBin();
        Assert.Equal(7, Save.gold);
    }

    [Fact]
    public void ChallengeStaysWithinItsTwoBossesAndLoadsThePickedOne()
    {
        Open<ChallengeUI>("ChallengeButton");
        // Left at the first boss stays there, since the list has only two bosses.
        Click("ChallengeUI/LeftButton");
        Assert.Equal(("七爷", 3000), (Show("ChallengeUI/NameText"), Defines.challengeNPC));
        // Two presses to the right still end on the second boss: the choice does not wrap or pass
        // the end.
        Click("ChallengeUI/RightButton");
        Click("ChallengeUI/RightButton");
        // Difficulty 2 changes the drop chance shown in the info text to 8%.
        Find("ChallengeUI/Dropdown").GetComponent<Dropdown>().value = 2;
        Assert.Equal(("丽萨", 3001), (Show("ChallengeUI/NameText"), Defines.challengeNPC));
        Assert.EndsWith("掉落几率：8%", Show("ChallengeUI/InfoText"));
        Click("ChallengeUI/CloseButton");
        // The boss choice survives the reopen while the difficulty resets, so Start gives 丽萨 with
        // RoomIndex 9 and challengeLevel 10.
        Click("ChallengeButton"); // reopened at the first difficulty
        Click("ChallengeUI/StartButton");
        Assert.Equal(("Challenge", SceneIndex.挑战丽萨, 9, 10), (loaded, Defines.SceneIndex, Defines.RoomIndex, Defines.challengeLevel));
    }

    [Fact]
    public void BuyingADrinkCostsItsPriceAndIsKept()
    {
        // With 20 gold the second drink, priced 10, leaves 10 gold. The fourth drink then cannot
        // be paid with the 10 that remain.
        Save.gold = 20;
        Open<DrinkUI>("DrinkButton");
        Click("DrinkUI/Drink2");
        Assert.Equal(("购买成功", 10, 2), (Tip(), Save.gold, Player.drink));
        Click("DrinkUI/Drink4");
        // After the reload the tip is unchanged, the gold stays 10 and the drink stays 2, so the
        // refused purchase was not saved.
        SaveManager.Instance.MainLoad(); // a restart
        Assert.Equal(("金币不足", 10, 2, "10"), (Tip(), Save.gold, Player.drink, Show("GoldText")));
    }

    [Fact]
    public void TreasureIsChosenAndStrengthenedWithGoldOrParts()
    {
        Player.saveTreasure[0] = 0; // not owned: its toggle is off; a fresh save owns the others at level 1
        (Save.gold, Save.room) = (100, 50);
        TreasureUI ui = Open<TreasureUI>("TreasureButton");
        // btns[i] stands for treasure i - 1, so the unowned treasure 0 makes btns[1]
        // non-interactable, and btns[3] selects treasure 2.
        Assert.False(ui.btns[1].interactable);
        Click(ui.btns[3].gameObject);
        Assert.Equal(2, Save.chooseTreasure);
        UnityEngine.Random.InitState(0); // a success
        // Gold strengthening costs 100 here: 100 gold becomes 0, and the level goes from 1 to 2.
        Click("TreasureUI/GoldButton");
        Assert.Equal(("强化成功", 2, 0, "0"), (Tip(), Player.saveTreasure[2], Save.gold, Show("GoldText")));
        Assert.StartsWith("【口香糖", Show("TreasureUI/InformationText"));
        Assert.Contains("等级：2", Show("TreasureUI/InformationText"));
        UnityEngine.Random.InitState(1); // a failure still costs
        // Strengthening with parts costs 50: the failed try still takes Save.room from 50 to 0,
        // and the level stays 2.
        Click("TreasureUI/GearButton");
        Assert.Equal(("强化失败", 2, 0), (Tip(), Player.saveTreasure[2], Save.room));
    }

    [Fact]
    public void StrengthenNeedsATreasureAndItsCostAndStopsAtTen()
    {
        (Player.saveTreasure[0], Save.chooseTreasure) = (10, 0);
        (Save.gold, Save.room) = (100, 49);
        TreasureUI ui = Open<TreasureUI>("TreasureButton");
        // Level 10 is the cap, so the refusal comes before any gold is taken.
        Click("TreasureUI/GoldButton");
        Assert.Equal(("等级已达上限", 100), (Tip(), Save.gold));
        // 49 parts are one short of the 50 needed.
        Click("TreasureUI/GearButton");
        Assert.Equal(("零件不足", 49), (Tip(), Save.room));
        // btns[0] chooses no treasure, so strengthening does nothing and takes nothing.
        Click(ui.btns[0].gameObject);
        Click("TreasureUI/GoldButton");
        Assert.Equal(("强化了个寂寞", 100, 10), (Tip(), Save.gold, Player.saveTreasure[0]));
    }

    [Fact]
    public void QuestIsAcceptedDoneByTheNamedHeroAndClaimed()
    {
        Save.gold = 25;
        TaskUI ui = Open<TaskUI>("TaskButton");
        TaskManager task = GameManager.Instance.GetComponent<TaskManager>();
        // A refresh costs 10 gold, so 25 becomes 15.
        Click("TaskUI/RefreshButton");
        Assert.Contains(ConfigManager.Instance.GetEnemyById(task.t_boss)["name"], ui.taskText.text);
        Click("TaskUI/AcceptButton");
        Assert.Equal(("已接受", false), (ui.acceptBtnText.text, ui.acceptBtn.interactable));
        // The opposite hero's number does not complete the quest, and isSuccessTask stays at its
        // accepted value of 1.
        EventCenter.Broadcast(EventType.Task, "Player" + (task.t_player == "0" ? "1" : "0"), task.t_boss);
        Assert.Equal(1, task.isSuccessTask);
        // Names are matched even with the "(Clone)" suffix that spawned objects carry.
        EventCenter.Broadcast(EventType.Task, "Player" + task.t_player + "(Clone)", task.t_boss + "(Clone)");
        Click("TaskUI/CloseButton");
        Click("TaskButton");
        Assert.Equal(("领取奖励", true), (ui.acceptBtnText.text, ui.acceptBtn.interactable));
        int reward = task.t_gold;
        Click("TaskUI/AcceptButton"); // the claim rerolls at once, for 10 gold
        // The reward t_gold is paid into Save.room, and the reroll takes gold from 15 to 5;
        // isSuccessTask returns to 0 and the button offers a new accept.
        Assert.Equal((reward, 5, 0, "接受任务"), (Save.room, Save.gold, task.isSuccessTask, ui.acceptBtnText.text));
        string shown = ui.taskText.text;
        Click("TaskUI/RefreshButton");
        // With 5 gold a refresh is refused and the quest text stays the same.
        Assert.Equal(("金币不足", 5, shown), (Tip(), Save.gold, ui.taskText.text));
    }

    [Fact]
    public void SettingsSetTheVolumesSaveAndResetInThreePressesOfOnePanel()
    {
        Save.gold = 50;
        Open<SetPanelUI>("SetButton");
        // Setting a slider's value raises its change event, which is what the save button then
        // stores.
        Find("SetPanelUI/AudioSlider").GetComponent<Slider>().value = 0.5f;
        Find("SetPanelUI/MusicSlider").GetComponent<Slider>().value = 0.3f;
        Click("SetPanelUI/SaveButton");
        SaveManager.Instance.LoadDataByBin();
        Assert.Equal((0.5f, 0.3f, 50), (Save.isAudio, GameManager.Instance.BgValume, Save.gold));
        // A single press on this panel starts its count. Closing the panel discards that count.
        Click("SetPanelUI/ResetButton");
        Click("SetPanelUI/CloseButton");
        Click("SetButton"); // a new panel counts from three again
        Click("SetPanelUI/ResetButton");
        Click("SetPanelUI/ResetButton");
        // Two presses leave one to go. The gold is untouched until the third press.
        Assert.Equal(("请重复点击1次进行存档重置", 50), (Tip(), Save.gold));
        Click("SetPanelUI/ResetButton");
        // The third press clears the save, taking gold to 0, and asks the application to quit.
        Assert.Equal((0, true), (Save.gold, StandIn.QuitRequested));
    }

    [Fact]
    public void SignInOpensTheBrainTeaserThatPaysOnce()
    {
        Click("activeButton");
        Click("SignPanel/UP/brainManButton");
        string question = Show("BrainManUI/QuestionText");
        // The first press shows nothing checked here; the second reveals the answer from the row
        // whose question is on screen.
        Click("BrainManUI/AnswerButton");
        Click("BrainManUI/AnswerButton");
        Assert.Equal(ConfigManager.Instance.brainManData.dataDic.Values.First(r => r["question"] == question)["answer"], Show("BrainManUI/AnswerText"));
        // Signing in pays 100 gold once, shown on the counter and in the prop popup.
        Assert.Equal((100, "100", "签到成功 x100"), (Save.gold, Show("GoldText"), Show("PropPanel/PropText")));
        Click("SignPanel/CloseButton");
        Click("activeButton");
        // After signing in, the button is inactive on reopen, so GameObject.Find returns null.
        Assert.Null(Find("SignPanel/UP/brainManButton"));
    }

    [Theory]
    [InlineData(-1, true)]       // yesterday 23:59
    [InlineData(0, false)]       // today 00:00
    [InlineData(24 * 60, false)] // tomorrow: the clock was set back
    public void SignInIsOncePerCalendarDay(int minutes, bool canSign)
    {
        // The stored last sign-in time is shifted from today's midnight by the test minutes. Only
        // a time before today allows a sign-in, so a future time blocks it as well.
        PlayerPrefs.SetString(SignPanelUI.SignDataPrefs, DateTime.Today.AddMinutes(minutes).ToString());
        Click("activeButton");
        // transform.Find reaches inactive children, so activeSelf can be checked in both cases.
        Assert.Equal(canSign, Find("SignPanel/UP").transform.Find("brainManButton").gameObject.activeSelf);
    }

    [Fact]
    public void AtlasListsEveryEnemyAndTheEndlessRecord()
    {
        Player.highLevel = 7;
        Open<RankingUI>("RankingButton");
        Assert.Equal("无尽模式最高通关层数：7", Show("RankingUI/UnilimiteText"));
        // 17 entries, one for each enemy; the last, index 16, is enemy 3001.
        Assert.Equal(17, Find("RankingUI/Content").transform.childCount);
        Click(Child("RankingUI/Content", 16).gameObject);
        Assert.Equal(ConfigManager.Instance.GetEnemyById("3001")["info"], Show("RankingUI/InfoText"));
    }

    [Fact]
    public void BagShowsAWonItemThatIsWornAndRemovedAcrossRestarts()
    {
        Player.saveEquip[7] = 1; // as RoomUI pays 装备7
        Click("BagButton");
        // Grid slot i shows item i only if it is owned, so slot 6 is empty and slot 7 holds the
        // item just granted.
        Assert.False(Child("Bag/Grid", 6).Find("Item").gameObject.activeSelf);
        Click("Bag/WearButton"); // nothing picked
        // Wearing with nothing picked leaves the weapon slot inactive.
        Assert.Null(Find("Bag/WeaponPick"));
        Click(Child("Bag/Grid", 7).Find("Item").gameObject);
        Click("Bag/WearButton");
        Assert.Equal(("武器7\n攻击+7", "武器7"), (Show("Bag/ItemInfo"), Find("Bag/WeaponPick").GetComponent<Image>().sprite.name));
        Click("Bag/CloseButton");
        // Reloading savePlayer from disk shows that closing the bag saved weapon 7, while the
        // armour slot stays empty at -1.
        SaveManager.Instance.ForeverLoad("savePlayer"); // a restart
        Assert.Equal((7, -1), (Player.chooseWeapon[0], Player.chooseArmor[0]));
        Click("BagButton");
        // Clicking the worn weapon removes it. The next close saves -1.
        Click("Bag/WeaponPick");
        Click("Bag/CloseButton");
        SaveManager.Instance.ForeverLoad("savePlayer");
        Assert.Equal(-1, Player.chooseWeapon[0]);
    }

    [Fact]
    public void WalkersCrossTheMenuWithTheTipBubble()
    {
        // After about five seconds exactly one walker is on the menu.
        StandIn.Run(5.1f);
        PlayerMove walker = UnityEngine.Object.FindObjectsOfType<PlayerMove>().Single();
        float x = walker.transform.position.x;
        StandIn.Run(1);
        // A walker moves about one unit per second in its facing direction, checked to one decimal
        // place.
        Assert.Equal(walker.toRight ? 1 : -1, walker.transform.position.x - x, 1);
        Assert.Equal(walker.transform.position, Find("Bubble").transform.position);
        Assert.NotEqual("", Show("Bubble/BubbleText"));
        UnityEngine.Random.InitState(0);
        Click("Bubble");
        int gold = Save.gold;
        // The second click on the same walker pays nothing, so the gold from the first click,
        // between 1 and 5, is what was saved.
        Click("Bubble"); // once a walker
        SaveManager.Instance.LoadDataByBin();
        Assert.InRange(gold, 1, 5);
        Assert.Equal((gold, gold.ToString()), (Save.gold, Show("GoldText")));
    }

    [Fact]
    public void TourStepsOnAnyKeyAndGuidePanelMovesItsHighlight()
    {
        // The mask material's _Center vector is where the highlight sits, in the same units as the
        // asserted vectors.
        Material mask = Find("NoviceGuide/Mask").GetComponent<Image>().material;
        Assert.StartsWith("我是猪小布", Show("NoviceGuide/GuideText"));
        // Each step needs a key press and then a frame to take effect, so the two presses move the
        // tour two pages on.
        for (int i = 0; i < 2; i++) { StandIn.PressAnyKey(); StandIn.Tick(); }
        Assert.StartsWith("这里是无尽模式", Show("NoviceGuide/GuideText"));
        Assert.Equal(new Vector4(800, 320, 0, 0), mask.GetVector("_Center"));
        StandIn.Run(3.1f); // GuidePanel: SetButton, then over 1 s to activeButton
        Assert.Equal(new Vector4(800, -240, 0, 0), Find("GuidePanel/Mask").GetComponent<Image>().material.GetVector("_Center"));
        // Eleven more presses end the tour, and its panel is no longer found.
        for (int i = 0; i < 11; i++) { StandIn.PressAnyKey(); StandIn.Tick(); }
        Assert.Null(Find("NoviceGuide"));
    }
}
