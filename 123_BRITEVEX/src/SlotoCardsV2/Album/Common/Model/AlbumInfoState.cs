namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    /// <summary>
    /// Represents album opening state.
    /// </summary>
    /// <remarks>
    /// Don't change ordering!
    /// </remarks>
    public enum AlbumInfoState
    {
        /// <summary>
        /// Closed album state.
        /// </summary>
        Closed,
        
        /// <summary>
        /// Opened album state.
        /// </summary>
        Opened,
        
        /// <summary>
        /// Репрезентация того, что альбом будет открыт не сразу, а спустя какое-то время.
        /// </summary>
        Upcoming,
        
        /// <summary>
        /// Undefined state.
        /// </summary>
        Unknown,
        Active = Opened
    }
}
