/*
 * Builds the menu's panel prefabs and list-item prefabs with Build.Prefab, and builds the bag
 * object for MainScene. Each panel goes through Panel<T>, which appends the children returned by
 * its build function to the panel's UIBind list in array order. That order is the index the panel
 * script passes to GetUI. Some build functions also wire buttons straight to the script's methods,
 * and those buttons stay out of the list. Bag loads the "Item/Slot" prefab that Register creates,
 * so Register runs first, as MainScene does.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's panel prefabs "UI/{Panel}" (each with its UIBind list in the order its code indexes it),
/// the item prefabs they fill their lists with, and the bag (a Canvas object of MainScene).
/// </summary>
public static class MenuPanels
{
    public static void Register()
    {
        Item("Item/ChooseUIItem");
        Item("Item/AtlasItem");
        // Unlike the prefabs made by Item, this one is a Toggle with an Image and no Text child.
        Build.Prefab("Item/TreasureUIIItem", go => { go.AddComponent<Image>(); go.AddComponent<Toggle>(); }, true);
        // The slot's clickable part is its child "Item", and the Slot's itemInSlot and slotImage
        // both point at that child. BagUI later adds the click listener to that child's Button.
        Build.Prefab("Item/Slot", go =>
        {
            go.AddComponent<Image>();
            GameObject item = Build.Ui("Item", go.transform, 0, 0, 60, 60, typeof(Image), typeof(Button));
            Slot slot = go.AddComponent<Slot>();
            slot.itemInSlot = item;
            slot.slotImage = item.GetComponent<Image>();
        }, true);

        // UIBind order for ChooseUI: 0 CloseButton, 1 Content.
        Panel<ChooseUI>("ChooseUI", p => new[] { Btn(p, "CloseButton"), Build.Ui("Content", p) });
        Panel<UnilimitedUI>("UnilimitedUI", p => new[] { Btn(p, "CloseButton"), Btn(p, "EasyModeButton"),
            Btn(p, "DifficultModeButton"), Btn(p, "MaxModeButton"), Txt(p, "IntroduceText") });
        // UIBind order for ChallengeUI: 0 Close, 1 Dropdown, 2 Start, 3 Model, 4 InfoText, 5 Left,
        // 6 Right, 7 NameText.
        Panel<ChallengeUI>("ChallengeUI", p => new[] { Btn(p, "CloseButton"), Build.Ui("Dropdown", p, 0, 0, 100, 30, typeof(Dropdown)),
            Btn(p, "StartButton"), Build.Ui("Model", p), Txt(p, "InfoText"), Btn(p, "LeftButton"), Btn(p, "RightButton"), Txt(p, "NameText") });
        Panel<DrinkUI>("DrinkUI", p =>
        {
            // DrinkUI's fields are set directly and its five drink buttons are wired here, so only
            // CloseButton goes into the UIBind list, at index 0.
            DrinkUI drink = p.GetComponent<DrinkUI>();
            drink.drinkText = Build.Text("DrinkText", p);
            drink.drinkImage = Build.Ui("DrinkImage", p, 0, 0, 100, 100, typeof(Image)).GetComponent<Image>();
            Build.Button("Drink1", p, drink.Drink);
            Build.Button("Drink2", p, drink.Drink2);
            Build.Button("Drink3", p, drink.Drink3);
            Build.Button("Drink4", p, drink.Drink4);
            Build.Button("Drink5", p, drink.Drink5);
            return new[] { Btn(p, "CloseButton") };
        });
        Panel<TreasureUI>("TreasureUI", p =>
        {
            TreasureUI treasure = p.GetComponent<TreasureUI>();
            Build.Button("GearButton", p, treasure.StrengthenByGearButton);
            Build.Button("GoldButton", p, treasure.StrengthenByGoldButton);
            // UIBind order for TreasureUI: 0 Close, 1 InformationText, 2 the TreasurePanel
            // ToggleGroup, 3 TreasureImage. The Gear and Gold buttons are wired above and stay out
            // of the list.
            return new[] { Btn(p, "CloseButton"), Txt(p, "InformationText"), Build.Ui("TreasurePanel", p, 0, 0, 400, 60, typeof(ToggleGroup)),
                Build.Ui("TreasureImage", p, 0, 0, 100, 100, typeof(Image)) };
        });
        Panel<TaskUI>("TaskUI", p =>
        {
            TaskUI task = p.GetComponent<TaskUI>();
            task.taskText = Build.Text("TaskText", p);
            Build.Button("RefreshButton", p, task.RefreshTask);
            task.acceptBtn = Build.Button("AcceptButton", p, task.AcceptTask);
            // Reads the Text under the accept button, so TaskUI can change the button's label.
            task.acceptBtnText = task.acceptBtn.GetComponentInChildren<Text>();
            return new[] { Btn(p, "CloseButton") };
        });
        Panel<SetPanelUI>("SetPanelUI", p => new[] { Btn(p, "CloseButton"), Btn(p, "ResetButton"), Btn(p, "SaveButton"),
            Build.Ui("AudioSlider", p, 0, 0, 200, 20, typeof(Slider)), Build.Ui("MusicSlider", p, 0, 0, 200, 20, typeof(Slider)) });
        Panel<RankingUI>("RankingUI", p =>
        {
            // UnilimiteText exists only as a child, so the bound indexes are 0 Close, 1 Content, 2
            // InfoText.
            Txt(p, "UnilimiteText");
            return new[] { Btn(p, "CloseButton"), Build.Ui("Content", p), Txt(p, "InfoText") };
        });
        // This order matches BrainManUI's indexes: 0 close, 1 question, 2 answer button, 3 answer
        // text.
        Panel<BrainManUI>("BrainManUI", p => new[] { Btn(p, "CloseButton"), Txt(p, "QuestionText"), Btn(p, "AnswerButton"), Txt(p, "AnswerText") });
    }

    /// <summary>
    /// The bag, hidden under the canvas: its items (one for each saveEquip id), the info text, the worn armour and
    /// weapon, the wear and close buttons.
    /// </summary>
    public static GameObject Bag(Transform canvas)
    {
        GameObject bag = Build.Ui("Bag", canvas, 0, 0, 800, 600, typeof(Image));
        Build.Button("CloseButton", bag.transform, () => bag.SetActive(false));
        Transform grid = Build.Ui("Grid", bag.transform, -150, 0, 400, 400).transform;
        Text info = Build.Text("ItemInfo", bag.transform);
        PickSlot armor = Build.Button("ArmorPick", bag.transform).gameObject.AddComponent<PickSlot>();
        PickSlot weapon = Build.Button("WeaponPick", bag.transform).gameObject.AddComponent<PickSlot>();
        // Only the weapon pick's type is set here.
        weapon.BagType = BagType.武器;
        // The bag is deactivated before BagUI is added, so BagUI's OnEnable does not run on an
        // object that is already inactive. It first runs when the bag is opened, after myBag,
        // slotPrefab and grid are assigned below.
        bag.SetActive(false);
        BagUI ui = bag.AddComponent<BagUI>();
        Build.Button("WearButton", bag.transform, ui.WearItem, "穿上");
        ui.myBag = ScriptableObject.CreateInstance<Inventory>();
        // Makes one Item per entry of a fresh SavePlayer's saveEquip array, using the index as the
        // item id.
        for (int i = 0; i < new SavePlayer().saveEquip.Length; i++)
        {
            Item item = ScriptableObject.CreateInstance<Item>();
            item.id = i;
            // Even ids become 防具 and odd ids 武器. For example, i = 3 gives 武器, the name "武器3" and
            // the info "攻击+{0}".
            item.bagType = (BagType)(i % 2);
            item.name = item.itemName = item.bagType.ToString() + i;
            item.itemImage = new Sprite { name = item.itemName };
            // BagManager.RefreshInfo fills {0} with Data, so these items show their first stat.
            item.itemInfo = item.bagType == BagType.防具 ? "防御+{0}" : "攻击+{0}";
            item.data[0] = 5;
            item.data_up[0] = 2;
            ui.myBag.itemList.Add(item);
        }
        ui.slotPrefab = Resources.Load<GameObject>("Item/Slot");
        ui.grid = grid;
        ui.itemInfo = info;
        ui.pickSlots = new[] { armor, weapon };
        return bag;
    }

    // A panel prefab "UI/name" with its script; build makes its children and returns the UIBind list.
    static void Panel<T>(string name, Func<Transform, GameObject[]> build) where T : BaseUI
    {
        // UIBind is added before T, so BaseUI.Awake, which calls GetComponent<UIBind>, finds it.
        Build.Prefab("UI/" + name, go =>
        {
            go.AddComponent<Image>();
            UIBind bind = go.AddComponent<UIBind>();
            go.AddComponent<T>();
            bind.uiList.AddRange(build(go.transform));
        }, true);
    }

    // A list item: a button with a Text child.
    static void Item(string path) => Build.Prefab(path, go =>
    {
        // The Text child named "Text" is what AtlasItem.Init writes the row name into through
        // GetComponentInChildren.
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        Build.Text("Text", go.transform);
    }, true);

    /// <summary>
    /// These helpers return GameObjects so the result can go straight into a UIBind list.
    /// </summary>
    static GameObject Btn(Transform p, string name) => Build.Button(name, p).gameObject;
    static GameObject Txt(Transform p, string name) => Build.Text(name, p).gameObject;
}
