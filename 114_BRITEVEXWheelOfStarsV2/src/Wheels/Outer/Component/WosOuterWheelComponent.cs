/*
 * Drives the outer wheel by filling each wedge's label and reward image from a WheelModel,
 * highlighting the wedges with the largest regular amount, and passing spin and stop requests to
 * the spin animation. Initialization draws the wheel at once. Updates store the new model and
 * start a view transition, and the actual redraw happens later in view event callbacks: the whole
 * wheel on the hide event, or single wedges on the refresh event. _wheel holds the latest model
 * for those callbacks, so it is assigned before each transition starts. Dispose removes both event
 * subscriptions.
 */
using Monosyne;
using Monosyne.Core;
using SF.Common.Model;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Component;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.Animation;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Outer.View;
using Monosyne.Utils;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Component
{
    internal class WosOuterWheelComponent : IWosOuterWheelComponent
    {
        private readonly IWOSOuterWheelView _wosOuterWheelView;
        private readonly IWOSOuterWheelInteractor _wosOuterWheelInteractor;
        private readonly IWosOuterWheelSpinAnimation _wosOuterWheelSpinAnimation;
        private readonly IValueFormatter _valueFormatter;
        /// <summary>
        /// One fraction digit is used by the short number formatter for every wedge label.
        /// </summary>
        private const int FractionDigits = 1;
        /// <summary>
        /// Passed to the spin animation's Initialize each time the wheel is set up, including
        /// redraws after a transition.
        /// </summary>
        private const int MinSpinDuration = 5000;
        /// <summary>
        /// Latest model, read by the event handlers; while it is null they do nothing.
        /// </summary>
        private WheelModel _wheel = null;

        public WosOuterWheelComponent(
            IWOSOuterWheelView outerWheelView,
            IWosOuterWheelSpinAnimation wosOuterWheelSpinAnimation,
            IWOSOuterWheelInteractor wosOuterWheelInteractor)
        {
            _wosOuterWheelView = outerWheelView;
            _wosOuterWheelSpinAnimation = wosOuterWheelSpinAnimation;
            _wosOuterWheelInteractor = wosOuterWheelInteractor;
            _valueFormatter = new NumberShortFormatter(FractionDigits);
        }

        /// <summary>
        /// The one-argument overload passes true, so the first draw labels wedges with BaseAmount
        /// rather than Amount.
        /// </summary>
        public Task<Unit> InitializeWheel(WheelModel wheelModel)
        {
            return InitializeWheel(wheelModel, true);
        }

        public Task<Unit> InitializeWheel(WheelModel wheelModel, bool isRegularAmountShouldBeShown)
        {
            _wheel = wheelModel;
            SetupWheel(wheelModel, isRegularAmountShouldBeShown);
            // All setup is synchronous, so the returned task is already completed.
            return Task.FromResult(Unit.Nothing);
        }

        public Task<Unit> Spin(CancellationToken stopToken)
        {
            return _wosOuterWheelSpinAnimation.Spin(stopToken);
        }

        public void ScheduleStop(int position)
        {
            _wosOuterWheelSpinAnimation.ScheduleStop(position);
        }

        /// <summary>
        /// The hide handler is added here on every call and removes itself when it fires, so each
        /// transition causes one full redraw, with labels showing Amount.
        /// </summary>
        public async Task<Unit> UpdateWheel(WheelModel wheelModel, CancellationToken stopToken)
        {
            _wheel = wheelModel;
            _wosOuterWheelView.TransitionAnimationHide += OnTransitionAnimationHide;
            await _wosOuterWheelView.TransitionAnimation();
            return Unit.Nothing;
        }

        public async Task<Unit> SetupWinningWadgeAsset(WheelModel diffWheel, string winningWadgeAsset)
        {
            // Only the view indexes of the diff wedges are sent to the view, together with the
            // asset name.
            var arr = diffWheel.Wedges.Select(x => x.ViewIndex).ToArray();
            await _wosOuterWheelView.SetupImagesForUpdating(arr, winningWadgeAsset);
            return Unit.Nothing;
        }

        public async Task<Unit> UpdateWheel(WheelModel wheelModel, WheelModel diffWheel, CancellationToken stopToken)
        {
            _wheel = wheelModel;

            // Without a diff the whole wheel is redrawn through the hide-driven path instead of
            // per-wedge refreshes.
            if (diffWheel == null)
            {
                return await UpdateWheel(wheelModel, stopToken);
            }

            // Unlike the hide handler this one is never removed until Dispose; it is removed before
            // being added so repeated calls keep a single subscription.
            _wosOuterWheelView.OnWadgeShouldBeRefreshed -= RefreshWadgeData;
            _wosOuterWheelView.OnWadgeShouldBeRefreshed += RefreshWadgeData;
            var arr = diffWheel.Wedges.Select(x => x.ViewIndex).ToArray();
            await _wosOuterWheelView.TransitionAnimation(arr);
            return Unit.Nothing;
        }

        public void Dispose()
        {
            _wosOuterWheelView.TransitionAnimationHide -= OnTransitionAnimationHide;
            _wosOuterWheelView.OnWadgeShouldBeRefreshed -= RefreshWadgeData;
        }

        #region Setup methods

        /// <summary>
        /// Uses two passes. The first finds the largest regular Amount while resetting every wedge
        /// background and label. The second highlights every wedge whose amount equals that
        /// maximum, so ties all light up: with amounts 100, 250 and 250, two wedges are
        /// highlighted. Wedges without a regular reward are never highlighted.
        /// </summary>
        private void SetupWheel(WheelModel wheelModel, bool isRegularAmountShouldBeShown = false)
        {
            //Calculating the maximum regular amount
            double maxAmount = 0;
            foreach (var wedge in wheelModel.Wedges)
            {
                var regularReward = wedge.Rewards.FirstOrDefault(x => x.SkuId == SkuId.RegularReward);
                if (regularReward != null && regularReward.SkuData.Amount > maxAmount)
                {
                    maxAmount = regularReward.SkuData.Amount;
                }

                SetupWedge(wedge, isRegularAmountShouldBeShown);
            }

            //Setup wedge bg with a rich amount
            foreach (var wedge in wheelModel.Wedges)
            {
                var regularReward = wedge.Rewards.FirstOrDefault(x => x.SkuId == SkuId.RegularReward);
                if (regularReward != null && regularReward.SkuData.Amount >= maxAmount)
                {
                    _wosOuterWheelView.SetupWedgeBg(wedge.ViewIndex, true);
                }
            }

            // Re-initializes the spin animation after every setup, not only the first one.
            _wosOuterWheelSpinAnimation.Initialize(MinSpinDuration);
        }

        private void SetupWedge(WedgeModel wedge, bool isRegularAmountShouldBeShown)
        {
            _wosOuterWheelView.SetupWedgeBg(wedge.ViewIndex, false);
            UpdateWadgeData(wedge, isRegularAmountShouldBeShown);
        }

        private void UpdateWadgeData(WedgeModel wedge, bool isRegularAmountShouldBeShown)
        {
            var regularReward = wedge.Rewards.FirstOrDefault(x => x.SkuId == SkuId.RegularReward);
            if (regularReward != null)
            {
                // True shows BaseAmount and false shows Amount. Only InitializeWheel passes true,
                // so redraws always show Amount.
                var rewardLabelAmount = isRegularAmountShouldBeShown
                    ? regularReward.SkuData.BaseAmount
                    : regularReward.SkuData.Amount;
                var labelMessage = _valueFormatter.Format(rewardLabelAmount);
                _wosOuterWheelView.SetupOuterRewardText(wedge.ViewIndex, labelMessage);
            }

            var assetImage = _wosOuterWheelInteractor.GetRewardImage(wedge);
            // When no image URL is found, the wedge keeps whatever image it had before.
            if (!string.IsNullOrEmpty(assetImage))
            {
                _wosOuterWheelView.SetupOuterReward(wedge.ViewIndex, assetImage);
            }
        }

        private void OnTransitionAnimationHide()
        {
            // Unsubscribes first, so a later transition does not redraw again unless UpdateWheel
            // subscribes once more.
            _wosOuterWheelView.TransitionAnimationHide -= OnTransitionAnimationHide;
            if (_wheel == null)
            {
                return;
            }

            SetupWheel(_wheel);
        }

        private void RefreshWadgeData(int wadgePosition)
        {
            if (_wheel == null)
            {
                return;
            }

            // Looks up the wedge by its view index in the latest model and redraws it with Amount.
            var wedge = _wheel.Wedges.FirstOrDefault(x => x.ViewIndex == wadgePosition);
            UpdateWadgeData(wedge, false);
        }

        #endregion
    }
}
