/*
 * Lists action subtypes with their wire strings. As a data contract, each member is read and
 * written by its EnumMember value, and numbers follow declaration order from 0.
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    [DataContract]
    public enum ActionSubtype
    {
        /// <summary>
        /// None maps to the empty string and is value 0, so an unset subtype is None and is written
        /// as "".
        /// </summary>
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "lose")]
        Lose,
        [EnumMember(Value = "start")]
        Start,
        [EnumMember(Value = "end")]
        End,
        [EnumMember(Value = "error")]
        Error,
        [EnumMember(Value = "in")]
        In,
        [EnumMember(Value = "over")]
        Over,
        [EnumMember(Value = "afterRally")]
        AfterRally,
        [EnumMember(Value = "duringRally")]
        DuringRally,
        [EnumMember(Value = "officialInjury")]
        OfficialInjury,
        [EnumMember(Value = "playerInjury")]
        PlayerInjury,
        [EnumMember(Value = "staffInjury")]
        StaffInjury,
        [EnumMember(Value = "ace")]
        Ace,
        [EnumMember(Value = "attack")]
        Attack,
        [EnumMember(Value = "block")]
        Block,
        [EnumMember(Value = "sanction")]
        Sanction,
        [EnumMember(Value = "player")]
        Player,
        [EnumMember(Value = "staff")]
        Staff,
        [EnumMember(Value = "team")]
        Team,
        [EnumMember(Value = "out")]
        Out,
        [EnumMember(Value = "facultative")]
        Facultative,
        [EnumMember(Value = "media")]
        Media,
        [EnumMember(Value = "technical")]
        Technical,
        /// <summary>
        /// FirstBall, FirstTransition and Transition use the same wire strings as the same-named
        /// ActionQualifier members, so the enum a string is parsed into decides which member it
        /// becomes.
        /// </summary>
        [EnumMember(Value = "firstBall")]
        FirstBall,
        [EnumMember(Value = "firstTransition")]
        FirstTransition,
        [EnumMember(Value = "transition")]
        Transition,
        [EnumMember(Value = "enters")]
        Enters,
        [EnumMember(Value = "exits")]
        Exits,
        [EnumMember(Value = "abandoned")]
        Abandoned,
        [EnumMember(Value = "delayed")]
        Delayed,
        [EnumMember(Value = "loaded")]
        Loaded,
        [EnumMember(Value = "ready")]
        Ready,
        /// <summary>
        /// Values from InProgress to Finished are written fully lower case, e.g. "inprogress" and
        /// "periodbreak", not in camel case like "afterRally" above.
        /// </summary>
        [EnumMember(Value = "inprogress")]
        InProgress,        
        [EnumMember(Value = "periodbreak")]
        PeriodBreak,        
        [EnumMember(Value = "interrupted")]
        Interrupted,        
        /// <summary>
        /// The wire string is "cancelled", and a one-l "canceled" matches no member of this enum.
        /// </summary>
        [EnumMember(Value = "cancelled")]
        Cancelled,
        [EnumMember(Value = "rescheduled")]
        Rescheduled,        
        [EnumMember(Value = "finished")]
        Finished,        
        [EnumMember(Value = "protested")]
        Protested,
        [EnumMember(Value = "complete")]
        Complete,
        [EnumMember(Value = "pending")]
        Pending,
        [EnumMember(Value = "started")]
        Started,
        [EnumMember(Value = "ended")]
        Ended,
        [EnumMember(Value = "confirmed")]
        Confirmed,
        [EnumMember(Value = "unreliable")]
        Unreliable,
        /// <summary>
        /// Last member. Appending after it leaves existing numbers as they are, while inserting
        /// earlier shifts every later value.
        /// </summary>
        [EnumMember(Value = "reliable")]
        Reliable,        
    }
}
