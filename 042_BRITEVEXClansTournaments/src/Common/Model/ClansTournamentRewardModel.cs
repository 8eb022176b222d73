/*
 * Immutable description of the prize for one rank, made of a bundle id, a coin amount and an asset
 * id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SF.Common.Utils;

namespace BRITEVEX.ClansTournaments.Common.Model
{
    public class ClansTournamentRewardModel
    {
        public int Rank { get; }
        
        public string BundleId { get; }
        
        public double CoinsAmount { get; }
        
        public string AssetId { get; }

        [SuppressMessage("ReSharper", "UnusedParameter.Local", Justification = "Maybe use TournamentId in the future")]
        public ClansTournamentRewardModel(int rank, string bundleId, double coinsAmount, string assetId)
        {
            Rank = rank;
            BundleId = bundleId;
            CoinsAmount = coinsAmount;
            AssetId = assetId;
        }

        /// <summary>
        /// The comparison with zero is delegated to IsSignificantAndMore instead of a plain
        /// greater-than test on the double.
        /// </summary>
        public bool HasCoinsReward => CoinsAmount.IsSignificantAndMore(0);

        /// <summary>
        /// Placeholder with rank 0. The builder skips rewards ranked 0 or below, so it does not
        /// match a built tier.
        /// </summary>
        public static readonly ClansTournamentRewardModel Empty = new ClansTournamentRewardModel(0, String.Empty, 0, String.Empty);
    }
}
