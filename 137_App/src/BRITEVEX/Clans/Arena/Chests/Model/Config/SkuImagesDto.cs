// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Chests.Model.Config.SkuImagesDto is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Chests.Model.Config
{
    public partial class SkuImagesDto
    {
        public virtual dynamic skuItems { get; set; }
    }
}
