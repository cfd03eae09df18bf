/*
 * Gender and region enums; MALE and LOCAL are 0, so they are the defaults.
 */
namespace DataObjects
{
    public enum Gender
    {
        MALE = 0,
        FEMALE = 1,
        MIXED = 2
    }

    public enum GeographicRegion
    {
        LOCAL,
        STATE,
        NATIONAL,
        INTERNATIONAL,
    }
}
