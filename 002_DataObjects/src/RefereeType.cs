/*
 * Official kinds numbered from 1, so the four line judges run from 5 upward.
 */
namespace DataObjects
{
    public enum RefereeType
    {
        REFEREE1 = 1,
        REFEREE2,
        CHALLENGE_REFEREE, // 3
        TECHNICAL_DELEGATE, // 4
        LINEJUDGE1,
        LINEJUDGE2,
        LINEJUDGE3,
        LINEJUDGE4, // 8
    }
}
