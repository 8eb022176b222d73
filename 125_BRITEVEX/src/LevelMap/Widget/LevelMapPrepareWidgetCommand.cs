/*
 * Loads the resources tagged "level_map_widget" through LevelMapPrepareResourcesCommand. Only when
 * that load reports success does it create the widget presenter together with its
 * LevelMapWidgetView. On failure it logs a warning and returns null, so callers must check the
 * result.
 */
using BRITEVEX.AutofacExtensions.Factories;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Dev;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.Widget
{
    public class LevelMapPrepareWidgetCommand
    {
        private const string WidgetResourceTag = "level_map_widget";

        private readonly ICommandFactory _commandFactory;
        private readonly IPresenterFactory _presenterFactory;

        public LevelMapPrepareWidgetCommand(ICommandFactory commandFactory, IPresenterFactory presenterFactory)
        {
            _commandFactory = commandFactory;
            _presenterFactory = presenterFactory;
        }

        public async Task<LevelMapWidgetPresenter> Execute(CancellationToken token)
        {
            bool isResourcesPared = await _commandFactory.Get<LevelMapPrepareResourcesCommand>().Execute(WidgetResourceTag, token);

            if (!isResourcesPared)
            {
                Log.Warning("Loading resources for Level Map widget is failed!");
                // Null is the failure signal; LevelMapWidgetController checks for it before using
                // the presenter.
                return null;
            }

            return await _presenterFactory.CreateWithViewAsync<LevelMapWidgetPresenter, LevelMapWidgetView>(token);
        }
    }
}
