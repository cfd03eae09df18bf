/*
 * Two-valued NO/YES flag; NO is 0, so an unset value reads NO.
 */
namespace DataObjects
{
    public enum EnumTrueFalse
    {
        NO = 0,
        YES = 1,
    }
}
