/*
 * Keeps one asset URL per reward type, filled through SetRewardAssetUrl and read back through
 * GetRewardAssetUrl.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Storage
{
    public class PuzzleMinigameAssetsStorage : IPuzzleMinigameAssetsStorageMutable
    {
        private readonly Dictionary<PuzzleGameRewardType, String> _benefitAssets;

        public PuzzleMinigameAssetsStorage()
        {
            _benefitAssets = new Dictionary<PuzzleGameRewardType, string>();
        }

        public string GetRewardAssetUrl(PuzzleGameRewardType type)
        {
            // TryGetValue leaves value null for a type never set, so callers get null rather than
            // an exception.
            String value;
            _benefitAssets.TryGetValue(type, out value);
            return value;
        }

        public void SetRewardAssetUrl(PuzzleGameRewardType type, string assetUrl)
        {
            _benefitAssets[type] = assetUrl;
        }
    }
}
