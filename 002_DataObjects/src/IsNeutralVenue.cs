namespace DataObjects
{
    /// <summary>Whether or not a match is to take place at a neutral venue or not</summary>
    public enum IsNeutralVenue
    {
        /// <summary>Match will be on at one team's home venue</summary>
        NO = 0,

        /// <summary>Match will happen at neutral venue</summary>
        YES = 1
    }
}
