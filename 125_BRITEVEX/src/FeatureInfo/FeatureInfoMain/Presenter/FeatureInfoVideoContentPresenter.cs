/*
 * Controls the feature info video button. The button is enabled when a video URL is stored. A
 * press sends a ShowFeatureInfoVideo command through the command proxy, carrying the URL and a
 * child view context. The button is turned off while the command runs. If no view was resolved,
 * the presenter does nothing and disposal skips unsubscribing.
 */
using System.Threading.Tasks;

using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor;
using BRITEVEX.RemoteResourcesExtensions.RequestsDefinition;
using BRITEVEX.Viper;

using EventBus.Extensions.RemoteApi;

using Core.Utils;

using SF.Common.UI;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter
{
    public class FeatureInfoVideoContentPresenter: PresenterBase
    {
        private readonly IFeatureInfoVideoContentInteractor _videoContentInteractor;
        private readonly IFeatureInfoVideoContentView _featureInfoVideoContentView;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;

        public FeatureInfoVideoContentPresenter(IFeatureInfoVideoContentInteractor videoContentInteractor,
                                                IFeatureInfoVideoContentView featureInfoVideoContentView, IViewContext viewContext, GenericCommandProxy commandProxy)
        {
            _videoContentInteractor = videoContentInteractor;
            _featureInfoVideoContentView = featureInfoVideoContentView;
            // The video command receives this child of the given view context, tied to
            // DisposeToken.
            _viewContext = viewContext.CreateChild(DisposeToken);
            _commandProxy = commandProxy;
        }

        protected override Task OnInitialize()
        {
            // With no view there is no subscription, which matches the null check in Unsubscribe.
            if (_featureInfoVideoContentView == null)
            {
                return Task.CompletedTask;
            }
            Subscribe();
            var videoAvailable = _videoContentInteractor.CheckVideoAvailability();
            _featureInfoVideoContentView.SetVideoButton(videoAvailable);

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Disables the button before awaiting the command and re-enables it afterwards, so presses
        /// made while the command runs are blocked.
        /// </summary>
        private async void OnVideoButtonHandler()
        {
            _featureInfoVideoContentView.ToggleVideoButton(false);
            var eventParam = new ShowFeatureInfoParams(_videoContentInteractor.VideoUrl, true, DisposeToken, _viewContext);
            await _commandProxy.Execute("FeatureInfo", "ShowFeatureInfoVideo", eventParam);
            _featureInfoVideoContentView.ToggleVideoButton(true);
        }

        private void Subscribe()
        {
            _featureInfoVideoContentView.OnVideoButtonInteraction += OnVideoButtonHandler;
        }

        private void Unsubscribe()
        {
            if (_featureInfoVideoContentView != null)
            {
                _featureInfoVideoContentView.OnVideoButtonInteraction -= OnVideoButtonHandler;
            }
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }
    }
}
