/*
 * Staff roles numbered 1 to 7; the default 0 names none.
 */
namespace DataObjects
{
    public enum StaffType
    {
        DOCTOR = 1,
        PHYSIOTHERAPIST,
        MANAGER,
        COACH,
        ASSISTANTCOACH1,
        ASSISTANTCOACH2,
        OTHER
    }
}
