/*
 * Two-value flag: NO is 0 with string "0", and YES is 1 with string "1".
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    public enum InConference
    {
        [EnumMember(Value = "0")]
        NO,
        [EnumMember(Value = "1")]
        YES
    }
}
