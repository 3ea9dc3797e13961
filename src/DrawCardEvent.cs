/// <summary>
/// String constants naming the events raised when draw animations stop.
/// </summary>
public class DrawCardEvent
{
    public const string DrawCardAnimStop = "drawCardAnimStop";
    public const string DrawItemsAnimStop = "Stop";
    public const string EARTHSTOP = "FristEarthAnimStop";
}
