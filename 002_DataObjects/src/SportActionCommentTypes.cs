/*
 * Sources of a sport action comment, numbered 0 to 3 in order.
 */
namespace DataObjects{

    public enum SportActionCommentTypes
    {
        MANUALINSERTED,
        REQUESTBYTABLET,
        REQUESTEDBYREFEREE,
        REQUESTEDBYTEAM
    }
}
