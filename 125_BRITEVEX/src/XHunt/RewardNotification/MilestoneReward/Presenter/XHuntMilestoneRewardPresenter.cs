/*
 * Runs a milestone reward notification in two child steps. It builds the view model and runs a
 * loading presenter with it; if that reports true, it runs the popup presenter and completes with
 * the popup's result. The view model is kept in a field between the two steps, so Load must finish
 * before ShowPopup reads it.
 */
using System.Threading.Tasks;
using Core;
using Monosyne;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Builder;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Model;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Presenter
{
    internal class XHuntMilestoneRewardPresenter : PresenterBase<bool>
    {
        private readonly XHuntStepChangedModel _stepChangedModel;
        private readonly IXHuntMilestoneRewardViewModelBuilder _viewModelBuilder;
        private XHuntMilestoneRewardViewModel _data;

        public XHuntMilestoneRewardPresenter(XHuntStepChangedModel stepChangedModel, IXHuntMilestoneRewardViewModelBuilder viewModelBuilder)
        {
            _stepChangedModel = stepChangedModel;
            _viewModelBuilder = viewModelBuilder;
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(() => Load())
                .Then(loaded => ShowPopup(loaded), DisposeToken)
                .Then(Complete, DisposeToken);

            return CompletedTask;
        }

        private async Task<bool> Load()
        {
            _data = await _viewModelBuilder.Build(_stepChangedModel);
            // If the presenter was disposed during the build or the build returned null, Load
            // stops here with false. ShowPopup then turns that into Complete(false) without
            // opening the popup.
            if (DisposeToken.IsCancellationRequested || _data == null)
            {
                return false;
            }

            var res = await AddChild<XHuntMilestoneLoadingPresenter, XHuntMilestoneRewardViewModel>(_data)
                .ObserveWithResult();
            return res;
        }

        private async Task<bool> ShowPopup(bool loaded)
        {
            if (!loaded)
            {
                Complete(false);
                return false;
            }

            // The popup presenter receives the same view model that the loading presenter was
            // given.
            var res = await AddChild<XHuntMilestonePopupPresenter, XHuntMilestoneRewardViewModel>(_data)
                .ObserveWithResult();
            return res;
        }

        protected override void OnDispose()
        {
        }
    }
}
