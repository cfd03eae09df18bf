/*
 * Size codes numbered 0 to 3, with T1 as the default.
 */
namespace DataObjects
{
    public enum Size
    {
        T1 = 0,
        S1,
        M1,
        L1
    }
}
