// Stand-in for the game's server (not the real server; a small replacement so login and chat can run).
// Listens on 127.0.0.1:12138 (ClientManager.port), frames packs with src/Message.cs, keeps the accounts
// in memory: Logon stores name/account/password, Login checks them, Chat goes to every connected client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SocketGameProtocol;

public class GameServer
{
    Socket listener;
    readonly List<Socket> clients = new List<Socket>();
    readonly Dictionary<string, LogonPack> users = new Dictionary<string, LogonPack>();

    public static void Main()
    {
        new GameServer().Start("127.0.0.1", 12138);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Listens and serves on background threads until Stop.</summary>
    public void Start(string ip, int port)
    {
        listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listener.Bind(new IPEndPoint(IPAddress.Parse(ip), port));
        listener.Listen(16);
        Console.WriteLine("game server stand-in listening on " + ip + ":" + port);
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
        lock (clients) { foreach (Socket c in clients) c.Close(); clients.Clear(); }
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                Socket client = listener.Accept();
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception) { } // listener closed
    }

    void Serve(Socket client)
    {
        Message message = new Message();
        try
        {
            int len;
            while ((len = client.Receive(message.Buffer, message.StartInex, message.Remsize, SocketFlags.None)) > 0)
                message.ReadBuffer(len, pack => Handle(client, pack));
        }
        catch (Exception) { } // connection closed
        lock (clients) clients.Remove(client);
        client.Close();
    }

    void Handle(Socket client, MainPack pack)
    {
        MainPack back = new MainPack { Requestcode = pack.Requestcode, Actioncode = pack.Actioncode, Returncode = ReturnCode.Fill };
        switch (pack.Actioncode)
        {
            case ActionCode.Logon:
                LogonPack logon = pack.Logonpack;
                lock (users)
                {
                    if (users.ContainsKey(logon.Account)) back.Msg = "账号已被注册";
                    else { users[logon.Account] = logon; back.Returncode = ReturnCode.Succeed; back.Msg = "注册成功"; }
                }
                Console.WriteLine("logon " + logon.Account + ": " + back.Returncode + " " + back.Msg);
                Send(client, back);
                break;
            case ActionCode.Login:
                LoginPack login = pack.Loginpack;
                lock (users)
                {
                    if (!users.TryGetValue(login.Account, out LogonPack user)) back.Msg = "账号不存在";
                    else if (user.Password != login.Password) back.Msg = "密码错误";
                    else { back.Returncode = ReturnCode.Succeed; back.Msg = user.Username; }
                }
                Console.WriteLine("login " + login.Account + ": " + back.Returncode + " " + back.Msg);
                Send(client, back);
                break;
            case ActionCode.Chat:
                back.Returncode = ReturnCode.Succeed;
                back.Msg = pack.Msg;
                Socket[] all;
                lock (clients) all = clients.ToArray();
                Console.WriteLine("chat to " + all.Length + " clients: " + pack.Msg);
                foreach (Socket c in all) Send(c, back);
                break;
            default:
                Console.WriteLine("unknown action " + pack.Actioncode);
                break;
        }
    }

    static void Send(Socket client, MainPack pack)
    {
        try { lock (client) client.Send(Message.PackData(pack)); }
        catch (Exception) { } // that client has gone
    }
}
