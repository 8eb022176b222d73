namespace BRITEVEX.WhammyMinigame.Game.Service.Storage
{
    /// <summary>
    /// Provide assets information.
    /// </summary>
    public interface IWhammyMinigameBenefitsAssetsStorage
    {
        /// <summary>
        /// Gets or sets the background URL.
        /// </summary>
        /// <value>The background URL.</value>
        string BackgroundUrl { get; set; }

        /// <summary>
        /// Gets the reward asset URL.
        /// </summary>
        /// <returns>The reward asset URL.</returns>
        /// <param name="assetName">Asset name.</param>
        string GetRewardAssetUrl(string assetName);

        /// <summary>
        /// Sets the reward asset URL.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        /// <param name="assetUrl">Asset URL.</param>
        void SetRewardAssetUrl(string assetName, string assetUrl);
    }
}
