/*
 * Lists qualifier values, each tagged with the exact string used for it on the wire. Because the
 * enum carries [DataContract], DataContractSerializer writes and reads each member by its
 * EnumMember value rather than its name, and a member added without [EnumMember] cannot be
 * serialized. Numeric values follow declaration order from 0, with no explicit numbers.
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    [DataContract]
    public enum ActionQualifier
    {
        /// <summary>
        /// As the first member, it is value 0, so default(ActionQualifier) is Confirmed, not
        /// Undefined (21) or Default (73).
        /// </summary>
        [EnumMember(Value = "confirmed")]
        Confirmed,
        /// <summary>
        /// Numbers depend on position: a new entry inserted before Blocked would move Blocked from
        /// 1 to 2, and any stored numbers would then decode to different members.
        /// </summary>
        [EnumMember(Value = "blocked")]
        Blocked,
        [EnumMember(Value = "covered")]
        Covered,
        [EnumMember(Value = "negative")]
        Negative,
        [EnumMember(Value = "positive")]
        Positive,
        [EnumMember(Value = "attacker")]
        Attacker,
        [EnumMember(Value = "invasion")]
        Invasion,
        [EnumMember(Value = "blockAssist2")]
        BlockAssist2,
        [EnumMember(Value = "blockAssist3")]
        BlockAssist3,
        [EnumMember(Value = "blockSolo")]
        BlockSolo,
        [EnumMember(Value = "refereeDecision")]
        RefereeDecision,
        [EnumMember(Value = "teamIsRight")]
        TeamIsRight,
        [EnumMember(Value = "teamIsWrong")]
        TeamIsWrong,
        [EnumMember(Value = "inconclusive")]
        Inconclusive,
        /// <summary>
        /// Spelled "canceled" with one l, while ActionSubtype.Cancelled uses "cancelled".
        /// </summary>
        [EnumMember(Value = "canceled")]
        Canceled,
        [EnumMember(Value = "requestedBy")]
        RequestedBy,
        [EnumMember(Value = "referee")]
        Referee,
        [EnumMember(Value = "team")]
        Team,
        [EnumMember(Value = "scoreChanges")]
        ScoreChanges,
        [EnumMember(Value = "assignScoreToRequestingTeam")]
        AssignScoreToRequestingTeam,
        [EnumMember(Value = "challengeType")]
        ChallengeType,
        [EnumMember(Value = "undefined")]
        Undefined,
        [EnumMember(Value = "ballInOut")]
        BallInOut,
        [EnumMember(Value = "blockTouch")]
        BlockTouch,
        [EnumMember(Value = "netTouch")]
        NetTouch,
        [EnumMember(Value = "antenna")]
        Antenna,
        [EnumMember(Value = "centerLineFault")]
        CenterLineFault,
        [EnumMember(Value = "serviceLineFault")]
        ServiceLineFault,
        [EnumMember(Value = "floorTouch")]
        FloorTouch,
        [EnumMember(Value = "other")]
        Other,
        [EnumMember(Value = "good")]
        Good,
        [EnumMember(Value = "perfect")]
        Perfect,
        [EnumMember(Value = "challenge")]
        Challenge,
        [EnumMember(Value = "inReview")]
        InReview,
        [EnumMember(Value = "inverted")]
        Inverted,
        [EnumMember(Value = "assigned")]
        Assigned,
        [EnumMember(Value = "method")]
        Method,
        [EnumMember(Value = "set")]
        Set,
        [EnumMember(Value = "spike")]
        Spike,
        [EnumMember(Value = "receptionTeamError")]
        ReceptionTeamError,
        [EnumMember(Value = "server")]
        Server,
        [EnumMember(Value = "sanctionType")]
        SanctionType,
        /// <summary>
        /// The wire strings for the three card types carry the "sanctionType:" prefix, so
        /// YellowCard is written as "sanctionType:yellowCard", not "yellowCard".
        /// </summary>
        [EnumMember(Value = "sanctionType:yellowCard")]
        YellowCard,
        [EnumMember(Value = "sanctionType:redCard")]
        RedCard,
        [EnumMember(Value = "sanctionType:yellowRedCard")]
        YellowRedCard,
        [EnumMember(Value = "warning")]
        Warning,
        [EnumMember(Value = "penalty")]
        Penalty,
        [EnumMember(Value = "expulsion")]
        Expulsion,
        [EnumMember(Value = "disqualification")]
        Disqualification,
        [EnumMember(Value = "staffId")]
        StaffId,
        [EnumMember(Value = "poor")]
        Poor,
        [EnumMember(Value = "veryPositive")]
        VeryPositive,
        /// <summary>
        /// This member name is lower case, unlike its neighbours, so code must refer to it as
        /// ActionQualifier.assist.
        /// </summary>
        [EnumMember(Value = "assist")]
        assist,
        [EnumMember(Value = "libero")]
        Libero,
        [EnumMember(Value = "end")]
        End,
        /// <summary>
        /// Start shares its wire string "start" with ActionSubtype.Start, but their numbers differ
        /// (55 here, 2 there), so convert between the two enums by name or string, never by cast.
        /// </summary>
        [EnumMember(Value = "start")]
        Start,
        /// <summary>
        /// Wire values from here to Underreview are lower case throughout, e.g. "underreview" for
        /// Underreview, unlike camel-case values elsewhere such as "refereeDecision".
        /// </summary>
        [EnumMember(Value = "prevgame")]
        Prevgame,
        [EnumMember(Value = "teamlate")]
        Teamlate,
        [EnumMember(Value = "early")]
        Early,
        [EnumMember(Value = "underreview")]
        Underreview,
        [EnumMember(Value = "equipment")]
        Equipment,
        [EnumMember(Value = "venue")]
        Venue,
        [EnumMember(Value = "weather")]
        Weather,
        [EnumMember(Value = "spectator")]
        Spectator,
        [EnumMember(Value = "medical")]
        Medical,
        [EnumMember(Value = "statistics")]
        Statistics,
        [EnumMember(Value = "score")]
        Score,
        [EnumMember(Value = "toKill")]
        ToKill,
        [EnumMember(Value = "pointScoring")]
        PointScoring,
        [EnumMember(Value = "sideOut")]
        SideOut,
        [EnumMember(Value = "firstBall")]
        FirstBall,
        [EnumMember(Value = "firstTransition")]
        FirstTransition,
        [EnumMember(Value = "transition")]
        Transition,
        /// <summary>
        /// Named Default but numbered 73, so it is not the enum's default value.
        /// </summary>
        [EnumMember(Value = "default")]
        Default,
        [EnumMember(Value = "abandoned")]
        Abandoned,
        [EnumMember(Value = "forfeit")]
        Forfeit,
        [EnumMember(Value = "incomplete")]
        Incomplete,
        [EnumMember(Value = "oppTeamSetScore")]
        OppTeamSetScore,
        /// <summary>
        /// Last member, numbered 78. New members appended after it keep every existing number
        /// unchanged.
        /// </summary>
        [EnumMember(Value = "teamSetScore")]
        TeamSetScore,
    }
}
