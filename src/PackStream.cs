using System.IO;

/// <summary>
/// Builds an outgoing frame byte by byte. Multi-byte values go high byte first, the order
/// NetMgr.handleReceive reads back with TypeConvert.getShort(bytes, true).
/// </summary>
public class PackStream
{
    private MemoryStream ms = new MemoryStream();

    public void WriteUint8(byte value)
    {
        ms.WriteByte(value);
    }

    public void WriteInt8(sbyte value)
    {
        ms.WriteByte((byte)value);
    }

    public void WriteUint16(ushort value)
    {
        ms.WriteByte((byte)(value >> 8));
        ms.WriteByte((byte)value);
    }

    public byte[] ToArray()
    {
        return ms.ToArray();
    }

    public void Reset()
    {
        ms.SetLength(0);
    }
}
