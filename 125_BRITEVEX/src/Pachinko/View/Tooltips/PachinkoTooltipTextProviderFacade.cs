/*
 * Builds the top and bottom tooltip texts for a group of rewards, using
 * PachinkoTooltipTextProvider for the lookups and the formatting. Each getter first looks for one
 * localized asset named after the sorted, underscore-joined SKU ids. That asset's text is split on
 * " + " and the parts are paired with the sorted ids. If no asset is found, default texts from the
 * text provider are used. The result is a PachinkoTooltipTextTemplate, whose IsDynamic flag tells
 * FormatString which way the template was built. FormatString then fills in each part and joins
 * the parts with " + ".
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using System.Linq;
using BRITEVEX.DynamicAssets.API;
using System.Collections.Generic;

namespace BRITEVEX.Pachinko.View.Tooltips
{
    public class PachinkoTooltipTextProviderFacade
    {
        private const string Delimeter = "_";
        private const string RewardsDelimeter = " + ";
        /// <summary>
        /// The provider fills {0} with the won key, {1} with the deluxe key and {2} with the joined
        /// SKU ids.
        /// </summary>
        private const string AssetTopTextNameTemplate = "top{0}{1}Sku{2}";
        private const string AssetBottomTextNameTemplate = "bot{0}{1}Sku{2}";
        
        private readonly PachinkoTooltipTextProvider _tooltipTextProvider;

        public PachinkoTooltipTextProviderFacade(PachinkoTooltipTextProvider tooltipTextProvider)
        {
            _tooltipTextProvider = tooltipTextProvider;
        }

        public async Task<PachinkoTooltipTextTemplate> GetTopTooltipText(PachinkoRewardModel[] rewards, bool won, bool isDeluxe,
            CancellationToken cancellationToken, IPachinkoTextProvider texts)
        {
            // Sorting makes the asset name independent of reward order. For example, rewards with
            // SKU ids 5 and 1 give "1_5", so the name tried first is "top" + won/deluxe keys +
            // "Sku1_5".
            var sortedSkuIds = rewards.Select(r => r.SkuId).OrderBy(id => id).ToArray();
            var rewardsForTooltip = string.Join(Delimeter, sortedSkuIds);
            var localizedText = await _tooltipTextProvider.GetText(AssetTopTextNameTemplate, rewardsForTooltip, won,
                isDeluxe, cancellationToken);

            var textTemplate = new Dictionary<int, string>();
            if (!string.IsNullOrEmpty(localizedText))
            {
                // The i-th localized part is paired with the i-th sorted SKU id. The asset must
                // therefore have no more parts than there are rewards, and the SKU ids must be
                // distinct, since Add throws on a duplicate key.
                var localizedRewards = localizedText.Split(new [] {RewardsDelimeter}, System.StringSplitOptions.None);
                for (var i = 0; i < localizedRewards.Length; i++)
                {
                    textTemplate.Add(sortedSkuIds[i], localizedRewards[i]);
                }
                return new PachinkoTooltipTextTemplate(textTemplate, true);
            }

            // The default path keeps the rewards' own order and leaves out any SKU whose default
            // top template is empty.
            var rewardSkus = rewards.Select(r => r.SkuId).ToArray();

            foreach (var skuId in rewardSkus.ToArray())
            {
                var tooltipTemplate = _tooltipTextProvider.GetDefaultTopText(skuId, texts);
                if (!string.IsNullOrEmpty(tooltipTemplate))
                {
                    textTemplate.Add(skuId, tooltipTemplate);
                }
            }

            return new PachinkoTooltipTextTemplate(textTemplate, false);
        }
        
        public async Task<PachinkoTooltipTextTemplate> GetBottomTooltipText(PachinkoRewardModel[] rewards, bool won, bool isDeluxe,
            CancellationToken cancellationToken, IPachinkoTextProvider texts)
        {
            var sortedSkuIds = rewards.Select(r => r.SkuId).OrderBy(id => id).ToArray();
            var rewardsForTooltip = string.Join(Delimeter, sortedSkuIds);
            var localizedText = await _tooltipTextProvider.GetText(AssetBottomTextNameTemplate, rewardsForTooltip, won,
                isDeluxe, cancellationToken);

            var textTemplate = new Dictionary<int, string>();
            if (!string.IsNullOrEmpty(localizedText))
            {
                var localizedRewards = localizedText.Split(new[] { RewardsDelimeter }, System.StringSplitOptions.None);
                for (var i = 0; i < localizedRewards.Length; i++)
                {
                    textTemplate.Add(sortedSkuIds[i], localizedRewards[i]);
                }
                return new PachinkoTooltipTextTemplate(textTemplate, true);
            }

            var rewardSkus = rewards.Select(r => r.SkuId).ToArray();

            // Every default bottom text is stored under the BallHits key. Its value is the
            // jackpot-and-balls text when any reward is BallHits, and otherwise the hits template.
            textTemplate.Add(PachinkoSkuId.BallHits, _tooltipTextProvider.GetDefaultBottomText(rewardSkus.Any(s => s == PachinkoSkuId.BallHits) ? PachinkoSkuId.BallHits : rewardSkus.FirstOrDefault(), texts));

            return new PachinkoTooltipTextTemplate(textTemplate, false);
        }

        public string FormatString(PachinkoTooltipTextTemplate template, PachinkoRewardModel[] rewardModels,
            int totalHits, int currentHits, IPachinkoTextProvider texts, bool won)
        {
            var sb = new Dictionary<int, string>();

            // A BallHits entry makes the whole tooltip a hits counter, and any other entries are
            // ignored. Every default bottom template takes this branch.
            if (template.TextTemplate.Keys.Any(s => s == PachinkoSkuId.BallHits))
            {
                return _tooltipTextProvider.FormatBottomPart(template.TextTemplate[PachinkoSkuId.BallHits], 
                    totalHits, currentHits);
            }

            // Dynamic templates were split against SKU ids in sorted order, so the models are
            // sorted the same way here. Default templates keep the order they were given in.
            var orderedModels = template.IsDynamic ? rewardModels.OrderBy(r => r.SkuId).ToArray() : rewardModels;
            foreach (var reward in orderedModels)
            {
                if (template.TextTemplate.ContainsKey(reward.SkuId))
                {
                    // Rewards whose SKU has no template are skipped. Two rewards with the same SKU
                    // id would make Add throw.
                    sb.Add(reward.SkuId, _tooltipTextProvider.FormatSkuPart(template.TextTemplate[reward.SkuId], reward, texts, 
                        template.IsDynamic, won));
                }
            }

            return string.Join(RewardsDelimeter, sb.Values);
        }
    }

    /// <summary>
    /// The per-SKU tooltip text, together with a flag that records whether it came from a localized
    /// asset (true) or from the default texts (false).
    /// </summary>
    public class PachinkoTooltipTextTemplate
    {
        private readonly Dictionary<int, string> _textTemplate;
        private readonly bool _isDynamic;

        public Dictionary<int, string> TextTemplate => _textTemplate;

        public bool IsDynamic => _isDynamic;


        /// <summary>
        /// A shared instance with no entries and a false flag. All users hold the same dictionary
        /// object.
        /// </summary>
        public static readonly PachinkoTooltipTextTemplate Empty = new PachinkoTooltipTextTemplate(new Dictionary<int, string>(), false);

        public PachinkoTooltipTextTemplate(Dictionary<int, string> textTemplate, bool isDynamic)
        {
            _textTemplate = textTemplate;
            _isDynamic = isDynamic;
        }
    }
}
