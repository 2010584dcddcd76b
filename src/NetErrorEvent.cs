/// <summary>
/// Carries a numeric error code and message under the NET_ERROR key. The fields are private and are
/// reached through the ErrorCode and ErrorStr properties, which read and write them directly.
/// </summary>
public class NetErrorEvent : BaseEvent {


    private int errorCode;
    private string errorStr;

    public NetErrorEvent(int errorCode, string errorStr) : base(EventEnum.NET_ERROR) {
        this.errorCode = errorCode;
        this.errorStr = errorStr;
    }

    public int ErrorCode { get {
            return this.errorCode;
        } set {
            this.errorCode = value;
        } }
    public string ErrorStr { get {
            return this.errorStr;
        } set {
            this.errorStr = value;
        } }
}
