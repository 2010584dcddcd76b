/*
 * Declares option enums for Fungus commands covering audio, calls, clicks, comparisons, audio
 * control, log level, character display, execution state, facing, fades and fullscreen. Each enum
 * starts at 0, so a field left unset takes the first member, for example CallMode.Stop or
 * FullscreenMode.Toggle.
 */
namespace Fungus
{
    public enum AudioMode : int
    {
        Beeps = 0,
        SoundEffect = 1,
    }

    public enum CallMode : int
    {
        Stop = 0,
        Continue = 1,
        WaitUntilFinished = 2,
    }

    public enum ClickMode : int
    {
        Disabled = 0,
        ClickAnywhere = 1,
        ClickOnDialog = 2,
        ClickOnButton = 3,
    }

    /// <summary>
    /// Values 0 and 1 are equality tests and 2–5 are the four ordered comparisons, so a stored int
    /// selects the operator by these numbers.
    /// </summary>
    public enum CompareOperator : int
    {
        Equals = 0,
        NotEquals = 1,
        LessThan = 2,
        GreaterThan = 3,
        LessThanOrEquals = 4,
        GreaterThanOrEquals = 5,
    }

    public enum ControlAudioType : int
    {
        PlayOnce = 0,
        PlayLoop = 1,
        PauseLoop = 2,
        StopLoop = 3,
        ChangeVolume = 4,
    }

    public enum DebugLogType : int
    {
        Info = 0,
        Warning = 1,
        Error = 2,
    }

    public enum DisplayType : int
    {
        None = 0,
        Show = 1,
        Hide = 2,
        Replace = 3,
        MoveToFront = 4,
    }

    /// <summary>
    /// Only two states exist, so any value other than Idle among the named members is Executing.
    /// </summary>
    public enum ExecutionState : int
    {
        Idle = 0,
        Executing = 1,
    }

    public enum FacingDirection : int
    {
        None = 0,
        Left = 1,
        Right = 2,
    }

    public enum FadeMode : int
    {
        Alpha = 0,
        Color = 1,
    }

    public enum FullscreenMode : int
    {
        Toggle = 0,
        Fullscreen = 1,
        Windowed = 2,
    }
}
