/*
 * Carries what playing pachinko needs: the parent controller, a cancellation token and the
 * identifier of the board to play.
 */
using System.Threading;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Pachinko.API.Model
{
    public class PlayPachinkoParams
    {
        public IControllerBase ParentController;
        public CancellationToken StopToken;
        public string BoardId;

        public PlayPachinkoParams(IControllerBase parentController, CancellationToken stopToken, string boardId)
        {
            ParentController = parentController;
            StopToken = stopToken;
            BoardId = boardId;
        }
    }
}
