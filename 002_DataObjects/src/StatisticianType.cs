/*
 * Statistician kinds; OPERATOR is 0 and the default, and CALLER is 1.
 */
namespace DataObjects
{
    public enum StatisticianType
    {
        OPERATOR = 0,
        CALLER
    }
}
