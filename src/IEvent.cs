/// <summary>
/// An event's Type string picks which listener list EventDispatcher.DispatchEvent calls.
/// </summary>
public interface IEvent
{
    string Type { get; }
}
