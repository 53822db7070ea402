/*
 * Frames MainPack messages as a 4-byte little-endian length followed by the protobuf bytes.
 * Buffer, StartInex and Remsize tell where the next received bytes may be written and how many
 * fit. ReadBuffer then adds the new count, parses every complete frame, slides leftover bytes to
 * the front and hands each pack to the callback; PackData builds an outgoing frame.
 */
using System;
using System.Buffers.Binary;
using Google.Protobuf;
using SocketGameProtocol;

/// <summary>
/// 消息处理：每个包为 4 字节包长（小端）加 MainPack 数据
/// </summary>
public class Message
{
    private byte[] buffer = new byte[1024];

    /// <summary>
    /// 缓冲区中已有的字节数
    /// </summary>
    private int startIndex;

    public byte[] Buffer
    {
        get { return buffer; }
    }

    public int StartInex
    {
        get { return startIndex; }
    }

    /// <summary>
    /// 缓冲区剩余空间
    /// </summary>
    public int Remsize
    {
        get { return buffer.Length - startIndex; }
    }

    /// <summary>
    /// 新收到 len 个字节：解析出所有完整的包，不完整的部分留在缓冲区开头
    /// </summary>
    public void ReadBuffer(int len, Action<MainPack> handle)
    {
        startIndex += len;
        while (startIndex >= 4)
        {
            int count = BinaryPrimitives.ReadInt32LittleEndian(buffer);
            if (startIndex < count + 4)
            {
                return;
            }
            MainPack pack = MainPack.Parser.ParseFrom(buffer, 4, count);
            startIndex -= count + 4;
            // Leftovers move to the front before handle runs: with 30 bytes held and one 4+20
            // frame, 6 bytes shift to index 0 and startIndex becomes 6.
            Array.Copy(buffer, count + 4, buffer, 0, startIndex);
            handle(pack);
        }
    }

    public static byte[] PackData(MainPack pack)
    {
        byte[] data = pack.ToByteArray();
        byte[] bytes = new byte[data.Length + 4];
        BinaryPrimitives.WriteInt32LittleEndian(bytes, data.Length);
        data.CopyTo(bytes, 4);
        return bytes;
    }
}
