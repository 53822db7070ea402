/*
 * Serves as the base component for timed buffs. SetUp supplies the target and the duration. Start
 * calls OnStart, and Update adds deltaTime and calls OnUpdate until timer reaches DurationTime, at
 * which point it calls OnStop.
 */
using UnityEngine;

public class EffectBuff : MonoBehaviour
{
    protected float DurationTime;
    protected Transform trans;
    protected GameObject effect;

    public virtual void SetUp(Transform tran,float time)
    {
        this.DurationTime = time;
        this.trans = tran;
    }

    private void Start()
    {
        OnStart();
    }

    protected float timer = 0;

    private void Update()
    {
        // Once time is up, OnStop runs on every frame until the component goes away, so both
        // subclasses shown destroy themselves there. With DurationTime left at 0, OnStop runs on
        // the first Update.
        if(timer >= DurationTime)
        {
            OnStop();
            return;
        }
        timer += Time.deltaTime;
        OnUpdate();
    }

    public virtual void OnStart()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public virtual void OnStop()
    {
    }
}
