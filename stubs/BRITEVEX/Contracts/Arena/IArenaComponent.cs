// Stand-in for the framework's arena component contract (BRITEVEX.Contracts.Arena.IArenaComponent): a feature's
// controller that the lobby arena starts at one of its destinations, with the canvases it may draw on.
using System;
using System.Threading;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.Arena
{
    public interface IArenaComponent
    {
        event Action<CancellationTokenSource> OnClose;
        event Action OnShowUi;
        event Action OnHideUi;
        event Action ComponentCompleted;

        CancellationToken ArenaStopToken { get; set; }
        ArenaDestination ArenaDestination { get; set; }
        ICanvasProvider Provider { get; set; }
        ControllerBase Controller { get; }
    }
}
