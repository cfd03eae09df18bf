/*
 * Lists action types with their wire strings. The enum is a data contract, so serialization uses
 * each EnumMember value, and numbering runs from 0 in declaration order.
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    [DataContract]
    public enum ActionType
    {
        /// <summary>
        /// None ("") is 0, so an action whose type was never set is None.
        /// </summary>
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "team")]
        Team,
        [EnumMember(Value = "court")]
        Court,
        [EnumMember(Value = "playersRotation")]
        PlayersRotation,
        [EnumMember(Value = "game")]
        Game,
        [EnumMember(Value = "period")]
        Period,
        [EnumMember(Value = "comment")]
        Comment,
        [EnumMember(Value = "assist")]
        Assist,
        [EnumMember(Value = "attack")]
        Attack,
        [EnumMember(Value = "ballHandlingError")]
        BallHandlingError,
        [EnumMember(Value = "block")]
        Block,
        [EnumMember(Value = "challengeOutcome")]
        ChallengeOutcome,
        [EnumMember(Value = "challengeRequest")]
        ChallengeRequest,
        [EnumMember(Value = "dig")]
        Dig,
        /// <summary>
        /// Gamesetwin ("gamesetwin", 14) and GameSetWin ("gameSetWin", 28) are separate members
        /// whose wire strings differ only in letter case, so a check for one misses the other.
        /// </summary>
        [EnumMember(Value = "gamesetwin")]
        Gamesetwin,
        [EnumMember(Value = "injury")]
        Injury,
        [EnumMember(Value = "liberoReplace")]
        LiberoReplace,
        [EnumMember(Value = "liberoUnableToPlay")]
        LiberoUnableToPlay,
        [EnumMember(Value = "point")]
        Point,
        [EnumMember(Value = "protest")]
        Protest,
        [EnumMember(Value = "reception")]
        Reception,
        [EnumMember(Value = "replay")]
        Replay,
        /// <summary>
        /// The member is Mindchange, but the wire string is camel case "mindChange".
        /// </summary>
        [EnumMember(Value = "mindChange")]
        Mindchange,
        [EnumMember(Value = "sanction")]
        Sanction,
        [EnumMember(Value = "serve")]
        Serve,
        [EnumMember(Value = "set")]
        Set,
        [EnumMember(Value = "substitution")]
        Substitution,
        [EnumMember(Value = "timeout")]
        Timeout,
        [EnumMember(Value = "gameSetWin")]
        GameSetWin,
        [EnumMember(Value = "status")]
        Status,
        /// <summary>
        /// PeriodStatus and CaptureStatus are written all lower case, as "periodstatus" and
        /// "capturestatus".
        /// </summary>
        [EnumMember(Value = "periodstatus")]
        PeriodStatus,
        [EnumMember(Value = "capturestatus")]
        CaptureStatus,
    }
}
