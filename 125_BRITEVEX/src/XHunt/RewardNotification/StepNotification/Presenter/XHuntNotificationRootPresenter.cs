/*
 * Coordinates the step notification for one step change. Step changes that reached a milestone are
 * skipped. Otherwise it runs the loading presenter as a child and, if loading succeeded, runs the
 * display presenter with the chase id. Failure or an exception completes this presenter without
 * showing anything.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.Presenter
{
    [UsedImplicitly]
    public class XHuntNotificationRootPresenter : PresenterBase
    {
        private readonly XHuntStepChangedModel _model;

        public XHuntNotificationRootPresenter(
            XHuntStepChangedModel model)
        {
            _model = model;
        }

        protected override Task OnInitialize()
        {
            // For milestone steps it returns without completing; in that case the step
            // notification is not shown.
            if (_model.HasReachedMilestone)
            {
                return CompletedTask;
            }

            Observable
                .FromAsync(Load)
                .Then(ShowPopup, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
            
            return CompletedTask;
        }
        
        private async Task<bool> Load()
        {
            return await AddChild<XHuntNotificationLoadingPresenter, XHuntStepChangedModel>(_model).ObserveWithResult();
        }

        private async Task<bool> ShowPopup(bool loaded)
        {
            // A failed load completes the presenter here, and the following Then step calls
            // Complete again.
            if (!loaded)
            {
                Complete();
                return false;
            }
            
            await AddChild<XHuntNotificationPresenter, string>(_model.ChaseId).Observe();
            return true;
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// An exception from loading or showing is absorbed: the presenter completes and returns
        /// Unit instead of rethrowing.
        /// </summary>
        private Task<Unit> OnException(Exception ex)
        {
            Complete();
            return Task.FromResult(Unit.Nothing);
        }
    }
}
