/*
 * Declares two parameterless callback types, ClosedAction and PingTimeoutAction, each returning a
 * bool.
 */
namespace Calritra
{
    public delegate bool ClosedAction();

    public delegate bool PingTimeoutAction();
}
