/*
 * An in-memory map from asset name to URL, registered as a single instance so every consumer sees
 * the same entries.
 */
using System.Collections.Generic;

namespace BRITEVEX.WhammyMinigame.Game.Service.Storage
{
    public class WhammyMinigameBenefitsAssetsStorage : IWhammyMinigameBenefitsAssetsStorage
    {
        public string BackgroundUrl { get; set; }
        private readonly Dictionary<string, string> _benefitAssets;
    
        public WhammyMinigameBenefitsAssetsStorage()
        {
            this._benefitAssets = new Dictionary<string, string>();
        }
    
        public string GetRewardAssetUrl(string assetName)
        {
            string result;
            // When the name is absent, result stays null, and that null is returned.
            this._benefitAssets.TryGetValue(assetName, out result);
            return result;
        }
    
        public void SetRewardAssetUrl(string assetName, string assetUrl)
        {
            // The indexer adds a new name or overwrites an existing URL.
            this._benefitAssets[assetName] = assetUrl;
        }
    }
}
