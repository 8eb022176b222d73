// The clan widget (BRITEVEX.Clans.Arena.Widget.ClanWidgetController, which 123's ClanWidgetActivationController starts
// when the lobby's widget panel asks for widgets and the player is in a clan): registers the clan's widget with the
// panel while it runs; a tap on it opens the clan arena.
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Widgets.API;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.Widget
{
    public class ClanWidgetController : ControllerBase
    {
        private readonly IUIFactory _uiFactory;
        private readonly IOpenClanArenaCommand _openClanArenaCommand;

        private IWidgetRegistrator _widgetRegistrator;
        private ClanWidgetModel _model;
        private ClanWidgetView _view;

        public ClanWidgetController(IUIFactory uiFactory, IOpenClanArenaCommand openClanArenaCommand)
        {
            _uiFactory = uiFactory;
            _openClanArenaCommand = openClanArenaCommand;
        }

        public void WithData(IWidgetRegistrator widgetRegistrator, ClanStatusModel clanStatusModel)
        {
            _widgetRegistrator = widgetRegistrator;
            _model = new ClanWidgetModel(clanStatusModel);
        }

        protected override async void OnStart()
        {
            _view = await _uiFactory.CreateAndInitializeAsync<ClanWidgetView>(StopToken);
            if (!IsControllerAlive || _view == null)
                return;
            _view.WidgetClicked = () => _openClanArenaCommand.Execute(this);
            _widgetRegistrator.RegisterWidget<ClanWidgetModel, ClanWidgetView>(_view, _model);
        }

        protected override void OnStop()
        {
            if (_view != null)
                _widgetRegistrator.UnregisterWidget(_model);
        }
    }
}
