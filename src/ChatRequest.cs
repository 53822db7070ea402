/*
 * Sends chat messages and receives replies. Start tags the request with the User and Chat codes.
 * SendRequest sends text prefixed with the player's name. Update picks up a reply stored in pack
 * and broadcasts its Msg as a Chat event from the main loop.
 */
using SocketGameProtocol;
using UnityEngine;

public class ChatRequest : BaseRequest
{
    public override void Start()
    {
        requeseCode = RequeseCode.User;
        actionCode = ActionCode.Chat;
        base.Start();
    }

    protected void Update()
    {
        if (pack != null)
        {
            Debug.Log(pack.Msg);
            EventCenter.Broadcast(EventType.Chat, pack.Msg);
            // Clearing pack makes each reply broadcast exactly once.
            pack = null;
        }
    }

    public void SendRequest(string message)
    {
        MainPack pack = new MainPack();
        pack.Requestcode = requeseCode;
        pack.Actioncode = actionCode;
        // A user named "name" sending "hi" produces "name-hi".
        pack.Msg = Defines.UserName +"-" + message;
        base.SendRequest(pack);
        GameManager.Instance.SetTip("发送成功");
    }
}
