/*
 * Sends a login request. SendRequest wraps the account and password in a LoginPack tagged
 * User/Login. Update handles a reply stored in pack: on Succeed it saves Msg as the user name and
 * loads MainScene, and either way it broadcasts Msg as a Login event.
 */
using SocketGameProtocol;
using UnityEngine;

public class LoginRequest : BaseRequest
{
    public override void Start()
    {
        requeseCode = RequeseCode.User;
        actionCode = ActionCode.Login;
        base.Start();
    }

    protected void Update()
    {
        if (pack != null)
        {
            if(pack.Returncode == ReturnCode.Succeed)
            {
                // The server's Msg becomes Defines.UserName, which ChatRequest later puts in front
                // of each chat message.
                Defines.UserName = pack.Msg;
                GameManager.Instance.LoadLevel("MainScene");
            }
            //主线程更新ui
            EventCenter.Broadcast(EventType.Login, pack.Msg);
            // Clearing pack makes each reply handled once.
            pack = null;
        }
    }

    //向服务器发送请求
    public void SendRequest(string accout, string password)
    {
        MainPack pack = new MainPack();
        pack.Requestcode = requeseCode;
        pack.Actioncode = actionCode;
        LoginPack loginPack = new LoginPack();
        loginPack.Account = accout;
        loginPack.Password = password;
        pack.Loginpack = loginPack;
        base.SendRequest(pack);
    }
}
