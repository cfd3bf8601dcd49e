/*
 * Holds a fixed 1024-byte buffer for network reads. Offset counts the bytes filled so far, and
 * Left is the free space a read may still use. MessageStruct carries the fields of one message
 * header.
 */
using System;

/// <summary>
/// 网路Buffer
/// </summary>
public class ByteBuf
{
    byte[] _buf;
    private int p;

    public ByteBuf()
    {
        _buf = new byte[1024];
        Offset = 0;
    }

    public byte[] Data
    {
        get
        {
            if (_buf == null) throw new Exception("data exception");
            return _buf;
        }
    }

    public int Length
    {
        get
        {
            if (_buf == null) { return 0; }
            return _buf.Length;
        }
    }

    public int Left
    {
        get
        {
            return Length - Offset;
        }
    }

    public int Offset { get; set; }

    /// <summary>
    /// Copies length bytes out of sarr, starting at cursor p, and advances p, so each call
    /// continues where the last one stopped.
    /// </summary>
    private byte[] GetArr(int length, byte[] sarr)
    {
        byte[] arr = new byte[length];
        for (int i = 0; i < length; i++)
        {
            arr[i] = sarr[p];
            p++;
        }
        return arr;
    }

    /// <summary>
    /// Reads little-endian: bytes {0x34, 0x12} give 0x1234.
    /// </summary>
    private ushort ReadShort(byte[] i)
    {
        int v = 0;
        v |= ((i[1] & 0xff) << 8);
        v |= (i[0] & 0xff);

        return (ushort)v;
    }
}

public class MessageStruct
{
    public int bufferSize;
    public int protocolID;
    public ushort nFlags;
    public ushort nModuleId;
    public int bodyLength;
}
