/// <summary>
/// A C# handler registered with NetMgr.RegisterListener for one command.
/// </summary>
public interface ISocketHandler
{
    void Handle(int cmdCode, byte[] data);
}
