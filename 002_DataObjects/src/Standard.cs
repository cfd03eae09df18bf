/*
 * Competition standards numbered 1 to 11, starting with OLYMPICS; the default 0 matches no member.
 */
namespace DataObjects
{
    public enum Standard
    {
        OLYMPICS = 1,
        WORLD_CHAMPIONSHIPS,
        ZONE_CHAMPIONSHIPS,
        NONCONTINENTAL_CHAMPIONSHIPS,
        FRIENDLIES,
        INTERNATIONAL,
        REGION,
        ELITE,
        TIER2,
        TIER3,
        GRASS_ROOTS
    }
}
