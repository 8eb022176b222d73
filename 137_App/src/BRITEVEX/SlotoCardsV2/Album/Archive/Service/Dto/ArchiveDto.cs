// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto.ArchiveDto is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto
{
    public partial class ArchiveDto
    {
        public virtual dynamic albums { get; set; }
    }
}
