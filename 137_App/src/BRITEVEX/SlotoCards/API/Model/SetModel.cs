using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// One set of a legacy album: its cards, its coin reward and bundle rewards. A set is finished once the player
    /// holds every card of it. Empty is the one instance of no set.
    /// </summary>
    public class SetModel
    {
        public static readonly SetModel Empty = new SetModel(0, 0, string.Empty, false, 0, string.Empty, string.Empty, 0,
            new CardModel[0], new BundleReward[0]);

        public SetModel(int id, int albumId, string name, bool isBranded, long reward, string titleLogoUrlTemplate, string backgroundUrlTemplate,
            int setBenefitPercent, IReadOnlyList<CardModel> cards, IReadOnlyList<BundleReward> bundleRewards)
        {
            Id = id;
            AlbumId = albumId;
            Name = name;
            IsBranded = isBranded;
            Reward = reward;
            TitleLogoUrlTemplate = titleLogoUrlTemplate;
            BackgroundUrlTemplate = backgroundUrlTemplate;
            SetBenefitPercent = setBenefitPercent;
            Cards = cards;
            BundleRewards = bundleRewards;
        }

        public int Id { get; }
        public int AlbumId { get; }
        public string Name { get; }
        public bool IsBranded { get; }
        public long Reward { get; }
        public string TitleLogoUrlTemplate { get; }
        public string BackgroundUrlTemplate { get; }
        public int SetBenefitPercent { get; }
        public IReadOnlyList<CardModel> Cards { get; }
        public IReadOnlyList<BundleReward> BundleRewards { get; }

        public bool IsFinished => Cards.Count > 0 && Cards.All(card => card.IsAvailable);

        public CardModel FindCard(int cardId) => Cards.FirstOrDefault(card => card.Id == cardId);
    }
}
