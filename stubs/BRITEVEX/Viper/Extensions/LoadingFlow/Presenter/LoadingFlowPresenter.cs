// Stand-in for the framework's loading flow presenter (BRITEVEX.Viper.Extensions.LoadingFlow.Presenter): loads each of
// its parameters (empty ones are skipped) with the first registered loader that can load them, one after another, under
// an overlay when asked; it completes with true when every load succeeded, false at the first that did not (or that
// no loader can load, or that failed).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Viper.Extensions.LoadingFlow.Common;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader;
using SF.Common.View;

namespace BRITEVEX.Viper.Extensions.LoadingFlow.Presenter
{
    public class LoadingFlowPresenter : PresenterBase<bool>
    {
        private readonly LoadingFlowParameters _parameters;
        private readonly IReadOnlyList<ILoader> _loaders;
        private readonly IOverlay _overlay;

        public LoadingFlowPresenter(LoadingFlowParameters parameters, IEnumerable<ILoader> loaders, IOverlay overlay)
        {
            _parameters = parameters;
            _loaders = loaders.ToList();
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            if (_parameters.ShowOverlay)
                _overlay.ShowOverlay();
            LoadAll().ContinueWith(t => Complete(t.Status == TaskStatus.RanToCompletion && t.Result),
                DisposeToken, TaskContinuationOptions.None, Scheduler);
            return Task.CompletedTask;
        }

        private async Task<bool> LoadAll()
        {
            foreach (var parameters in _parameters.LoaderParameters.Where(p => p != null && !p.IsEmpty))
            {
                var loader = _loaders.FirstOrDefault(l => l.CanLoad(parameters));
                if (loader == null || !await loader.Load(parameters, DisposeToken) || DisposeToken.IsCancellationRequested)
                    return false;
            }
            return true;
        }

        protected override void OnDispose()
        {
            if (_parameters.ShowOverlay)
                _overlay.HideOverlay();
        }
    }
}
