/*
 * Runs the loading interactor for one step change and completes with its boolean result, which the
 * root presenter uses to decide whether to show the popup. It has no view of its own.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.View.Communication;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Interactor;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Presenter
{
    public class XHuntNotificationLoadingPresenter : PresenterBase<bool>
    {
        private readonly IXHuntNotificationLoadingInteractor _interactor;
        private readonly XHuntStepChangedModel _model;

        public XHuntNotificationLoadingPresenter(
            IXHuntNotificationLoadingInteractor interactor,
            XHuntStepChangedModel model)
        {
            _interactor = interactor;
            _model = model;
        }

        protected override Task OnInitialize()
        {
            // The load runs without being awaited, so OnInitialize returns at once. Complete
            // receives the interactor's bool when it finishes, and DisposeToken both cancels the
            // load and stops the continuation if the presenter is disposed first.
            Observable.FromAsync(() => _interactor.Load(_model, DisposeToken)).Then(Complete, DisposeToken);
            return CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
