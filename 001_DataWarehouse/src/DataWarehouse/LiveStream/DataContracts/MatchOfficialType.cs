/*
 * Lists match official roles. As a data contract, it is serialized by the upper-case EnumMember
 * strings, while the member names are lower snake case.
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    [DataContract]
    public enum MatchOfficialType
    {
        /// <summary>
        /// Empty string and value 0, so an official with no role set reads as Unspecified.
        /// </summary>
        [EnumMember(Value = "")]
        Unspecified,
        
        [EnumMember(Value = "CREW_CHIEF")]
        crew_chief,

        [EnumMember(Value = "TECHNICAL_DELEGATE")]
        technical_delegate,

        [EnumMember(Value = "REFEREE")]
        referee,

        /// <summary>
        /// C# names cannot start with a digit, so "1ST_REFEREE" maps to referee1 (value 4) and
        /// "2ND_REFEREE" to referee2 (5), both distinct from the plain referee (3).
        /// </summary>
        [EnumMember(Value = "1ST_REFEREE")]
        referee1,

        [EnumMember(Value = "2ND_REFEREE")]
        referee2,

        [EnumMember(Value = "MEDICAL_STAFF")]
        medical_staff,

        [EnumMember(Value = "MATCH_OFFICIAL")]
        match_official,

        [EnumMember(Value = "COMMISSIONER")]
        commissioner,

        [EnumMember(Value = "ASSISTANT_REFEREE")]
        assistant_referee,

        [EnumMember(Value = "LINE_JUDGE")]
        line_judge,

        [EnumMember(Value = "RESERVE_REFEREE")]
        reserve_referee,

        [EnumMember(Value = "RESERVE_ASSISTANT_REFEREE")]
        reserve_assistant_referee,

        [EnumMember(Value = "SCOREKEEPER")]
        scorekeeper,

        [EnumMember(Value = "ASSISTANT_SCOREKEEPER")]
        assistant_scorekeeper,

        [EnumMember(Value = "TIMEKEEPER")]
        timekeeper,

        [EnumMember(Value = "VIDEO_OPERATOR")]
        video_operator,

        [EnumMember(Value = "VIDEO_ASSISTANT_REFEREE")]
        video_assistant_referee,

        [EnumMember(Value = "FOURTH_OFFICIAL")]
        fourth_official,
    }
}
