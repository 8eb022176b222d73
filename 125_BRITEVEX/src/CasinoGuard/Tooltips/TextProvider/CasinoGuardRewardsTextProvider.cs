/*
 * Builds the tooltip text for one reward SKU. Known SKU ids are formatted locally from templates
 * supplied by the passed-in ICasinoGuardSkuIconTextProvider and the SKU's typed data. Any other id
 * goes to the shared ISkuTextProvider, which is set up for that single SKU before its text is
 * read. The result is never null: an unresolved or empty text comes back as string.Empty.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.SKUsIcons.View.Interface;
using BRITEVEX.Games.API.Games;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.TextProvider;

namespace BRITEVEX.CasinoGuard.Tooltips.TextProvider
{
    public class CasinoGuardRewardsTextProvider : ICasinoGuardRewardsTextProvider
    {
        private readonly ISkuTextProvider _skuTextProvider;
        private readonly IGamesProvider _gamesProvider;

        public CasinoGuardRewardsTextProvider(ISkuTextProvider skuTextProvider, IGamesProvider gamesProvider)
        {
            _skuTextProvider = skuTextProvider;
            _gamesProvider = gamesProvider;
        }

        public async Task<string> GetSkuText(SkuModel skuModel, ICasinoGuardSkuIconTextProvider textProvider,
            CancellationToken cancellationToken)
        {
            var skuText = string.Empty;

            // Ids are compared as exact strings, so an id that differs in any character falls
            // through to the default branch.
            switch (skuModel.SkuId)
            {
                case "64":
                    var gameManiaModel = skuModel.GetData<SkuDataGameManiaModel>();
                    // The duration is given in whole hours, rounded down: DurationSec 5400 is 1.5
                    // hours and becomes 1, and anything under 3600 gives 0.
                    var durationGameMania = Math.Floor(TimeSpan.FromSeconds(gameManiaModel.DurationSec).TotalHours);
                    var gameDataModel = _gamesProvider.GamesRepository.GetById(gameManiaModel.MachineId);

                    // When the machine id is not in the games repository, the text stays empty and
                    // the method returns string.Empty.
                    if (gameDataModel != null)
                    {
                        skuText = string.Format(textProvider.GetGameManiaTranslation(), durationGameMania,
                            gameDataModel.Name);
                    }

                    break;
                case "43":
                    var cardsRewardModel = skuModel.GetData<CasinoGuardCardRewardModel>();

                    // Shiny cards use a count-only template; other types pick the template by
                    // rareness and format it with the count and then the rareness.
                    if (cardsRewardModel.Type == "SHINY")
                    {
                        skuText = textProvider.GetShinyTranslation(cardsRewardModel.CardCount);
                    }
                    else
                    {
                        skuText = string.Format(textProvider.GetCardsTranslation(cardsRewardModel.Rareness),
                            cardsRewardModel.CardCount, cardsRewardModel.Rareness);
                    }

                    break;
                case "26":
                    var megaBonanzaDuration = GetTotalHourDuration(skuModel.GetData<SkuDataDurationModel>());

                    skuText = string.Format(textProvider.GetMegaBonanzaTranslation(), megaBonanzaDuration);
                    break;
                case "35":
                    var starDiceDuration = GetTotalHourDuration(skuModel.GetData<SkuDataDurationModel>());

                    skuText = string.Format(textProvider.GetStarDiceTranslation(), starDiceDuration);
                    break;
                case "27":
                    var levelBoomDuration = GetTotalHourDuration(skuModel.GetData<SkuDataDurationModel>());

                    skuText = string.Format(textProvider.GetLevelBoomTranslation(), levelBoomDuration);
                    break;
                case "37":
                    // For the amount-based rewards, the template is chosen by the amount itself
                    // and then formatted with that same amount.
                    var gemsModel = skuModel.GetData<SkuDataAmountModel>();

                    skuText = string.Format(textProvider.GetGemsTranslation(gemsModel.IntAmount), gemsModel.IntAmount);
                    break;
                case "76":
                    var extraPickModel = skuModel.GetData<SkuDataAmountModel>();

                    skuText = string.Format(textProvider.GetExtraPickTranslation(extraPickModel.IntAmount),
                        extraPickModel.IntAmount);
                    break;
                case "91":
                    var HintsModel = skuModel.GetData<SkuDataAmountModel>();

                    skuText = string.Format(textProvider.GetHintsTranslation(HintsModel.IntAmount), HintsModel.IntAmount);
                    break;
                default:
                    // Only this branch awaits and observes the token, so cancelling never
                    // interrupts the known-id cases.
                    await _skuTextProvider.Setup(new[] { skuModel }, null, cancellationToken);

                    // This check runs after Setup, so a cancelled call throws
                    // OperationCanceledException instead of returning text.
                    cancellationToken.ThrowIfCancellationRequested();

                    skuText = _skuTextProvider.GetText(skuModel);
                    break;
            }

            if (string.IsNullOrEmpty(skuText))
            {
                return string.Empty;
            }

            return skuText;
        }

        /// <summary>
        /// Uses the same floor-to-hours rule as the game-mania case, returned as an int: 7200
        /// seconds gives 2.
        /// </summary>
        private int GetTotalHourDuration(SkuDataDurationModel model)
        {
            return (int)Math.Floor(TimeSpan.FromSeconds(model.DurationSec).TotalHours);
        }
    }
}
