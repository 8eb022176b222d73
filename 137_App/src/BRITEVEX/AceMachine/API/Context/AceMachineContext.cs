// The program's own ace machine API (BRITEVEX.AceMachine.API.Context), written from its callers (123/SlotoCardsV2's
// ShowAceMachineCommand sends it with the bus request "BRITEVEX.AceMachine"/"OpenAceMachine"; 125/AceMachine opens it).
using SF.Common.UI;

namespace BRITEVEX.AceMachine.API.Context
{
    /// <summary>The album whose ace machine opens, and where it opens.</summary>
    public class AceMachineContext : IAceMachineContext
    {
        public AceMachineContext(IViewContext viewContext, int albumId, string name, bool isCurrentAlbum)
        {
            ViewContext = viewContext;
            AlbumId = albumId;
            Name = name;
            IsCurrentAlbum = isCurrentAlbum;
        }

        public IViewContext ViewContext { get; }
        public int AlbumId { get; }
        public string Name { get; }
        public bool IsCurrentAlbum { get; }
    }
}
