// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Model.Config.CardConfig is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    public partial class CardConfig
    {
        public CardConfig() { }
        public virtual int AlbumId { get; set; }
        public CardConfig(int id, string cardName, int setId, int albumId, string imageUrl, bool isTradable, int rareness, string didYouKnow, string howToGet, dynamic type, global::Monosyne.Color frameColor, bool limited) { }
        public virtual string DidYouKnow { get; set; }
        public virtual global::Monosyne.Color FrameColor { get; set; }
        public virtual string HowToGet { get; set; }
        public virtual int Id { get; set; }
        public virtual string ImageUrl { get; set; }
        public virtual bool IsLimited { get; set; }
        public virtual bool IsTradable { get; set; }
        public virtual string Name { get; set; }
        public virtual int Rareness { get; set; }
        public virtual global::BRITEVEX.SlotoCardsV2.Common.Model.Config.SlotoCardType Type { get; set; }
    }
}
