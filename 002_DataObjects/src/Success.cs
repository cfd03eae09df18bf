/*
 * NO/YES outcome flag; NO is 0, so an unset value reads NO.
 */
namespace DataObjects
{
    public enum Success
    {
        NO = 0,
        YES = 1,
    }
}
