// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Model.Config.AlbumConfig is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    public partial class AlbumConfig
    {
        public AlbumConfig() { }
        public AlbumConfig(int id, string name, dynamic setConfigs, string imageUrl, string titleLogoUrl, bool craftingAvailable) { }
        public virtual global::BRITEVEX.SlotoCardsV2.Common.Model.Config.CardConfig GetCard(int regularCardId) => default;
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual dynamic Sets { get; set; }
        public virtual string TitleLogoUrl { get; set; }
    }
}
