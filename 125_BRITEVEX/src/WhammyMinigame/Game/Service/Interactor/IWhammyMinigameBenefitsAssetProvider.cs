namespace BRITEVEX.WhammyMinigame.Game.Service.Interactor
{
    /// <summary>
    /// Provides rewards images.
    /// </summary>
    public interface IWhammyMinigameBenefitsAssetProvider
    {
        /// <summary>
        /// Gets the reward asset URL.
        /// </summary>
        /// <returns>The reward asset URL.</returns>
        /// <param name="assetName">Asset name.</param>
        string GetRewardAssetUrl(string assetName);
    }
}
