/*
 * Match lifecycle states and match kinds, both numbered from 1.
 */
namespace DataObjects
{
    /// <summary>
    /// READY is 1 and each later member adds one, so WARMUP is 2; the default 0 names no status.
    /// </summary>
    public enum MatchStatus
    {
        READY = 1,
        WARMUP,
        PREMATCH,
        ANTHEM,
        ROSTERDEFINED,
        ONCOURT,
        COUNTDOWN,
        INPROGRESS, // 8
        GAMESETBREAK,
        INTERRUPTED, // 10
        CANCELLED,
        FINISHED, // 12
        PROTESTED, // 13
        COMPLETE, // 14
        RESCHEDULED, // 15
        DELAYED, //16
    }

    public enum MatchType
    {
        PRESEASON = 1,
        REGULAR,
        FINALS
    }
}
