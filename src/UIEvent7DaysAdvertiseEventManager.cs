/*
 * Holds the event names for refreshing the main view banner button and for the advertisement view
 * closing.
 */
using Assets.Scripts.lib.eventBus;

public class UIEvent7DaysAdvertiseEventManager
{
    public const string REFRESH_MAINVIEW_BANNER_BUTTON = "REFRESH_MAINVIEW_BANNER_BUTTON";

    public static string EventAdvertiseViewClosed = "EVENT_ADVERTISE_VIEW_CLOSED";
}
