/*
 * Yes/no flag whose EnumMember strings "0" and "1" equal the numbers of NO and YES.
 */
using System.Runtime.Serialization;

namespace DataWarehouse.LiveStream.DataContracts
{
    public enum IsNeutralVenue
    {
        [EnumMember(Value = "0")]
        NO,
        [EnumMember(Value = "1")]
        YES
    }
}
