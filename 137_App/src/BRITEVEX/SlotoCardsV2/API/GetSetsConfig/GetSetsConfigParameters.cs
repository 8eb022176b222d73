// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.GetSetsConfig.GetSetsConfigParameters is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.GetSetsConfig
{
    public partial class GetSetsConfigParameters
    {
        public virtual int AlbumId { get; set; }
        public virtual string Option { get; set; }
        public virtual int[] SetsIds { get; set; }
    }
}
