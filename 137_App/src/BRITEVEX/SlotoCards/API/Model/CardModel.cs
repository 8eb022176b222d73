using Monosyne;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// One card of a legacy album as the player holds it: its place (album, set), its kind and rareness, how many the
    /// player has and whether it may be traded. Empty is the one instance of no card. On the clan wall it is the icon model
    /// of a card asked for (SlotoCardsWallTradeItemInfoProvider).
    /// </summary>
    public class CardModel : IWallTradeFeatureIconModel
    {
        public static readonly CardModel Empty = new CardModel(0, string.Empty, 0, 0, SlotoCardType.New, 0, string.Empty, new Color());

        /// <summary>The frame colour of a card the player does not hold.</summary>
        public static readonly Color DisabledFrameColor = new Color();

        public CardModel(int id, string name, int albumId, int setId, SlotoCardType cardType, int rareness, string imageUrl, Color frameColor)
        {
            Id = id;
            Name = name;
            AlbumId = albumId;
            SetId = setId;
            CardType = cardType;
            Rareness = rareness;
            ImageUrl = imageUrl;
            FrameColor = frameColor;
        }

        public int Id { get; }
        public string Name { get; }
        public int AlbumId { get; }
        public int SetId { get; }
        public SlotoCardType CardType { get; }
        public int Rareness { get; }
        public string ImageUrl { get; }
        public Color FrameColor { get; }

        /// <summary>How many of this card the player holds.</summary>
        public int Count { get; set; }
        public bool IsNew { get; set; }
        public bool IsTradable { get; set; }
        public bool IsAceCard { get; set; }
        public bool IsAvailableAceWithGames { get; set; }

        /// <summary>Golden cards are the album's golden kind.</summary>
        public bool IsGoldCard => CardType == SlotoCardType.Golden || CardType == SlotoCardType.GoldenNew;

        /// <summary>A card is available once the player holds at least one.</summary>
        public bool IsAvailable => Count > 0;

        /// <summary>The original card a shiny card stands for (crafting).</summary>
        public CardModel LinkedCard { get; set; }
    }
}
