using System.Collections.Generic;
using SocketGameProtocol;
using UnityEngine;

/// <summary>
/// 网络入口：连接服务器，按 ActionCode 把回应分发给请求
/// </summary>
public class GameFace : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so BaseRequest.Start can find it only if this GameFace woke first.
    /// </summary>
    public static GameFace Instance;

    /// <summary>
    /// 服务器地址，不为空时覆盖 ClientManager.ip
    /// </summary>
    public string ip;

    private ClientManager clientManager;
    private Dictionary<ActionCode, BaseRequest> requestDic = new Dictionary<ActionCode, BaseRequest>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 在 Start 中连接，这样 ip 可以在 Awake 之后设置
    /// </summary>
    private void Start()
    {
        clientManager = new ClientManager();
        if (!string.IsNullOrEmpty(ip))
        {
            clientManager.ip = ip;
        }
        clientManager.Init();
    }

    private void OnDestroy()
    {
        // clientManager is still null if the object is destroyed before Start.
        clientManager?.OnDestory();
    }

    public void AddRequest(ActionCode action, BaseRequest request)
    {
        // One request per ActionCode: a later registration replaces the earlier one.
        requestDic[action] = request;
    }

    public void RemoveRequest(ActionCode action, BaseRequest request)
    {
        // Removes the entry only when it still belongs to the caller, so destroying an old request
        // does not unregister its replacement.
        if (requestDic.TryGetValue(action, out BaseRequest r) && r == request)
        {
            requestDic.Remove(action);
        }
    }

    public void Send(MainPack pack)
    {
        clientManager.Send(pack);
    }

    /// <summary>
    /// 在网络线程调用
    /// </summary>
    public void HandleResponse(MainPack pack)
    {
        // Packs whose Actioncode has no registered request are dropped. Because this runs off the
        // main thread, OnResponse in BaseRequest only stores the pack.
        if (requestDic.TryGetValue(pack.Actioncode, out BaseRequest request))
        {
            request.OnResponse(pack);
        }
    }
}
