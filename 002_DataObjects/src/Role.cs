/*
 * Roles numbered 0 to 2; OPERATOR and CALLER match StatisticianType's values.
 */
namespace DataObjects
{
    public enum Role
    {
        OPERATOR = 0,
        CALLER = 1,
        SPOTTER = 2
    }
}
