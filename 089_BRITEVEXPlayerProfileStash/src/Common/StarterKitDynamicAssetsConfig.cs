/*
 * Holds the fixed asset names used when preloading starter kit images: the big and small case
 * images for milestones, and the wild card appended to the generated card names.
 */
namespace BRITEVEX.PlayerProfile.Stash.Common
{
    public class StarterKitDynamicAssetsConfig
    {
        public string[] MilestoneIds { get; }

        public string[] AdditionalCardsIds { get; }
        
        public readonly string StarterKitBigImageName = "case_big";
        public readonly string StarterKitSmallImageName = "case_small";
        public readonly string StarterKitWildCardName = "card_wild";
        public readonly string CardsPrefix = "card_";
        public readonly string WildCardName = "wild";

        public StarterKitDynamicAssetsConfig()
        {
            // Built from the fields above, so MilestoneIds is case_big followed by case_small.
            MilestoneIds = new[]
            {
                StarterKitBigImageName,
                StarterKitSmallImageName,
            };

            AdditionalCardsIds = new[]
            {
                StarterKitWildCardName
            };
        }
    }
}
