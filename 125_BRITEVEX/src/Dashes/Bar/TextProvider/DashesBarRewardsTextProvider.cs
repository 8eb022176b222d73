/*
 * Builds the list of display strings for a dash points reward, one per SKU unit in its bundle.
 * Most SKUs are described by the injected ISkuTextProvider. Two SKU ids get custom text from the
 * caller's translation delegate instead. Setup forwards to the same SKU text provider, so it must
 * have completed before GetTexts relies on that provider's texts.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.SlotoCards.API.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace BRITEVEX.Dashes.Bar.TextProvider
{
    public class DashesBarRewardsTextProvider : IDashesBarRewardsTextProvider
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly ISkuTextProvider _skuTextProvider;

        public DashesBarRewardsTextProvider(
            [NotNull] IGamesProvider gamesProvider, 
            [NotNull] ISkuTextProvider skuTextProvider
            )
        {
            _gamesProvider = gamesProvider;
            _skuTextProvider = skuTextProvider;
        }

        /// <summary>
        /// Walks rewardModel.BundleModel.AllSkuUnits in order and drops any empty text. For
        /// example, take three SKUs where one is "64" but its machine is not in the games
        /// repository: that one yields no text, so the array has two entries.
        /// </summary>
        public string[] GetTexts(DashPointsRewardModel rewardModel, Func<string, string> getTranslation)
        {
            var result = new List<string>();

            foreach (var sku in rewardModel.BundleModel.AllSkuUnits)
            {
                var text = string.Empty;

                switch (sku.SkuId)
                {
                    // Reads the SKU's game-mania data to get a machine id, then formats the
                    // GameMania translation with that machine's name.
                    case "64":
                        int machineId = sku.GetData<SkuDataGameManiaModel>().MachineId;
                        var gameMaker = _gamesProvider.GamesRepository.GetById(machineId);
                        // An unknown machine id leaves text empty, so this SKU is skipped rather
                        // than shown with a blank name.
                        if (gameMaker != null)
                        {
                            text = string.Format(getTranslation(DashesBarTranslationField.GameMania), gameMaker.Name);
                        }
                        break;

                    case "43":
                        // This branch reads the reward's CardsPackageReward rather than the SKU
                        // itself. A package with no card types produces no text.
                        var model = rewardModel.CardsPackageReward;
                        if (model.CardTypes.Length == 0)
                        {
                            break;
                        }

                        // If any card in the package is a puzzle card, the whole pack is labelled
                        // with the PuzzleCard translation instead of the generic SKU text.
                        var isPuzzlePack = model.CardTypes.Any(c => c.Type == SlotoCardType.Puzzle);
                        if (isPuzzlePack)
                        {
                            text = getTranslation(DashesBarTranslationField.PuzzleCard);
                            break;
                        }

                        text = _skuTextProvider.GetText(sku);
                        break;

                    default:
                        text = _skuTextProvider.GetText(sku);
                        break;
                }

                if (!string.IsNullOrEmpty(text))
                {
                    result.Add(text);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Forwards straight to the SKU text provider with the same models, asset key and token.
        /// </summary>
        public Task Setup(SkuModel[] models, string customAssetKey, CancellationToken token = default)
        {
            return _skuTextProvider.Setup(models, customAssetKey, token);
        }
    }
}
