namespace BRITEVEX.TrophyMachine.Reel.View.Factory
{
    /// <summary>
    /// Builds the whole row of reels as one disposable set, so all reels get one owner.
    /// </summary>
    public interface ITrophyMachineReelFactory
    {
        /// <summary>
        /// Create list of reels.
        /// </summary>
        /// <param name="count">How many reels in row.</param>
        /// <returns>List of reels.</returns>
        ITrophyMachineReelViews CreateReels(int count);
    }
}
