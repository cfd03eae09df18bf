/*
 * Two environments; PRODUCTION is 0, so it is the default.
 */
namespace DataObjects
{
    public enum SE_Environment
    {
        PRODUCTION,
        TEST
    }
}
