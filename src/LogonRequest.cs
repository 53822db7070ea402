/*
 * Sends a registration request. SendRequest wraps the user name, account and password in a
 * LogonPack tagged User/Logon. Update takes a reply stored in pack, logs the outcome and
 * broadcasts Msg as a Logon event.
 */
using SocketGameProtocol;
using UnityEngine;

public class LogonRequest : BaseRequest
{
    public override void Start()
    {
        requeseCode = RequeseCode.User;
        actionCode = ActionCode.Logon;
        base.Start();
    }

    protected void Update()
    {
        if(pack!= null)
        {
            // The outcome is only logged here, and ReturnNone does nothing. Every return code,
            // listed or not, still reaches the broadcast below.
            switch(pack.Returncode)
            {
                case ReturnCode.Succeed:
                    Debug.Log("注册成功");
                    break;
                case ReturnCode.Fill:
                    Debug.Log("注册失败");
                    break;
                case ReturnCode.ReturnNone:
                    break;
            }
            EventCenter.Broadcast(EventType.Logon, pack.Msg);
            // Clearing pack makes each reply handled once.
            pack = null;
        }
    }

    //向服务器发送请求
    public void SendRequest(string userName, string accout, string password)
    {
        MainPack pack = new MainPack();
        pack.Requestcode = requeseCode;
        pack.Actioncode = actionCode;
        LogonPack logonPack = new LogonPack();
        logonPack.Username = userName;
        logonPack.Account = accout;
        logonPack.Password = password;
        pack.Logonpack = logonPack;
        base.SendRequest(pack);
    }
}
