/*
 * Buff card picker: enabling it pauses the game and deals three random buff cards one after
 * another. The player either picks one or pays 10 gold to redeal. A picked buff goes to
 * ManagerFather.BuffAdd as a Vector2 of kind and amount, up to ten times. Picking then restores
 * time, closes the panel and starts the next game. canChooseBuff blocks both buttons while cards
 * are still being dealt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BuffPanel : BaseAnimUI
{
    /// <summary>
    /// buffCount counts accepted picks; once it reaches this cap a pick only shows a tip, but the
    /// panel still closes and the next game starts.
    /// </summary>
    readonly int maxBuffCount = 10;
    int buffCount;
    Text buff1text, buff2text, buff3text;
    /// <summary>
    /// A buff is packed as Vector2(kind, count); liveBuff and liveText hold the last roll from
    /// BuffRenovate, which NewBuff copies onto one card.
    /// </summary>
    Vector2 buff1, buff2, buff3, liveBuff;
    string liveText;
    bool canChooseBuff;

    public override void OnAwake()
    {
        base.OnAwake();
        buff1text = transform.Find("buff1/Text").GetComponent<Text>();
        buff2text = transform.Find("buff2/Text").GetComponent<Text>();
        buff3text = transform.Find("buff3/Text").GetComponent<Text>();
        bind.GetUI<Button>(0).onClick.AddListener(delegate () { ChooseBuff(buff1); });
        bind.GetUI<Button>(1).onClick.AddListener(delegate () { ChooseBuff(buff2); });
        bind.GetUI<Button>(2).onClick.AddListener(delegate () { ChooseBuff(buff3); });
        bind.GetUI<Button>(3).onClick.AddListener(AgainBuff);
    }

    private void OnEnable()
    {
        StartCoroutine(NewBuff());
        // With timeScale at 0, scaled waits would never finish, which is why NewBuff waits with
        // WaitForSecondsRealtime.
        Time.timeScale = 0;
    }

    IEnumerator NewBuff()
    {
        // Cleared for the whole deal, so clicks on the cards or the redeal button are ignored
        // until all three cards are filled.
        canChooseBuff = false;
        buff1text.text = "";
        buff1text.transform.parent.GetComponent<Animator>().Play("buffCard");
        yield return new WaitForSecondsRealtime(0.25f);
        BuffRenovate();
        // BuffRenovate writes shared fields, so each card must copy them right after its own roll,
        // before the next roll overwrites them.
        buff1 = liveBuff; buff1text.text = liveText;

        buff2text.text = "";
        buff2text.transform.parent.GetComponent<Animator>().Play("buffCard");
        yield return new WaitForSecondsRealtime(0.25f);
        BuffRenovate();
        buff2 = liveBuff; buff2text.text = liveText;

        buff3text.text = "";
        buff3text.transform.parent.GetComponent<Animator>().Play("buffCard");
        yield return new WaitForSecondsRealtime(0.25f);
        BuffRenovate();
        buff3 = liveBuff; buff3text.text = liveText;
        canChooseBuff = true;
    }

    Vector2 BuffRenovate()
    {
        // The integer Range excludes its upper bound, so kind is 0 to 12, one value per branch
        // below, each with chance 1/13.
        int kind = Random.Range(0, 13);
        float count = 0;
        if (kind == 0)
        {
            count = Random.Range(10, 16);
            liveText = "攻击力\n+" + count.ToString() + "%";
        }
        else if (kind == 1)
        {
            count = Random.Range(30, 101);
            liveText = "恢复生命值\n" + count.ToString() + "%";
        }
        else if (kind == 2)
        {
            count = Random.Range(10, 26);
            liveText = "生命上限\n+" + count.ToString() + "%";
        }
        else if (kind == 3)
        {
            count = Random.Range(50, 101);
            liveText = "恢复蓝量\n" + count.ToString() + "%";

        }
        else if (kind == 4)
        {
            count = Random.Range(3, 11);
            liveText = "暴击率\n+" + count.ToString();
        }
        else if (kind == 5)
        {
            // Scales with player level, e.g. a roll of 7 at level 4 gives 28.
            count = Random.Range(5, 11) * ManagerFather.instance.player.level;
            liveText = "经验\n+" + count.ToString();
        }
        else if (kind == 6)
        {
            count = Random.Range(5, 16);
            liveText = "金币\n+" + count.ToString();
        }
        else if (kind == 7)
        {
            // This kind carries no amount, so its vector is (7, 0).
            liveText = "下层怪物\n等级不变";
        }
        else if (kind == 8)
        {
            count = Random.Range(3, 7);
            liveText = "防御力\n+" + count.ToString();
        }
        else if (kind == 9)
        {
            count = Random.Range(3, 10);
            liveText = "零件\n+" + count.ToString();
        }
        else if (kind == 10)
        {
            count = Random.Range(0.05f, 0.15f);
            // Rounds through a two-decimal string, e.g. 0.1234 becomes "0.12" and then 0.12, so
            // the label and stored value match.
            count = float.Parse(count.ToString("F2"));
            liveText = "暴击伤害\n+" + count.ToString();
        }
        else if (kind == 11)
        {
            count = Random.Range(2, 7);
            liveText = "闪避\n+" + count.ToString();
        }
        else if (kind == 12)
        {
            count = Random.Range(2, 7);
            liveText = "命中\n+" + count.ToString();
        }
        return liveBuff = new Vector2(kind, count);
    }

    public void AgainBuff()
    {
        if (!canChooseBuff) return;
        // The 10 gold is deducted before redealing; with less than 10 only a tip is shown and the
        // current cards stay.
        if (SaveManager.Save.gold >= 10)
        {
            SaveManager.Save.gold -= 10;
            StartCoroutine(NewBuff());
        }
        else
        {
            GameManager.Instance.SetTip("金币不足");
        }
    }

    void ChooseBuff(Vector2 buff)
    {
        if (!canChooseBuff) return;
        // Time resumes first, so the game runs again whether or not the buff is applied.
        Time.timeScale = 1;
        if (buffCount < maxBuffCount)
        {
            buffCount++;
            // The manager is looked up by the object name "GameManager" on every pick.
            GameObject.Find("GameManager").GetComponent<ManagerFather>().BuffAdd(buff);

        }
        else
        {
            GameManager.Instance.SetTip("BUFF已达上限");
        }
        Close(false);
        Time.timeScale = 1;
        ManagerFather.instance.roomUI.NextGame();
    }
}
