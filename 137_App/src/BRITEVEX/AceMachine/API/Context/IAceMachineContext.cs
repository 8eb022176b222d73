// The program's own ace machine API (BRITEVEX.AceMachine.API.Context), written from its callers (125/AceMachine).
using SF.Common.UI;

namespace BRITEVEX.AceMachine.API.Context
{
    /// <summary>Where the album's ace machine opens, and the album: its id, its name, and whether it is the album the
    /// player collects now (an archived album's machine tells the player so).</summary>
    public interface IAceMachineContext
    {
        IViewContext ViewContext { get; }
        int AlbumId { get; }
        string Name { get; }
        bool IsCurrentAlbum { get; }
    }
}
