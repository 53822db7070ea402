/*
 * Applies a stun buff. OnStart blocks attack and movement on the target's Role, attaches the
 * Dianji particle and hides the Armature child. OnStop reverses each of those steps and removes
 * the component. The timing comes from EffectBuff.
 */
using UnityEngine;

public class Buff_Dianji : EffectBuff
{
    GameObject armature;
    public override void OnStart()
    {
        trans.GetComponent<Role>().CanAttack = false;
        trans.GetComponent<Role>().CanMove = false;
        effect = Object.Instantiate(Resources.Load("Particel/Dianji") as GameObject, trans);
        // Requires a child named Armature under trans.
        armature = trans.Find("Armature").gameObject;
        armature.SetActive(false);
    }

    public override void OnStop()
    {
        armature.SetActive(true);
        Object.Destroy(effect);
        trans.GetComponent<Role>().CanAttack = true;
        trans.GetComponent<Role>().CanMove = true;
        // Removing the component matters because EffectBuff.Update would otherwise call OnStop
        // again on every later frame.
        Object.Destroy(this);
    }
}
