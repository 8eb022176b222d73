namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    /// <summary>
    /// A card as the server configures it: its set and album, texts, rareness, type, frame colour and whether it can be
    /// traded and is limited.
    /// </summary>
    public class CardConfig
    {
        public CardConfig(int id, string cardName, int setId, int albumId, string imageUrl, bool isTradable, int rareness,
            string didYouKnow, string howToGet, SlotoCardType type, global::Monosyne.Color frameColor, bool limited)
        {
            Id = id;
            Name = cardName;
            SetId = setId;
            AlbumId = albumId;
            ImageUrl = imageUrl;
            IsTradable = isTradable;
            Rareness = rareness;
            DidYouKnow = didYouKnow;
            HowToGet = howToGet;
            Type = type;
            FrameColor = frameColor;
            IsLimited = limited;
        }

        public int Id { get; }

        public string Name { get; }

        public int SetId { get; }

        public int AlbumId { get; }

        public string ImageUrl { get; }

        public bool IsTradable { get; }

        public int Rareness { get; }

        public string DidYouKnow { get; }

        public string HowToGet { get; }

        public SlotoCardType Type { get; }

        public global::Monosyne.Color FrameColor { get; }

        public bool IsLimited { get; }
    }
}
