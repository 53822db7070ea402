/// <summary>
/// Base type whose virtual Init and OnDestory hooks do nothing until overridden.
/// </summary>
public class BaseManager
{
    public virtual void Init() { }

    public virtual void OnDestory() { }
}
