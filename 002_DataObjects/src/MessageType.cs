/*
 * Message kinds numbered by position from 0, with basemessage as the default.
 */
namespace DataObjects
{
    /// <summary>
    /// clearMemory comes out as 17, and inserting a member shifts every later value stored or sent
    /// as a number.
    /// </summary>
    public enum MessageType {
        basemessage,
        parameters,
        ping,
        status,
        setup,
        matchInformation,
        teams,
        officials,
        boxscore,
        action,
        playbyplay,
        summary,
        standings,
        schedule,
        competitionstatistics,
        clientsinfo,
        IAmatchInformation,
        clearMemory
    }
}
