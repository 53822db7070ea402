/*
 * The base for bosses. It resolves hits with a dodge roll and a rule that blocks all damage while
 * the boss is attacking, pays kill rewards on death, and cycles voice clips at random intervals.
 * Hit passes only landed, unblocked hits to Enemy.CountHurt. SpeakAudio advances its own timer, so
 * a subclass has to call it every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFather : Enemy
{
    public List<GameObject> bossBall = new List<GameObject>();
    public AudioClip[] SpeakAC;
    public AudioClip[] AttackAC;
    protected float speakTime = 1;
    protected float st;
    protected int index;
    public void Hit(int num, float acc, Transform tra, int force, int high, int switch_on, float roitHurt, out int hitHurt, float dizzy = 0)
    {
        if (parameter.isDie == true) 
        {
            hitHurt = 0;
            return;
        }
        // Random.Range(0, 100) returns 0..99, and the hit lands only when the roll is below acc -
        // dodge. For example, acc 90 and dodge 20 give a 70% chance to land.
        if (Random.Range(0, 100) >= acc - parameter.dodge)
        {
            ManagerFather.instance.TipText("闪避", Color.white, transform);
            hitHurt = 0;
            return;
        }
        // The camera shakes for every hit that is not dodged, including ones the attack rule then
        // blocks.
        Camera.main.GetComponent<CameraShakeEffect>().Trigger(0.25f, new Vector3(0.15f, 0.15f, 0));
        // While isAttack is set, for example during BossVirusKing's shotgun volleys, the hit does
        // no damage and shows the resist text.
        if (isAttack == true) 
        {
            ManagerFather.instance.TipText("抵抗", new Vector4(200, 0, 0, 255), transform);
            hitHurt = 0;
            return;
        }
        CountHurt(num, tra, force, high, switch_on, roitHurt,out hitHurt, dizzy);
    }
    public override void DieTimer()
    {
        ManagerFather.instance.killNum++;
        ManagerFather.instance.player.blue += 2;
        EventCenter.Broadcast(EventType.Task, ManagerFather.instance.player_obj.name, gameObject.name);
        Destroy(gameObject);
    }

    protected void SpeakAudio()
    {
        // st counts up to speakTime. The first clip plays after 1 s; later gaps are whole seconds
        // from 15 to 39, because the int overload excludes 40.
        st += Time.deltaTime;
        if (st >= speakTime)
        {
            GameManager.Instance.PlayAudio(SpeakAC[index], 15);
            index++;
            // The clip index wraps to 0 after the last clip, so the clips play in order and then
            // repeat.
            if (index > SpeakAC.Length - 1)
                index = 0;
            st = 0;
            speakTime = Random.Range(15, 40);
        }
    }
}
