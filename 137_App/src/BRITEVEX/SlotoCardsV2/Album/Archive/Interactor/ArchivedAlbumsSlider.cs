using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    /// <summary>
    /// The node of the archive's slider of past albums (registered by the archive configuration; no view in the build resolves it).
    /// </summary>
    public class ArchivedAlbumsSlider : ContainerNode
    {
        public ArchivedAlbumsSlider(Game game) : base(game)
        {
        }
    }
}
