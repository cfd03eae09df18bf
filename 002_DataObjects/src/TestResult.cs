/*
 * Test outcomes and test kinds, both numbered from 0.
 */
namespace DataObjects
{
    public enum TestResult
    {
        PASS,
        FAIL
    }

    /// <summary>
    /// DOWNLOADSPEED is 0 and DEVICE_SPECIFICATIONS is 7, numbered by position.
    /// </summary>
    public enum TestType
    {
        DOWNLOADSPEED,
        UPLOADSPEED,
        TV_GRAPHICS,
        DATETIME_CHECK,
        LIVESTREAM,
        POWER_STATUS,
        BATTERY_STATUS,
        DEVICE_SPECIFICATIONS
    }
}
