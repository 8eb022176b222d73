/*
 * Builds the text for pin tooltips. It first tries to load a localized string from the
 * dynamic-assets service; if none is found, it uses fixed texts from IPachinkoTextProvider.
 * GetText builds an asset name from a template and then falls back step by step: first from deluxe
 * to plain, then from won to not won. The Format methods fill in the placeholders of the chosen
 * template with values taken from the reward model. FinalizeString then removes any placeholders
 * that were left unfilled and tidies the spacing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using Monosyne.Ext;
using System.Text.RegularExpressions;

namespace BRITEVEX.Pachinko.View.Tooltips
{
    public class PachinkoTooltipTextProvider
    {
        /// <summary>
        /// Every text asset is looked up under this single asset id. Only the asset name changes
        /// from one call to the next.
        /// </summary>
        private const string PachinkoAssetId = "pachinkoPinTooltipLocalized";
        /// <summary>
        /// These keys fill slots {0} and {1} of the name template; an unused flag puts an empty
        /// string in its slot.
        /// </summary>
        private const string AssetWinKey = "Win";
        private const string AssetDeluxeKey = "Deluxe";
        private const string Format = "name";
        private const string UseFormat = "{0}";
        /// <summary>
        /// Built from the pattern "name", so RemoveTemplate removes the literal text "name" and no
        /// placeholder.
        /// </summary>
        private readonly Regex _formatRegex;

        private readonly IDynamicAssetsService _assetsService;
        private readonly IGamesProvider _gamesProvider;
        public PachinkoTooltipTextProvider(IGamesProvider gamesProvider, IDynamicAssetsService assetsService)
        {
            _formatRegex = new Regex(Format);
            _gamesProvider = gamesProvider;
            _assetsService = assetsService;
        }

        public async Task<string> GetText(string template, string skuId, bool won, bool isDeluxe,
            CancellationToken cancellationToken)
        {
            // No SKU id means no asset name can be built, so an empty string is returned without a
            // lookup.
            if (string.IsNullOrEmpty(skuId))
            {
                return string.Empty;
            }

            var assetName = GetAssetName(template, won, isDeluxe, skuId);

            // ConfigureAwait(false) lets the rest of this method, including the fallback lookups,
            // run off the calling context.
            var asset = await _assetsService.GetAssetWithCache<string>(new[] {PachinkoAssetId}, assetName, cancellationToken)
                .ConfigureAwait(false);

            // Fallback order when a lookup returns null: won+deluxe first retries as won only, and
            // that retry, if it also misses, tries the plain name. After that it returns empty.
            // For example, with "top{0}{1}Sku{2}" and "1_5", it tries topWinDeluxeSku1_5, then
            // topWinSku1_5, then topSku1_5. A cancelled token stops the chain and returns empty.
            if (asset == null)
            {
                if (isDeluxe && !cancellationToken.IsCancellationRequested)
                {
                    return await GetText(template, skuId, won, false, cancellationToken);
                }
                else if (won && !cancellationToken.IsCancellationRequested)
                {
                    return await GetText(template, skuId, false, false, cancellationToken);
                }
                else
                {
                    return string.Empty;
                }
            }
            return asset;
        }

        /// <summary>
        /// BallHits rewards get the jackpot-and-balls text; every other SKU gets the plain hits
        /// template.
        /// </summary>
        public string GetDefaultBottomText(int skuId, IPachinkoTextProvider texts)
        {
            if (skuId == PachinkoSkuId.BallHits)
            {
                return texts.TooltipJpAndBalls;
            }
            else
            {
                return texts.TooltipTemplateHits;
            }
        }

        public string GetDefaultTopText(int skuId, IPachinkoTextProvider texts)
        {
            {
                return GetTopTextForSku(skuId, texts);
            }
        }

        /// <summary>
        /// Only a string that contains "{0}" is formatted. For example, "Hits {0}" with totalHits 5
        /// and currentHits 2 becomes "Hits 2/5"; any other string is returned as it is.
        /// </summary>
        public string FormatBottomPart(string s, int totalHits, int currentHits)
        {
            if (!s.Contains(UseFormat))
                return s;

            return string.Format(s, $"{currentHits}/{totalHits}");
        }

        /// <summary>
        /// isDynamic means s came from a localized asset with its own placeholders. For coins,
        /// gems, cards and extra balls, a non-dynamic template is replaced whole by the text
        /// provider's formatter. Boosters, Game Mania, Sic Bo and mini free games always format s
        /// itself. SKU ids with no case here keep s unchanged.
        /// </summary>
        public string FormatSkuPart(string s, PachinkoRewardModel rewardModel, IPachinkoTextProvider texts,
            bool isDynamic, bool rewardWon)
        {
            var result = s;
            switch (rewardModel.SkuId)
            {
                case PachinkoSkuId.Coins:
                    var coins = rewardModel.GetReward<PachinkoCoinsRewardModel>().Amount;
                    result = isDynamic ? string.Format(result, coins.ToShortenedString()) :
                        texts.TooltipTextCoins(coins);
                    break;

                case PachinkoSkuId.MegaBonanza:
                    // The booster name fills {0} and the formatted duration fills {1} of the
                    // current string.
                    result = ReplaceBoosterText<PachinkoMegaBonanzaRewardModel>(result, texts.TooltipBonanza, rewardModel, texts);
                    break;
                case PachinkoSkuId.LevelBoom:
                    result = ReplaceBoosterText<PachinkoLevelBoomRewardModel>(result, texts.TooltipLevelBoom, rewardModel, texts);
                    break;
                case PachinkoSkuId.Dice:
                    result = ReplaceBoosterText<PachinkoDiceRewardModel>(result, texts.TooltipStarDice, rewardModel, texts);
                    break;
                case PachinkoSkuId.Gems:
                    var gems = rewardModel.GetReward<PachinkoGemsRewardModel>().Amount;
                    result = isDynamic ? string.Format(result, gems.ToShortenedString()) :
                        texts.TooltipTextGems(gems);
                    break;
                case PachinkoSkuId.Cards:
                    var rare = rewardModel.GetReward<PachinkoCardRewardModel>().Rareness;
                    result = isDynamic ? string.Format(result, rare.ToString()) :
                        texts.TooltipTextCards(rare);
                    break;
                case PachinkoSkuId.GameMania:
                    var mania = rewardModel.GetReward<PachinkoGameManiaRewardModel>();
                    var theme = _gamesProvider.GamesRepository.GetById(mania.Machine);
                    // Divided by 1000 because FormatDuration takes seconds; the booster durations
                    // above are passed to it without this division.
                    var durationString = FormatDuration(mania.Duration/1000, texts);
                    // When the machine id is not in the games repository, the no-name Game Mania
                    // template is used with the duration alone.
                    result = theme != null
                        ? string.Format(result, theme.Name, durationString)
                        : string.Format(texts.TooltipTemplateGameManiaNoName, durationString);
                    break;
                case PachinkoSkuId.SicboFourDicesV2:
                    result = string.Format(result, texts.TooltipSicBo);
                    break;
                case PachinkoSkuId.MiniFreeGame:
                    var reward = rewardModel.GetReward<PachinkoMfeRewardModel>();

                    // If the game type has no known name, the literal "name" is removed from the
                    // string instead of filling a slot.
                    result = global::BonusGame.Api.BonusGameNameProvider.TryGetNameByType(reward.GameType, out var name)
                        ? string.Format(result, name)
                        : RemoveTemplate(result);
                    break;
                case PachinkoSkuId.AddBall:
                    var remainingBalls = rewardModel.GetReward<PachinkoAddBallsRewardModel>().Amount;
                    result = isDynamic ? string.Format(result, remainingBalls.ToString()) :
                        texts.TooltipTextBalls(remainingBalls);
                    break;
            }

            // A won reward is wrapped in the "won" template, but an empty result stays empty.
            if (string.IsNullOrEmpty(result) == false && rewardWon)
            {
                result = string.Format(texts.TooltipSkuWon, result);
            }

            return result;
        }

        public string FinalizeString(string s)
        {
            // For example, "Win {0}  coins {1}" becomes "Win   coins " after the first step, "Win
            // coins " after the second and "Win coins" after Trim.
            var result = Regex.Replace(s, @"\{.*?\}", string.Empty); //remove all non-formatted templates
            result = Regex.Replace(result, @"[ ]{2,}", " "); //if any template was removed, remove excess spaces
            result = result.Trim();
            return result;
        }

        private static string GetAssetName(string template, bool won, bool isDeluxe, string skuId)
        {
            // Slot {0} takes the won key, slot {1} the deluxe key and slot {2} the SKU id or ids.
            return string.Format(
                template,
                won ? AssetWinKey : string.Empty,
                isDeluxe ? AssetDeluxeKey : string.Empty,
                skuId);
        }

        private string GetTopTextForSku(int skuId, IPachinkoTextProvider texts)
        {
            switch (skuId)
            {
                case PachinkoSkuId.Coins:
                    return texts.TooltipTemplateCoins;
                case PachinkoSkuId.MegaBonanza:
                case PachinkoSkuId.LevelBoom:
                case PachinkoSkuId.Dice:
                    return texts.TooltipTemplateBooster;
                case PachinkoSkuId.Gems:
                    return texts.TooltipTemplateGems;
                case PachinkoSkuId.Cards:
                    return texts.TooltipTemplateCards;
                case PachinkoSkuId.GameMania:
                    return texts.TooltipTemplateGameMania;
                case PachinkoSkuId.Joker:
                    return texts.TooltipWildCard;
                case PachinkoSkuId.SicboFourDicesV2:
                case PachinkoSkuId.MiniFreeGame:
                    return texts.TooltipTemplateMiniGame;
                case PachinkoSkuId.BallHits:
                    return texts.TooltipTemplateHits;
                case PachinkoSkuId.AddBall:
                    return texts.TooltipTemplateBalls;
                case PachinkoSkuId.Piggy:
                    return texts.TooltipPiggy;
                case PachinkoSkuId.LionMiniGame:
                    return texts.TooltipLionMiniGame;
                // Unknown SKUs give an empty template, which the facade skips when building
                // default top text.
                default:
                    return string.Empty;
            }
        }

        private string ReplaceBoosterText<T>(string input, string boosterName, PachinkoRewardModel rewardModel,
            IPachinkoTextProvider texts)
            where T : PachinkoBoosterRewardModel
        {
            var duration = rewardModel.GetReward<T>().Duration;
            var durationString = FormatDuration(duration, texts);

            return string.Format(input, boosterName, durationString);
        }

        private string RemoveTemplate(string input)
        {
            return _formatRegex.Replace(input, string.Empty, 1);
        }

        /// <summary>
        /// Durations are in seconds. Under one hour, only the minutes part is shown, so 1800
        /// becomes 30 minutes. From 1440 up to but not including 2880 total minutes it is always 1
        /// day, so 86400 and 88200 both show 1 day. A whole number of days above 24 hours shows
        /// days, so 172800 gives 2 days. Any other length shows whole hours, so 90000 gives 25
        /// hours.
        /// </summary>
        private string FormatDuration(long duration, IPachinkoTextProvider texts)
        {
            string result;

            var timeSpan = TimeSpan.FromSeconds(duration);
            int totalHours = (int) timeSpan.TotalHours;
            if (totalHours > 0)
            {
                int totalMinutes = (int)timeSpan.TotalMinutes;
                if (totalMinutes >= 1440 && totalMinutes < 2880)
                {
                    return texts.TooltipFormatterDays(1);
                }

                if (totalHours > 24 && totalHours % 24 == 0)
                {
                    result = texts.TooltipFormatterDays((int) timeSpan.TotalDays);
                }
                else
                {
                    result = texts.TooltipFormatterHours(totalHours);
                }
            }
            else
            {
                result = texts.TooltipFormatterMinutes(timeSpan.Minutes);
            }

            return result;
        }
    }
}
