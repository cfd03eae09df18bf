/*
 * Set kinds numbered from 1, plus three NO/YES flags where NO is 0 and the default.
 */
namespace DataObjects
{
    public enum GameSetType 
    {
        REGULAR = 1,
        GOLDENSET
    }

    public enum Starter
    {
        NO = 0,
        YES = 1,
    }

    public enum Libero
    {
        NO = 0,
        YES = 1,
    }

    public enum InConference
    {
        NO = 0,
        YES = 1,
    }
}
