/*
 * Formats a single string value, or an array of reward models, into text.
 */
using BRITEVEX.Auctions.Api.Model;

namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public interface IAuctionsAssetsFormatter
    {
        string Format(string value);

        string FormatReward(AuctionsRewardModel[] rewards);
    }
}
