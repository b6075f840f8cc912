using System;
using System.Text;

/// <summary>
/// A queued send: dataByte is the whole frame that goes on the socket. SendByte sets it to the
/// frame a PackStream built; for NetMgr.Send it is the frame of cmd and data.
/// </summary>
public class PackageOut
{
    public int cmd;
    public object data;
    byte[] frame;

    public byte[] dataByte
    {
        get { return frame ?? (frame = Frame()); }
        set { frame = value; }
    }

    /// <summary>
    /// The layout NetMgr.handleReceive reads: 2-byte length (body + 3, high byte first), one 0 byte,
    /// 2-byte command, the body. The body is data as a byte array, or a Lua string, which reaches C#
    /// as a string and goes as its UTF-8 bytes.
    /// </summary>
    byte[] Frame()
    {
        byte[] body = data as byte[] ?? Encoding.UTF8.GetBytes((string)data);
        int length = body.Length + 3;
        byte[] buf = new byte[body.Length + 5];
        buf[0] = (byte)(length >> 8);
        buf[1] = (byte)length;
        buf[3] = (byte)(cmd >> 8);
        buf[4] = (byte)cmd;
        Array.Copy(body, 0, buf, 5, body.Length);
        return buf;
    }
}
