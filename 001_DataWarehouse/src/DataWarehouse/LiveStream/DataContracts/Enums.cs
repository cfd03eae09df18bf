/*
 * Enumerations for volleyball match data; under DataContract serialization, each EnumMember Value
 * sets a member's wire text, while PlayingPosition and TeamOfficialType use their member names.
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    [DataContract]
    public enum PeriodType
    {
        /// <summary>
        /// Renaming a member leaves its serialized text unchanged, but editing a Value changes what
        /// is written and read.
        /// </summary>
        [EnumMember(Value = "GAMESET")]
        Gameset,
        [EnumMember(Value = "EXTRATIME")]
        Extratime,
        [EnumMember(Value = "GOLDENSET")]
        Goldenset
    }

    public enum PlayingPosition
    {
        UNIVERSAL,
        LIBERO,
        OUTSIDEHITTER,
        OPPOSITE,
        MIDDLEBLOCKER,
        SETTER
    }

    [DataContract]
    public enum Side
    {
        /// <summary>
        /// Side values are lowercase, unlike the uppercase values of the other mapped enums.
        /// </summary>
        [EnumMember(Value = "blank")]
        Blank,
        [EnumMember(Value = "left")]
        Left,
        [EnumMember(Value = "right")]
        Right
    }

    [DataContract]
    public enum StatisticianType
    {
        [EnumMember(Value = "")]
        Unspecified,
        [EnumMember(Value = "OPERATOR")]
        Operator,
        [EnumMember(Value = "CALLER")]
        Caller
    }

    public enum TeamOfficialType
    {
        CAPTAIN,
        VICE_CAPTAIN,
        HEAD_COACH,
        COACH,
        ASSISTANT_COACH,
        UMPIRE
    }
}
