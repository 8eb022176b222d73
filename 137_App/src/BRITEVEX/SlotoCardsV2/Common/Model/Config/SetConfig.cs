// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Model.Config.SetConfig is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    public partial class SetConfig
    {
        public SetConfig() { }
        public virtual string BackgroundUrl { get; set; }
        public virtual dynamic Branded { get; set; }
        public virtual dynamic Cards { get; set; }
        public virtual dynamic ExtraRewardImage { get; set; }
        public virtual int Id { get; set; }
        public virtual string ImageUrl { get; set; }
        public virtual string Name { get; set; }
        public SetConfig(int id, string name, dynamic cardConfigs, string imageUrl, string backgroundUrl, string titleLogoUrl, bool branded, string extraRewardAssetUrl) { }
        public virtual string TitleLogoUrl { get; set; }
    }
}
