using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// A legacy album: its sets, its coin reward and the templates of its art's addresses. Empty is the one instance
    /// of no album.
    /// </summary>
    public class AlbumModel
    {
        public static readonly AlbumModel Empty = new AlbumModel(0, string.Empty, 0, string.Empty, string.Empty, 0, new SetModel[0]);

        public AlbumModel(int id, string name, long reward, string titleLogoUrlTemplate, string backgroundAndCoverUrlTemplate,
            int totalAceCardConfigCount, IReadOnlyList<SetModel> sets)
        {
            Id = id;
            Name = name;
            Reward = reward;
            TitleLogoUrlTemplate = titleLogoUrlTemplate;
            BackgroundAndCoverUrlTemplate = backgroundAndCoverUrlTemplate;
            _totalAceCardConfigCount = totalAceCardConfigCount;
            Sets = sets;
        }

        private readonly int _totalAceCardConfigCount;

        public int Id { get; }
        public string Name { get; }
        public long Reward { get; }
        public string TitleLogoUrlTemplate { get; }
        public string BackgroundAndCoverUrlTemplate { get; }
        public IReadOnlyList<SetModel> Sets { get; }

        public IEnumerable<CardModel> Cards => Sets.SelectMany(set => set.Cards);

        public bool IsAlbumComplete() => Sets.Count > 0 && Sets.All(set => set.IsFinished);

        public CardModel FindCard(int cardId) => Cards.FirstOrDefault(card => card.Id == cardId);

        public bool HasCard(int cardId) => FindCard(cardId) != null;

        public SetModel FindSet(int setId) => Sets.FirstOrDefault(set => set.Id == setId);

        /// <summary>The ace cards the player holds, each counted once.</summary>
        public int GetUserUniqueAceCardCount() => Cards.Where(card => card.IsAceCard && card.IsAvailable).Select(card => card.Id).Distinct().Count();

        /// <summary>The ace cards the album's configuration counts towards the ace challenge.</summary>
        public int GetTotalAceCardConfigCount() => _totalAceCardConfigCount;
    }
}
