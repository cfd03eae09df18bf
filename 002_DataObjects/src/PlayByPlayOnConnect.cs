/*
 * NO/YES play-by-play-on-connect flag; NO is 0 and the default.
 */
namespace DataObjects
{
    public enum PlayByPlayOnConnect
    {
        NO = 0,
        YES = 1,
    }

}
