/*
 * Base for panels. Awake caches the UIBind on the same object and then calls OnAwake, so
 * subclasses can use bind inside OnAwake.
 */
using UnityEngine;

/// <summary>
/// 面板基类
/// </summary>
public class BaseUI : MonoBehaviour
{
    protected UIBind bind;

    private void Awake()
    {
        bind = GetComponent<UIBind>();
        OnAwake();
    }

    public virtual void OnAwake()
    {
    }

    /// <summary>
    /// 关闭面板：销毁或只隐藏
    /// </summary>
    public void Close(bool isDestroy = true)
    {
        if (isDestroy)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
