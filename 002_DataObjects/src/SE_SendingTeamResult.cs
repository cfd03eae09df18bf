/*
 * Team send outcomes; TEAM_SENT is 0, so it is the default.
 */
namespace DataObjects
{
    public enum SE_SendingTeamResult
    {
        TEAM_SENT,
        TEAM_IGNORE,
        TEAM_FAILED
    }
}
