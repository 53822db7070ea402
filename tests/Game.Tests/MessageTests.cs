/*
 * Checks that Message rebuilds framed MainPack packets from raw bytes however the reads split
 * them: one pack across two reads, and two packs in one read.
 */
using System;
using System.Collections.Generic;
using SocketGameProtocol;
using Xunit;

public class MessageTests
{
    // feeds bytes the way ClientManager's receive does: into Buffer at StartInex, at most Remsize
    static void Receive(Message message, byte[] data, int from, int count, List<MainPack> got)
    {
        // A read larger than the free space would overrun Buffer. ReadBuffer then gets the byte
        // count just written and passes each whole pack to the callback.
        Assert.True(count <= message.Remsize);
        Array.Copy(data, from, message.Buffer, message.StartInex, count);
        message.ReadBuffer(count, got.Add);
    }

    static MainPack Chat(string msg)
    {
        return new MainPack { Requestcode = RequeseCode.User, Actioncode = ActionCode.Chat, Msg = msg };
    }

    [Fact]
    public void PackSplitOverTwoReadsIsReadOnceWhole()
    {
        byte[] data = Message.PackData(Chat("游客-你好"));
        var message = new Message();
        var got = new List<MainPack>();
        // Three bytes are not a whole pack, so nothing comes out yet and they wait in Buffer.
        Receive(message, data, 0, 3, got);
        Assert.Empty(got);
        Receive(message, data, 3, data.Length - 3, got);
        Assert.Single(got);
        Assert.Equal("游客-你好", got[0].Msg);
        Assert.Equal(ActionCode.Chat, got[0].Actioncode);
    }

    [Fact]
    public void TwoPacksInOneReadAreBothRead()
    {
        var logon = new MainPack { Actioncode = ActionCode.Logon, Returncode = ReturnCode.Fill, Msg = "taken" };
        byte[] a = Message.PackData(logon), b = Message.PackData(Chat("second"));
        byte[] both = new byte[a.Length + b.Length];
        a.CopyTo(both, 0);
        b.CopyTo(both, a.Length);
        var message = new Message();
        var got = new List<MainPack>();
        Receive(message, both, 0, both.Length, got);
        Assert.Equal(2, got.Count);
        Assert.Equal(ReturnCode.Fill, got[0].Returncode);
        Assert.Equal("second", got[1].Msg);
        // Both packs were used up whole, so no leftover bytes remain and the next read starts at
        // the front of Buffer.
        Assert.Equal(0, message.StartInex);
    }
}
