/// <summary>
/// Event tagged CONNECT_ERROR that carries an ErrorCode value, either Breaked or HeartTimeOut, plus
/// a free-text error message.
/// </summary>
public class ConnectEvent : BaseEvent {
    public ConnectEvent(ErrorCode errorCode, string errorStr) 
        : base(EventEnum.CONNECT_ERROR) {
        this.errorCode = errorCode;
        this.errorStr = errorStr;
    }

    public ErrorCode errorCode { get; set; }
    public string errorStr { get; set; }

    public enum ErrorCode {
        Breaked = 1,
        HeartTimeOut = 2,
    }
}
