/// <summary>
/// Event with a caller-chosen type string and an integer id.
/// </summary>
public class DialogEvent : BaseEvent
{
    public int id;
    public DialogEvent(string type, int id) : base(type)
    {
       this.id = id;
    }
}
