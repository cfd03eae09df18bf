/*
 * Operator kinds numbered 1 to 5; the default 0 names none.
 */
namespace DataObjects
{
    public enum OperatorType
    {
        SCORER = 1,
        SCORERASSISTANT,
        VIDEOCHALLENGE,
        STAT_OPERATOR,
        STAT_CALLER
    }
}
