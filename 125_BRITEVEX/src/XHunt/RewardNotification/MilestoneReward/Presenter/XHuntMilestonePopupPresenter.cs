/*
 * Shows the milestone reward modal and reports a bool result. On initialization it collects the
 * milestone's prizes with images and text, fills the popup slots, shows it as a modal and then
 * completes. Any exception in that chain completes it with false. Collect and close clicks arrive
 * through popup events, which are attached only after the view is filled and detached on collect
 * or dispose. Collect completes the presenter and then opens the hunt screen through a generic
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.RewardNotification.Common.Extensions;
using BRITEVEX.XHunt.RewardNotification.Common.Model;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Model;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.View;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Presenter
{
    public class XHuntMilestonePopupPresenter : PresenterBase<bool>
    {
        private readonly XHuntMilestoneRewardViewModel _rewardViewModel;
        private readonly IXHuntMilestoneRewardPopup _milestoneRewardPopup;
        private readonly IObservableViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IXHuntMilestonePopupInteractor _interactor;
        private readonly IXHuntSkuTextProvider _skuTextProvider;

        public XHuntMilestonePopupPresenter(
            XHuntMilestoneRewardViewModel rewardViewModel,
            IObservableViewContext viewContext,
            IXHuntMilestoneRewardPopup milestoneRewardPopup,
            IXHuntSkuTextProvider skuTextProvider,
            GenericCommandProxy commandProxy,
            IXHuntMilestonePopupInteractor interactor)
        {
            _rewardViewModel = rewardViewModel;
            _viewContext = viewContext;
            _milestoneRewardPopup = milestoneRewardPopup;
            _skuTextProvider = skuTextProvider;
            _commandProxy = commandProxy;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // The chain is not awaited, so OnInitialize returns at once, and each step receives
            // DisposeToken.
            Observable
                .FromAsync(() => GetMilestoneRewards(_rewardViewModel.MilestoneState))
                .Then(rewards => InitializeView(rewards), DisposeToken)
                .Then(ShowView, DisposeToken)
                .Then(_ => Complete(), DisposeToken)
                .Catch(OnError, DisposeToken);

            return CompletedTask;
        }

        private Task<Unit> InitializeView(List<TypedMilestoneIconViewData> rewards)
        {
            _milestoneRewardPopup.SetBackgroundUrl(_rewardViewModel.BackgroundUrl);

            var free = rewards.Any(p => p.Type == XHuntChaseMilestoneType.Free);
            var paid = rewards.Any(p => p.Type == XHuntChaseMilestoneType.Paid);

            var freeReward = rewards.FirstOrDefault(p => p.Type == XHuntChaseMilestoneType.Free);
            var paidReward = rewards.FirstOrDefault(p => p.Type == XHuntChaseMilestoneType.Paid);

            // With a pass, the free prize takes slot 1 and the paid prize slot 2 when both exist;
            // a single prize of either type takes slot 1. Without a pass, only a free prize is
            // shown. For example, no pass and only a paid prize falls to the last branch and
            // completes with false.
            if (_rewardViewModel.HasPass && (free || paid))
            {
                if (free && paid)
                {
                    _milestoneRewardPopup.SetPrizesCount(2);
                    InitializeReward(freeReward, 1);
                    InitializeReward(paidReward, 2);
                }
                else if (free)
                {
                    _milestoneRewardPopup.SetPrizesCount(1);
                    InitializeReward(freeReward, 1);
                }
                else
                {
                    // This branch runs only when a paid prize exists, so paidReward is set.
                    _milestoneRewardPopup.SetPrizesCount(1);
                    InitializeReward(paidReward, 1);
                }
            }
            else if (freeReward != null)
            {
                _milestoneRewardPopup.SetPrizesCount(1);
                InitializeReward(freeReward, 1);
            }
            else
            {
                // There is no prize to show, so the presenter completes with false and the popup
                // events are never attached.
                Complete(false);
                return CompletedTask;
            }

            _milestoneRewardPopup.SetTitle(_rewardViewModel.TitleUrl);
            _milestoneRewardPopup.SetHuntIcon(_rewardViewModel.IconUrl);
            // The number shown is the steps the milestone config requires, not the current step
            // count.
            _milestoneRewardPopup.SetMilestoneNumber(_rewardViewModel.MilestoneState.Config.StepsRequired);
            _milestoneRewardPopup.SetFinalState(_rewardViewModel.IsFinal);

            Subscribe();
            return CompletedTask;
        }

        private async Task<Unit> ShowView()
        {
            await _viewContext.ViewContext.ShowModal(_milestoneRewardPopup, DisposeToken);
            return Unit.Nothing;
        }

        private async Task<List<TypedMilestoneIconViewData>> GetMilestoneRewards(XHuntChaseMilestoneState state)
        {
            var result = new List<TypedMilestoneIconViewData>();

            // Prizes are handled one at a time in config order, and each one awaits its own image
            // request, so the total wait grows with the number of prizes.
            foreach (var prize in state.Config.Prizes)
            {
                // Only the first SKU unit of each bundle is shown, and a bundle with none is
                // skipped without adding an entry.
                var firstSku = prize.Bundle.AllSkuUnits.FirstOrDefault();
                if (firstSku == null)
                {
                    continue;
                }

                var overrideImageAssetName = prize.ClientInfo.OverrideImageAssetName;
                var images = await _interactor.GetImages(
                    new[]
                    {
                        Tuple.Create(firstSku, overrideImageAssetName)
                    },
                    _rewardViewModel.ChaseId);
                var text = _skuTextProvider.GetSkuText(firstSku);
                // If no image comes back, the icon is left at its default value. The prize type is
                // kept so InitializeView can split free from paid prizes, and only the first prize
                // of each type reaches the popup.
                result.Add(new TypedMilestoneIconViewData(new TrailMilestoneIconViewData(images.FirstOrDefault(), text), prize.Type));
            }

            return result;
        }

        /// <summary>
        /// Errors anywhere in the chain are swallowed, and the presenter completes with false.
        /// </summary>
        private Task<Unit> OnError(System.Exception e)
        {
            Complete(false);
            return CompletedTask;
        }

        /// <summary>
        /// Position is the slot number, 1 or 2, and the background is chosen by prize type. The
        /// collect button background is set on every call, always with the same URL.
        /// </summary>
        private void InitializeReward(TypedMilestoneIconViewData reward, int position)
        {
            var backGround =
                reward.Type == XHuntChaseMilestoneType.Free
                    ? _rewardViewModel.FreeIconBackgroundUrl
                    : _rewardViewModel.PaidIconBackgroundUrl;
            _milestoneRewardPopup.SetRewardBackground(backGround, position);
            _milestoneRewardPopup.SetRewardIcon(reward.Data.Icon, position);
            _milestoneRewardPopup.SetRewardText(reward.Data.Text, position);
            _milestoneRewardPopup.SetCollectBackground(_rewardViewModel.CollectBgUrl);
        }

        /// <summary>
        /// Both events are detached first, so a second collect click or a close cannot run while
        /// the hunt screen is opening.
        /// </summary>
        private async void OnCollectClicked()
        {
            Unsubscribe();
            await OpenArena();
        }

        private async Task<Unit> OpenArena()
        {
            // Completes without an explicit result before the open command runs. It then asks the
            // BRITEVEX.XHunt module to run OpenXHunt with the current view context and the source
            // tag x-hunt-milestone-reward.
            Complete();
            await _commandProxy.Execute<IXHuntContext>("BRITEVEX.XHunt", "OpenXHunt", new XHuntContext(_viewContext.ViewContext, "x-hunt-milestone-reward"));
            return Unit.Nothing;
        }

        private void OnCloseClicked(OperationResult<Unit> operationResult)
        {
            // Closing always reports true, and the operation result from the popup is not
            // inspected.
            Complete(true);
        }

        private void Subscribe()
        {
            _milestoneRewardPopup.CollectClicked += OnCollectClicked;
            _milestoneRewardPopup.Closed += OnCloseClicked;
        }

        private void Unsubscribe()
        {
            _milestoneRewardPopup.CollectClicked -= OnCollectClicked;
            _milestoneRewardPopup.Closed -= OnCloseClicked;
        }

        protected override void OnDispose()
        {
            // Detaching here covers disposal before any click, and removing handlers that were
            // never attached does nothing for standard C# events.
            Unsubscribe();
        }
    }
}
