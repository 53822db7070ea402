/*
 * Acts as the TCP client. Init creates the Message buffer and connects, unless a socket already
 * exists. A successful connect starts an asynchronous receive loop: ReceiveCallback hands the
 * received byte count to Message.ReadBuffer, which calls HandleResponse for each pack and forwards
 * it to GameFace, and then the receive is re-armed. Send serializes a pack with Message.PackData
 * and writes it synchronously. When the connect fails, socket is set to null, which Send and
 * ReceiveCallback both check.
 */
using SocketGameProtocol;
using System;
using System.Net.Sockets;
using UnityEngine;

public class ClientManager : BaseManager
{
    //与服务器交互连接
    private Socket socket;

    public string ip = "192.168.5.244";
    public int port = 12138;

    //消息处理类
    private Message message;

    public override void Init()
    {
        // Keeps a repeated Init from reconnecting while a socket exists. After a failed connect
        // socket is null, so Init tries again.
        if(socket != null)
        {
            return;
        }
        message = new Message();//消息处理类

        InitSocket();//socket初始化
    }

    public override void OnDestory()
    {
        CloseSocket();//关闭连接
    }

    #region Socket初始化

    //和服务端建立连接
    public void InitSocket()
    {
        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        try
        {
            socket.Connect(ip,port);

            StartReceive();

            Debug.Log("连接服务器成功");
        }
        catch(Exception e)
        {
            // Nulling marks the connection as down for Send and ReceiveCallback.
            socket = null;
            Debug.Log("服务器未连接"+e);
        }
    }

    //关闭连接
    public void CloseSocket()
    {
        if (socket != null)
        {
            Debug.Log("关闭连接");
            socket.Close();
        }
    }
    #endregion

    #region 接收消息
    //开启接收线程接收消息
    private void StartReceive()
    {
        Debug.Log("开始接收");
        // Fills message.Buffer starting at StartInex for up to Remsize bytes, using the offsets
        // that Message keeps.
        socket.BeginReceive(message.Buffer, message.StartInex, message.Remsize, SocketFlags.None, ReceiveCallback, null);
    }

    private void ReceiveCallback(IAsyncResult iar)
    {
        try
        {
            if(socket == null || socket.Connected == false)
            {
                return;
            }
            int len = socket.EndReceive(iar);
            // A zero-byte read means the peer closed the connection.
            if (len == 0)
            {
                CloseSocket();
                return;
            }
            //返回值等于0，表示没有信息，直接退出
            
            message.ReadBuffer(len, HandleResponse);
            GameManager.Instance.SetTip("接收成功");
            //读取消息 不等于0表示有信息
            StartReceive();
        }
        catch(Exception e)
        {
            GameManager.Instance.SetTip("接收异常"+e);
        }
        
    }
    #endregion

    #region 发送消息
    public void Send(MainPack pack)
    {
        if (socket == null)
        {
            GameManager.Instance.SetTip("服务器未连接");
            return;
        }
        // Blocking send of the packed bytes.
        socket.Send(Message.PackData(pack));
        GameManager.Instance.SetTip("向服务器发送信息成功");
    }
    #endregion

    #region 分发信息

    public void HandleResponse(MainPack pack)
    {
        //通过事件码分发消息，将session传递过去
        GameManager.Instance.SetTip("接收到信息并根据事件码处理回调事件：" + pack.Returncode.ToString());
        GameFace.Instance.HandleResponse(pack);
    }

    #endregion
}
