/*
 * Lifecycle states for feeds; the webcast enum repeats the first six names in order, so both share
 * 0 to 5.
 */
namespace DataObjects
{
    public enum FeedStatus { Unkown, Initialized, WaitingMessages, Processing, Stopped, Connecting }

    public enum ESWebcastStatus { Unkown, Initialized, WaitingMessages, Processing, Stopped, Connecting, Connected, Disconnected }
}
