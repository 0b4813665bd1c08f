/// <summary>
/// Holds event-name enums; LiveScore contains a single value, LoadListRoom.
/// </summary>
public static class EventName
{
    public enum LiveScore
    {
        LoadListRoom
    }
}
