/// <summary>
/// A queued send: dataByte is the whole frame that goes on the socket; cmd and data are what
/// NetMgr.Send stores.
/// </summary>
public class PackageOut
{
    public int cmd;
    public object data;
    public byte[] dataByte;
}
