/*
 * Reads the sub-SKU id of the milestone reward's "200060" SKU unit and returns the jackpot type of
 * the first regex key that matches it, ignoring case.
 */
namespace BRITEVEX.Saga.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using DashPoints.API.Model;
    using Enum;

    public static class DashPointsProgressiveModelExtension
    {
        private static readonly Dictionary<string, SagaJackpotType> JpTypesMatching = new Dictionary<string, SagaJackpotType>
        {
            {"200060-grand-.", SagaJackpotType.Grand},
            {"200060-major-.", SagaJackpotType.Major},
            {".", SagaJackpotType.Minor},
        };

        public static SagaJackpotType GetJackpotType(this DashPointsProgressiveMilestoneModel model)
        {
            var jpSku = model.Reward.BundleModel.AllSkuUnits.First(b => b.SkuId == "200060").Data;
            // Patterns are unanchored and "." matches any non-empty id, so "200060-major-x" gives
            // Major and any other id gives Minor.
            var matchedKey = JpTypesMatching.Keys.First(key => Regex.Match(jpSku.SubSkuId, key, RegexOptions.IgnoreCase).Success);
            return JpTypesMatching[matchedKey];
        }
    }
}
