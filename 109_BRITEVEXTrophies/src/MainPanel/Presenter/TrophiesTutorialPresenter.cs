/*
 * Shows the trophies feature info screen when the tutorial service says the tutorial is available,
 * then marks the tutorial finished. Initialization asks the service first and completes at once if
 * the tutorial is unavailable or the presenter is already completed; otherwise it opens the screen
 * through the command proxy, calls Finish, and completes. Any failure in that chain only completes
 * the presenter.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.FeatureInfo.API.Context;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper;
using Monosyne;

namespace BRITEVEX.Trophies.MainPanel.Presenter
{
    public class TrophiesTutorialPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ITrophiesTutorialService _trophiesTutorialService;

        public TrophiesTutorialPresenter(IViewContext viewContext, GenericCommandProxy commandProxy,
            ITrophiesTutorialService trophiesTutorialService)
        {
            _viewContext = viewContext;
            _commandProxy = commandProxy;
            _trophiesTutorialService = trophiesTutorialService;
        }

        protected override async Task OnInitialize()
        {
            var isTutorialAvailable = await _trophiesTutorialService.IsTutorialAvailable();

            if (!isTutorialAvailable || Completed)
            {
                Complete();
                return;
            }

            Observable.FromAsync(Start)
                .Then(Finish, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose() { }

        private async Task<Unit> Start()
        {
            // The child context is disposed once the command's task ends.
            using (var childContext = _viewContext.CreateChild())
            {
                var expertProfileContext = new FeatureInfoContext(childContext, "trophies");
                // Errors from the command are swallowed, so Finish still runs even if the screen
                // failed to open.
                await _commandProxy.Execute("BRITEVEX.FeatureInfo", "OpenFeatureInfo", expertProfileContext)
                    .Catch(_ =>
                    {
                    }, Unit.Nothing, DisposeToken);
            }

            return Unit.Nothing;
        }

        private Task<Unit> Finish()
        {
            return _trophiesTutorialService.Finish();
        }

        private Task<Unit> OnException(Exception e)
        {
            Complete();
            return Task.FromResult(Unit.Nothing);
        }
    }
}
