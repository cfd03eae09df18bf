/*
 * Qualifiers, subtypes and types describing a sport action, each enum numbered by position from 0.
 */
namespace DataObjects
{
    /// <summary>
    /// BLOCKED is 0 and START is 26, so inserting a member renumbers every later one.
    /// </summary>
    public enum SportActionQualifiers {
        BLOCKED,
        COVERED,
        NEGATIVE,
        POSITIVE,
        ATTACKER,
        INVASION,
        BLOCKASSIST2,
        BLOCKASSIST3,
        BLOCKSOLO,
        REFEREEDECISION,
        REQUESTEDBY,
        SCORECHANGES,
        CHALLENGETYPE,
        GOOD,
        PERFECT,
        CHALLENGE,
        METHOD,
        RECEPTIONTEAMERROR,
        SERVER,
        SANCTIONTYPE,
        STAFFID,
        POOR,
        VERYPOSITIVE,
        ASSIST,
        LIBERO,
        END,
        START
    }
    
    /// <summary>
    /// ERROR is 0, OUT is 14 and SANCTION is 18; several of these names also appear in the other
    /// two enums.
    /// </summary>
    public enum SportActionSubType
    {
        ERROR, //0
        IN, //1
        OVER, //2
        AFTERRALLY,
        DURINGRALLY,
        OFFICIALINJURY,
        PLAYERINJURY,
        STAFFINJURY,
        ACE,
        ATTACK,
        BLOCK,
        PLAYER,
        STAFF,
        TEAM,
        OUT,
        FACULTATIVE,
        MEDIA,
        TECHNICAL,
        SANCTION
    }
    
    /// <summary>
    /// COMMENT is 0 and GAMESET is 22; shared names differ in value across enums, so ASSIST is 1
    /// here but 23 as a qualifier.
    /// </summary>
    public enum SportActionType{
        COMMENT,
        ASSIST,
        ATTACK,
        BALLHANDLINGERROR,
        BLOCK,
        CHALLENGEOUTCOME,
        CHALLENGEREQUEST,
        DIG,
        FREEBALL,
        INJURY,
        LIBEROREPLACE,
        LIBEROUNABLETOPLAY,
        POINT,
        PROTEST,
        RECEPTION,
        REPLAY,
        SANCTION,
        SERVE,
        SET,
        SUBSTITUTION,
        TIMEOUT,
        GAME,
        GAMESET
    }
}     
