/// <summary>
/// Player handle model: whether a handle exists, whether it is temporary, its value, and an update
/// call.
/// </summary>
public interface HandleModel 
    : LoadableModel, CoLoadableModel, TicToc.Model
{
    bool HasHandle { get; }
    bool IsHandleTemp { get; }
    string Handle { get; }
    void UpdateHandle(string newHandle);
}
