namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    /// <summary>
    /// Saved names are same as jackpotparty json requirements.
    /// </summary>
    public enum SweepstakeType
    {
        Unknown,
        BrandedSet,
        AceChalenge,
        Album,
        Collection,
        
        AllStarsInapp,
    }

    [System.Flags]
    public enum AlbumInfoStates
    {
        /// <summary>
        /// Flag values are powers of two so they can be combined. There is no zero member, so
        /// default(AlbumInfoStates) has no name.
        /// </summary>
        Unknow = 1,
        Closed = 2,
        Opened = 4,
        Upcoming = 8,
        /// <summary>
        /// Started is Opened | Closed, which is 4 | 2 = 6. It counts as set when either flag is
        /// tested with HasFlag.
        /// </summary>
        Started = Opened | Closed
    }
}
