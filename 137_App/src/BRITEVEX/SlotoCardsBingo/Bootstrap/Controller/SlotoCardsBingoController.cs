using SF.Common.Controllers.Infra;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Monitor;
using BRITEVEX.SlotoCardsBingo.Monitor;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap.Controller
{
    /// <summary>
    /// The bingo feature in the signed-in session: the board reopened on the server's board changes, and the
    /// in-machine widget started on each machine.
    /// </summary>
    public class SlotoCardsBingoController : ControllerBase
    {
        private readonly IBingoAutoOpenController _autoOpenController;
        private readonly IBingoWidgetStartController _widgetStartController;

        public SlotoCardsBingoController(IBingoAutoOpenController autoOpenController,
            IBingoWidgetStartController widgetStartController)
        {
            _autoOpenController = autoOpenController;
            _widgetStartController = widgetStartController;
        }

        protected override void OnStart()
        {
            _autoOpenController.Start(DisposeToken);
            _widgetStartController.Start(DisposeToken);
        }

        protected override void OnStop()
        {
            _autoOpenController.Stop();
            _widgetStartController.Stop();
        }
    }
}
