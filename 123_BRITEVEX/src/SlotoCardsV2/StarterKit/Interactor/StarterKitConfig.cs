/*
 * Holds the fixed asset names and tag for the starter kit, all set once in the constructor and
 * read-only afterwards. The constructor lists the two milestone case pictures on their own, and
 * builds the common picture list from every SlotoCardType name, lowercased and prefixed, plus the
 * full wild card name.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
	internal class StarterKitConfig : IStarterKitConfig
    {
        /// <summary>
        /// Equals MilestonePrizePreviewCardsPrefix followed by WildCardName, but is written out in
        /// full, so a change to either must be made here as well.
        /// </summary>
        private const string WildFullNameCardName = @"card_wild";
        
        public StarterKitConfig()
        {
            MilestoneImageSmallAssetName = @"case_small";
            MilestoneImageBigAssetName = @"case_big";
            RecompletionFinalPrizeAssetIName = @"coins_big";
            MilestonePrizePreviewCardsPrefix = @"card_";
            WildCardName = @"wild";
            // Reads the prefix, so it must run after the prefix is set; an enum member named Gold,
            // for instance, would give card_gold.
            var resultNames = System.Enum.GetNames(typeof (SlotoCardType)).Select(c => MilestonePrizePreviewCardsPrefix + c.ToLower()).ToList();
            resultNames.Add(WildFullNameCardName);
            MilestoneAssetImageNames = new[] { MilestoneImageSmallAssetName, MilestoneImageBigAssetName};
            // Each name once: the card types hold Wild as well, and the loading compares the pictures it got, by name,
            // with the number of names asked.
            CommonAssetsImagesNames = resultNames.Distinct().ToList();
        }

        public string MilestonePrizePreviewCardsPrefix { get; }

        public string StarterKitAssetsTag => @"slotocardsv2_starter_kit";

        public string MilestoneImageSmallAssetName { get; }
        public string MilestoneImageBigAssetName { get; }
        public string RecompletionFinalPrizeAssetIName { get; }
        public string WildCardName { get; }
        public IReadOnlyList<string> MilestoneAssetImageNames { get; }
        public IReadOnlyList<string> CommonAssetsImagesNames { get; }
    }
}
