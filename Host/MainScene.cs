using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "MainScene": the menu. The Canvas with MainUI (its buttons open the panels through UIManager, gold and
/// parts shown, the reward popup), the bag, the sign-in panel, the walkers (PeopleManager) with their tip
/// bubble, the first-run tour and the GuidePanel highlight.
/// </summary>
public static class MainScene
{
    // the menu's buttons and the panel each opens ("" for those wired here)
    static readonly string[,] buttons =
    {
        { "ChooseButton", "ChooseUI" }, { "UnilimitedButton", "UnilimitedUI" }, { "ChallengeButton", "ChallengeUI" },
        { "DrinkButton", "DrinkUI" }, { "TreasureButton", "TreasureUI" }, { "TaskButton", "TaskUI" },
        { "SetButton", "SetPanelUI" }, { "RankingButton", "RankingUI" }, { "activeButton", "" }, { "BagButton", "" },
    };
    // the tour's targets, one per line of its text (a missing menu entry: the step itself)
    static readonly string[] tour =
    {
        "GoldText", "", "UnilimitedButton", "ChooseButton", "ChallengeButton", "", "DrinkButton", "", "BagButton",
        "TreasureButton", "TaskButton", "SetButton", "",
    };

    public static void Make()
    {
        Services.StaticManager();
        MenuPanels.Register();
        Build.Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        GameObject canvasObj = Build.Ui("Canvas", null, 0, 0, 1920, 1080, typeof(Canvas), typeof(UIManager), typeof(MainUI));
        Transform canvas = canvasObj.transform;
        MainUI main = canvasObj.GetComponent<MainUI>();
        main.goldText = Build.Text("GoldText", canvas);
        main.roomText = Build.Text("RoomText", canvas);
        Place(main.goldText, -800, 500);
        Place(main.roomText, -600, 500);

        GameObject bag = MenuPanels.Bag(canvas);
        GameObject sign = Build.Ui("SignPanel", canvas, 0, 0, 600, 400, typeof(Image));
        Build.Button("brainManButton", Build.Ui("UP", sign.transform).transform, null, "签到");
        Build.Button("CloseButton", sign.transform, () => sign.SetActive(false));
        sign.SetActive(false);
        sign.AddComponent<SignPanelUI>();

        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            string panel = buttons[i, 1];
            Button b = Build.Button(buttons[i, 0], canvas, panel == "" ? null : () => main.ShowUI(panel));
            Place(b, 800, 400 - i * 80);
        }
        Find<Button>(canvas, "activeButton").onClick.AddListener(() => sign.SetActive(true));
        Find<Button>(canvas, "BagButton").onClick.AddListener(() => bag.SetActive(true));

        main.propPanel = Build.Ui("PropPanel", canvas, 0, 0, 400, 300, typeof(Image));
        main.propImage = Build.Ui("PropImage", main.propPanel.transform, 0, 40, 100, 100, typeof(Image)).GetComponent<Image>();
        main.propText = Build.Text("PropText", main.propPanel.transform);
        Build.Button("CloseButton", main.propPanel.transform, () => main.propPanel.SetActive(false));
        main.propPanel.SetActive(false);
        Chat.Add(canvas);

        // walkers cross between the two points; the bubble follows the walker, clickable once each
        PeopleManager people = Build.Obj("PeopleManager").AddComponent<PeopleManager>();
        people.left = Build.Obj("Left", people.transform).transform;
        people.right = Build.Obj("Right", people.transform).transform;
        people.left.position = new Vector3(-12, -3, 0);
        people.right.position = new Vector3(12, -3, 0);
        people.btn = Build.Button("Bubble", canvas, people.BubbleClick);
        people.btn.interactable = false;
        people.rec = (RectTransform)people.btn.transform;
        people.tip = people.btn.GetComponentInChildren<Text>();

        // the tour: its steps, then the mask and the text (the last two children)
        GameObject guide = Build.Ui("NoviceGuide", canvas, 0, 0, 1920, 1080, typeof(GuideController));
        for (int i = 0; i < tour.Length; i++)
        {
            GuideStep step = Build.Ui("Step" + i, guide.transform, 0, 0, 200, 100, typeof(GuideStep)).GetComponent<GuideStep>();
            step.target = tour[i] == "" ? (RectTransform)step.transform : Find<RectTransform>(canvas, tour[i]);
            step.gameObject.SetActive(false);
        }
        guide.GetComponent<GuideController>().circleGuide = Mask(guide.transform);
        guide.AddComponent<NoviceGuideTipsUI>().guideText = Build.Text("GuideText", guide.transform);

        GameObject guidePanel = Build.Ui("GuidePanel", canvas, 0, 0, 1920, 1080, typeof(GuideController));
        guidePanel.GetComponent<GuideController>().circleGuide = Mask(guidePanel.transform);
        guidePanel.AddComponent<GuidePanel>();
    }

    static CircleGuide Mask(Transform parent) =>
        Build.Ui("Mask", parent, 0, 0, 1920, 1080, typeof(Image), typeof(CircleGuide)).GetComponent<CircleGuide>();

    static T Find<T>(Transform canvas, string name) => canvas.Find(name).GetComponent<T>();

    static void Place(Component c, float x, float y) => ((RectTransform)c.transform).anchoredPosition = new Vector2(x, y);
}
