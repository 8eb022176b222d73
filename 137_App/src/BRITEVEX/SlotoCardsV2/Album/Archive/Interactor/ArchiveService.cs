// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Archive.Interactor.ArchiveService is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    public partial class ArchiveService
    {
    }
}
