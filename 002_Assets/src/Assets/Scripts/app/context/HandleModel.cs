public interface HandleModel 
    : LoadableModel, CoLoadableModel, Model
{
    bool HasHandle { get; }
    bool IsHandleTemp { get; }
    string Handle { get; }
    void UpdateHandle(string newHandle);
}
