namespace BRITEVEX.SlotoCards.Sets.PuzzleSet.View
{
    /// <summary>
    /// An interface for interacting with main set controller
    /// </summary>
    public interface IPuzzleSetInfoView
    {
        /// <summary>
        /// Passes the set data in one call.
        /// </summary>
        void SetInfo(PuzzleSetViewData data);
    }
}
