using System.IO;
using System.Net.Sockets;

/// <summary>
/// Receive state of NetMgr's socket: the read buffer and the stream that collects bytes until a
/// whole frame is there.
/// </summary>
public class StateObject
{
    public const int BufferSize = 256;
    public byte[] Buffer = new byte[BufferSize];
    public Socket WorkSocket = null;
    public MemoryStream MS = new MemoryStream();
    public NetMgr Manager;
}
