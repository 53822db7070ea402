/*
 * In-battle controls: Start finds the child buttons, then shows the joystick or the move-button
 * panel according to the saved setting. It defers icon and cost setup by 0.1 s through Invoke.
 * Update drains the treasure cooldown fill, turns joystick axes into the player's h, and shows the
 * combo counter. The button handlers forward directly to ManagerFather.instance.player.
 */
using UnityEngine;
using UnityEngine.UI;

public class FightPanel : MonoBehaviour
{
    /// <summary>
    /// CD is the full length of the current cooldown and serves as the fill denominator; cdTimer
    /// starting at 5 keeps the treasure unusable for the first 5 seconds.
    /// </summary>
    private float CD = 5;
    private float cdTimer = 5;

    private GameObject btn_skillOne, btn_skillTwo, btn_skillThree;
    private Image btn_treasure, cd_treasure;
    private FloatingJoystick joystick;
    private GameObject moveBtnPanel;
    private Text sk1text, sk2text, sk3text;
    public Text comboText;
    // Start is called before the first frame update
    void Start()
    {
        joystick = transform.GetChild(0).GetComponent<FloatingJoystick>();
        moveBtnPanel = transform.GetChild(1).gameObject;
        btn_skillOne = transform.Find("SkillOneButton").gameObject;
        btn_skillTwo = transform.Find("SkillTwoButton").gameObject;
        btn_skillThree = transform.Find("SkillThreeButton").gameObject;
        sk1text = transform.Find("SkillOneButton/Text1").GetComponent<Text>();
        sk2text = transform.Find("SkillTwoButton/Text2").GetComponent<Text>();
        sk3text = transform.Find("SkillThreeButton/Text3").GetComponent<Text>();
        btn_treasure = transform.Find("TreasureButton").GetComponent<Image>();
        cd_treasure = transform.Find("TreasureButton/cdImage").GetComponent<Image>();
        // Settings 0 and 1 both show the joystick and differ only in cutNum; 2 shows the move
        // buttons; any other value activates neither.
        switch (SaveManager.savePlayer.cutButton)
        {
            case 0:
                joystick.gameObject.SetActive(true);
                joystick.cutNum = 0;
                break;
            case 1:
                joystick.gameObject.SetActive(true);
                joystick.cutNum = 1;
                break;
            case 2:
                moveBtnPanel.SetActive(true);
                joystick.cutNum = 2;
                break;
        }
        // OnceUI reads the player's icons and energy costs, so it runs 0.1 s after Start rather
        // than inside it.
        Invoke("OnceUI", 0.1f);
    }

    public void OnceUI()
    {
        // -1 means no treasure is chosen, so the button is hidden; otherwise its icon is loaded by
        // the treasure index.
        if (SaveManager.Save.chooseTreasure != -1)
        {
            btn_treasure.sprite = Resources.Load<Sprite>("Icon/TreasureIcon/Treasure"+ SaveManager.Save.chooseTreasure.ToString());
        }
        else
        {
            btn_treasure.gameObject.SetActive(false);
        }
        btn_skillOne.GetComponent<Image>().sprite = ManagerFather.instance.player.Pmaterial.skIcon[0];
        btn_skillTwo.GetComponent<Image>().sprite = ManagerFather.instance.player.Pmaterial.skIcon[1];
        btn_skillThree.GetComponent<Image>().sprite = ManagerFather.instance.player.Pmaterial.skIcon[2];
        sk1text.text = ManagerFather.instance.player.skillOneBlue.ToString();
        sk2text.text = ManagerFather.instance.player.skillTwoBlue.ToString();
        sk3text.text = ManagerFather.instance.player.skillThreeBlue.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(cdTimer > 0)
        {
            cdTimer -= Time.deltaTime;
            // Fill is the remaining fraction, e.g. 2.5 s left of 5 gives 0.5.
            cd_treasure.fillAmount = cdTimer / CD;
        }

        // In button mode (cutNum 2) MoveBtn and MoveBtnUp set h, and polling the joystick would
        // overwrite it with 0.
        if (joystick.cutNum != 2)
        {
            Joystick();
        }

        // The counter appears only once the combo reaches beginCombo.
        if (ManagerFather.instance.player.comboNum >= ManagerFather.instance.player.beginCombo)
        {
            comboText.gameObject.SetActive(true);
            comboText.text = ManagerFather.instance.player.comboNum.ToString();
        }
        else
        {
            comboText.gameObject.SetActive(false);
        }
    }

    public void UpButton()
    {
        ManagerFather.instance.player.Jump();
    }

    public void AttackButton()
    {
        ManagerFather.instance.player.Attack();
    }

    public void Joystick()
    {
        if (joystick != null && ManagerFather.instance.player_obj != null)
        {
            // A dead zone of ±0.5 maps the stick to discrete -1, 0 or 1.
            if (joystick.Horizontal < -0.5f)
            {
                ManagerFather.instance.player.h = -1;
            }
            else if (joystick.Horizontal > 0.5f)
            {
                ManagerFather.instance.player.h = 1;
            }
            else
            {
                ManagerFather.instance.player.h = 0;
            }

            // Holding the stick at -0.8 or lower calls Fall on every frame it stays there.
            if (joystick.Vertical <= -0.8f)
            {
                FallBtn();
            }
        }
    }

    public void FallBtn()
    {
        ManagerFather.instance.player.Fall();
    }

    /// <summary>
    /// dir is written straight into h, so the buttons are expected to pass -1 or 1.
    /// </summary>
    public void MoveBtn(int dir)
    {
        ManagerFather.instance.player.h = dir;
    }

    public void MoveBtnUp()
    {
        ManagerFather.instance.player.h = 0;
    }

    public void SkillOneButton()
    {
        ManagerFather.instance.player.SkillOne();
    }

    public void SkillTwoButton()
    {
        ManagerFather.instance.player.SkillTwo();
    }

    public void SkillThreeButton()
    {
        ManagerFather.instance.player.SkillThree();
    }

    public void TreasureCD()
    {
        // Only when the cooldown has run out: the chosen treasure prefab is spawned under the
        // player and given its saved level and the player. Its cd then becomes both the timer and
        // CD, so the fill restarts at 1 and drains.
        if (cdTimer <= 0)
        {
            cd_treasure.fillAmount = 1f;
            TreasureFather treasure =
            Instantiate(GameManager.vars.Treasure[SaveManager.Save.chooseTreasure], ManagerFather.instance.player_obj.transform).GetComponent<TreasureFather>();
            treasure.lv = SaveManager.savePlayer.saveTreasure[SaveManager.Save.chooseTreasure];
            treasure.player = ManagerFather.instance.player;
            cdTimer = treasure.cd;
            CD = cdTimer;
        }
    }
}
