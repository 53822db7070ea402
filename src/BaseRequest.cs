/*
 * Base for request components. Start registers the request with GameFace under actionCode,
 * OnResponse only stores the pack, and OnDestroy unregisters it.
 */
using SocketGameProtocol;
using UnityEngine;

/// <summary>
/// 请求基类：向 GameFace 登记，回应留给子类在 Update（主线程）中处理
/// </summary>
public class BaseRequest : MonoBehaviour
{
    protected RequeseCode requeseCode;
    protected ActionCode actionCode;
    protected MainPack pack;

    public virtual void Start()
    {
        // Subclasses must set actionCode before this runs; otherwise the request registers under
        // the enum's default value.
        GameFace.Instance.AddRequest(actionCode, this);
    }

    public virtual void OnResponse(MainPack pack)
    {
        this.pack = pack;
    }

    public virtual void SendRequest(MainPack pack)
    {
        GameFace.Instance.Send(pack);
    }

    protected virtual void OnDestroy()
    {
        GameFace.Instance.RemoveRequest(actionCode, this);
    }
}
