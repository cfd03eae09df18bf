/*
 * Set lifecycle numbered 1 to 4; the default 0 names no state.
 */
namespace DataObjects
{
    public enum GameSetStatus
    {
        PENDING = 1,
        STARTED,
        ENDED,
        CONFIRMED
    }
}
