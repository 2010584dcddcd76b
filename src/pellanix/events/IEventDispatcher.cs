/*
 * The interface EventDispatcher declares it implements. Nothing calls through it, so it names no members.
 */
namespace pellanix.events
{
    public interface IEventDispatcher
    {
    }
}
