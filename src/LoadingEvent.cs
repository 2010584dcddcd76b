/// <summary>
/// 加载更新进度
/// </summary>
public class LoadingEvent : BaseEvent {
    public const float COMPLATE_PROGRESS = 2f;
    public float progress;
    public string name;
    public string msg;
    /// <summary>
    /// Always tags the event LOADING_PROGRESS, so only listeners on that key receive it; msg is an
    /// empty string when omitted.
    /// </summary>
    public LoadingEvent(string name, float progress, string msg = "")
        : base (EventEnum.LOADING_PROGRESS) {
        this.name = name;
        this.progress = progress;
        this.msg = msg;
    }
}
