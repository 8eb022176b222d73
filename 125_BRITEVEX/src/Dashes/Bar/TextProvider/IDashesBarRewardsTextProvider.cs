/*
 * Declares a rewards text provider that is set up asynchronously from SKU models and an asset key,
 * and yields a reward's texts through a translation callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.Dashes.Bar.TextProvider
{
    public interface IDashesBarRewardsTextProvider
    {
        string[] GetTexts(DashPointsRewardModel rewardModel, Func<string, string> getTranslation);
        Task Setup(SkuModel[] models, string customAssetKey, CancellationToken token = default);
    }
}
