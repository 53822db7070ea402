/*
 * Runs the client UI against a GameServer from the Server-aliased assembly on loopback, which
 * ServerFixture starts once for the class. Tests register and log in through the Login scene's
 * fields and buttons, chat from MainScene, and use Other as a second raw socket client that sends
 * and receives chat packs. Replies arrive on network threads, so each check polls with RunUntil,
 * which runs frames between short sleeps.
 */
extern alias Server;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using SocketGameProtocol;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The game server stand-in on loopback, for the whole class (accounts differ per test).</summary>
public class ServerFixture : IDisposable
{
    readonly Server::GameServer server = new Server::GameServer();
    /// <summary>
    /// The port is taken from a new ClientManager, so the server listens where the game client
    /// connects.
    /// </summary>
    public ServerFixture() { server.Start("127.0.0.1", new ClientManager().port); }
    public void Dispose() { server.Stop(); }
}

public class NetworkTests : GameTest, IClassFixture<ServerFixture>
{
    // answers come on the network thread: run frames until they land
    static bool RunUntil(Func<bool> done)
    {
        // Up to 300 rounds of 10 ms, about 3 s, with a frame after each round so the replies reach
        // the UI. The last check gives the result.
        for (int i = 0; i < 300 && !done(); i++) { Thread.Sleep(10); StandIn.Tick(); }
        return done();
    }

    /// <summary>
    /// Unlike the menu tests, this Click does not tick, so callers tick or poll themselves.
    /// </summary>
    static void Click(string path) => GameObject.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData());
    static void Type(string path, string text) => GameObject.Find(path).GetComponent<InputField>().text = text;
    static string Msg => GameObject.Find("Canvas/LoginPanel/MsgText").GetComponent<Text>().text;

    /// <summary>
    /// Fills all three fields; LogonButton then registers the account, while LoginButton logs in
    /// with the same fields.
    /// </summary>
    void Login(string name, string account, string password)
    {
        SceneManager.LoadScene("Login");
        StandIn.Tick();
        Type("Canvas/LoginPanel/NameInput", name);
        Type("Canvas/LoginPanel/AccountInput", account);
        Type("Canvas/LoginPanel/PasswordInput", password);
        Click("Canvas/LoginPanel/LogonButton");
    }

    [Fact]
    public void RegisterThenLogIn()
    {
        Login("阿强", "aq", "123");
        // Registration success is the only change. Defines.UserName is set only after LoginButton.
        Assert.True(RunUntil(() => Msg == "注册成功"));
        Click("Canvas/LoginPanel/LoginButton");
        Assert.True(RunUntil(() => Defines.UserName == "阿强"));
    }

    [Fact]
    public void TakenAccountAndWrongPasswordAreRefused()
    {
        Login("阿珍", "az", "123");
        Assert.True(RunUntil(() => Msg == "注册成功"));
        // Same account under another name: the server refuses it as already registered.
        Type("Canvas/LoginPanel/NameInput", "别人");
        Click("Canvas/LoginPanel/LogonButton");
        Assert.True(RunUntil(() => Msg == "账号已被注册"));
        // Reset first, so the final assert can show that a refused login does not set the name.
        Defines.UserName = "游客";
        Type("Canvas/LoginPanel/PasswordInput", "321");
        Click("Canvas/LoginPanel/LoginButton");
        Assert.True(RunUntil(() => Msg == "密码错误"));
        Assert.Equal("游客", Defines.UserName);
    }

    [Fact]
    public void SendWithNoServerIsToldSo()
    {
        SceneManager.LoadScene("Login");
        // The address is changed before the scene's first frame runs, so the send finds no server
        // and the tip reports it after one frame.
        GameObject.Find("GameFace").GetComponent<GameFace>().ip = "127.0.0.2"; // nothing listens there
        StandIn.Tick();
        Click("Canvas/LoginPanel/LogonButton");
        StandIn.Tick();
        Assert.Equal("服务器未连接", GameManager.Instance.tipText.text);
    }

    /// <summary>A second client: a plain socket framing through Message.</summary>
    class Other : IDisposable
    {
        readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        public readonly List<string> got = new List<string>();

        public Other()
        {
            socket.Connect("127.0.0.1", new ClientManager().port);
            new Thread(() =>
            {
                Message message = new Message();
                int len;
                // Reads into Buffer at StartInex, up to Remsize, until Receive returns 0 or Close
                // raises SocketException. Messages are stored under a lock because the test thread
                // reads them through Got.
                try { while ((len = socket.Receive(message.Buffer, message.StartInex, message.Remsize, SocketFlags.None)) > 0) message.ReadBuffer(len, p => { lock (got) got.Add(p.Msg); }); }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        public string[] Got { get { lock (got) return got.ToArray(); } }
        public void Say(string msg) => socket.Send(Message.PackData(new MainPack { Requestcode = RequeseCode.User, Actioncode = ActionCode.Chat, Msg = msg }));
        public void Dispose() => socket.Close();
    }

    static ChatPanel ChatScene()
    {
        SceneManager.LoadScene("MainScene");
        StandIn.Tick();
        return GameObject.Find("Canvas/ChatButton").GetComponent<ChatPanel>();
    }

    [Fact]
    public void ChatReachesTheOtherClientAndBack()
    {
        Defines.UserName = "小明";
        ChatPanel chat = ChatScene();
        using Other other = new Other();
        // The text is split at its first dash: "小红" is the sender, and "晚上-好" is the message body
        // with its dash kept.
        other.Say("小红-晚上-好");
        Assert.True(RunUntil(() => chat.tip.activeSelf)); // window closed: flagged, kept
        Click("Canvas/ChatButton");
        Text[] texts = chat.panel.GetChild(0).GetComponentsInChildren<Text>();
        Assert.Equal(new[] { "小红", "晚上-好" }, new[] { texts[0].text, texts[1].text });
        Type("Canvas/ChatWindow/Input", "你好");
        Click("Canvas/ChatWindow/SendButton");
        // Other receives its own chat and then ours, and the panel adds our own message as a
        // second entry.
        Assert.True(RunUntil(() => other.Got.Length == 2 && chat.panel.childCount == 2));
        // Sent chat is prefixed with the user's name and a dash.
        Assert.Equal("小明-你好", other.Got[1]);
    }

    [Fact]
    public void SendChecksEmptyTooLongAndTenSeconds()
    {
        Defines.UserName = "小明";
        ChatPanel chat = ChatScene();
        using Other other = new Other();
        Click("Canvas/ChatButton");
        string Tip() { StandIn.Tick(); return GameManager.Instance.tipText.text; }
        Click("Canvas/ChatWindow/SendButton");
        Assert.Equal("输入不可为空", Tip());
        // 56 characters are refused and 55 pass, so the limit is 55.
        Type("Canvas/ChatWindow/Input", new string('a', 56));
        Click("Canvas/ChatWindow/SendButton");
        Assert.Equal("不得超过56个字符", Tip());
        Type("Canvas/ChatWindow/Input", new string('a', 55));
        Click("Canvas/ChatWindow/SendButton");
        Assert.True(RunUntil(() => chat.panel.childCount == 1));
        Thread.Sleep(50);
        Type("Canvas/ChatWindow/Input", "again");
        Click("Canvas/ChatWindow/SendButton");
        // A second send soon after is refused by the 10 s interval.
        Assert.Equal("消息发送间隔时间为10秒", Tip());
        StandIn.Run(10);
        // The refused text "again" stays in the input, so after 10 s the same click sends it, and
        // the field is cleared once it is sent.
        Click("Canvas/ChatWindow/SendButton");
        Assert.True(RunUntil(() => other.Got.Length == 2));
        Assert.Equal(new[] { "小明-" + new string('a', 55), "小明-again" }, other.Got);
        Assert.Equal("", chat.inp.text);
    }
}
