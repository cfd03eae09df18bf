/*
 * NO/YES played flag; NO is 0, so an unset value reads NO.
 */
namespace DataObjects
{
    public enum HasPlayed
    {
        NO = 0,
        YES = 1,
    }
}
