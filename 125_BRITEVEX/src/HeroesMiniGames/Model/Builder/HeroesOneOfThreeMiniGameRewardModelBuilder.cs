/*
 * Reduces a card package to one reward summary for a wedge by picking its most significant card
 * and scoring it by type plus rarity. Selection prefers AvatarWithFrame cards, then Quest, then
 * Playmat, then any card at all, and within the chosen group takes the lowest Rareness. BuildAnon
 * gives a zeroed Avatar summary for wedges that have no package data.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.HeroesMiniGames.Model.Builder
{
    public class HeroesOneOfThreeMiniGameRewardModelBuilder
    {
        private const int MaxRarity = 5;

        /// <summary>
        /// Base priority for each card type; a type missing from this map scores 99 in
        /// GetCardPriorityByType.
        /// </summary>
        private static readonly Dictionary<SlotoCardType, int> _cardPriorityMap = new Dictionary<SlotoCardType, int>()
        {
        {SlotoCardType.Avatar, 0},
            {SlotoCardType.Playmat, 5},
            {SlotoCardType.Quest, 10},
            {SlotoCardType.AvatarWithFrame, 15},
        };

        public HeroesOneOfThreeMiniGameRewardModel Build(int wedge, PackageInfoModel packageInfoModel)
        {
            var mostSignificantCard = GetMostSignificantCard(packageInfoModel);
            // Example: a Quest card of Rareness 3 gives priority 10 + 3 = 13.
            var cardPriority = GetCardPriorityByType(mostSignificantCard.Type) + mostSignificantCard.Rareness;
            
            return new HeroesOneOfThreeMiniGameRewardModel
            {
                Wedge = wedge,
                MaxRarity = mostSignificantCard.Rareness,
                CardType = mostSignificantCard.Type,
                Priority = cardPriority
            };

        }

        public HeroesOneOfThreeMiniGameRewardModel BuildAnon(int wedge)
        {
            return new HeroesOneOfThreeMiniGameRewardModel
            {
                Wedge = wedge,
                MaxRarity = 0,
                CardType = SlotoCardType.Avatar,
                Priority = 0
            };
        }

        private CardTypeModel GetMostSignificantCard(PackageInfoModel packageInfoModel)
        {
            var mostRareEliteAvatars = packageInfoModel.CardTypes.Where(c => c.Type == SlotoCardType.AvatarWithFrame).ToList();
            if (mostRareEliteAvatars.Count == 0)
                mostRareEliteAvatars = packageInfoModel.CardTypes.Where(c => c.Type == SlotoCardType.Quest).ToList();
            if (mostRareEliteAvatars.Count == 0)
                mostRareEliteAvatars = packageInfoModel.CardTypes.Where(c => c.Type == SlotoCardType.Playmat).ToList();
            if (mostRareEliteAvatars.Count == 0)
                mostRareEliteAvatars = packageInfoModel.CardTypes.ToList();
            // OrderBy is stable, so among equal rarities the earliest card in CardTypes wins;
            // First throws if the package has no cards.
            return mostRareEliteAvatars.OrderBy(c => c.Rareness).First();
        }

        private int GetCardPriorityByType(SlotoCardType type)
        {
            int value;
            if (_cardPriorityMap.TryGetValue(type, out value))
                return value;
            return 99;
        }
    }
}
