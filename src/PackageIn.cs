/// <summary>
/// A received frame: its command and body.
/// </summary>
public class PackageIn
{
    public int cmd;
    public byte[] data;
}
