namespace DataObjects
{
    /// <summary> Team side that a set takes place. </summary>
    public enum Side
    {
        /// <summary> Not set yet. </summary>
        blank = 0,

        /// <summary> Team on the left side of a scoresheet. </summary>
        left = 1,

        /// <summary> Team on the right side of a scoresheet. </summary>
        right = 2
    }
}
