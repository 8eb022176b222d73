/*
 * Shows one reward tooltip at a time next to a tapped scroll item and hides it when the touch hook
 * is canceled. Show positions and styles the view from the reward model, fills between one and
 * three text lines, and starts the show state. It then adds the touch hook and subscribes Hide to
 * the hook's Canceled event. A wheel scroll over the view cancels the hook while the tooltip is
 * active, and _isTouchHookActive tracks whether Hide still has to run.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Contracts.Common;
using BRITEVEX.DashPoints.API.Enum;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Dashes.Bar.TextProvider;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.Tooltip
{
    public class DashesBarScrollTooltipPresenter : PresenterBase<IDashesBarTooltipView>
    {
        #region Fields
        private readonly IDashesBarRewardsTextProvider _textProvider;
        private readonly ITouchHook _touchHook;

        /// <summary>
        /// Set in Show and cleared in Hide, so OnScroll cancels the hook only while a tooltip is
        /// open.
        /// </summary>
        private bool _isTouchHookActive;
        #endregion
        
        #region Constructors
        public DashesBarScrollTooltipPresenter(PresenterParameters parameters,
            ITouchHookBuilder touchHookBuilder, IDashesBarRewardsTextProvider textProvider) : base(parameters)
        {
            _textProvider = textProvider;
            // The hook is built once and named after this class; it is added and removed on each
            // show and hide.
            _touchHook = touchHookBuilder
                .Build(nameof(DashesBarScrollTooltipPresenter));
        }
        #endregion

        protected override void OnViewDispose()
        {
            View.Scrolling -= OnScroll;
            _touchHook?.Dispose();
            base.OnViewDispose();
        }

        public void Show(DashPointsRewardModel rewardModel, AbstractNode abstractNode)
        {
            // Re-subscribes on every Show so only one handler stays attached; it is removed when the view is disposed.
            View.Scrolling -= OnScroll;
            View.Scrolling += OnScroll;
            // Moves the tooltip view to the world position of the tapped item's node.
            View.View.SetLocalFromWorldPosition(abstractNode);
            
            View.SetLocked(rewardModel.State == DashPointsRewardState.Locked);
            
            // Purchasable rewards use the top placement; every other type uses the bottom one.
            if (rewardModel.Type == DashPointsRewardType.Purchasable)
            {
                View.SetTopPosition();
            }
            else
            {
                View.SetBottomPosition();
            }

            // Rewards needing zero points use the regular placement, all others the shifted one.
            if (rewardModel.PointsNeeded == 0)
            {
                View.AlignPosition();
            }
            else
            {
                View.ShiftPosition();
            }
            
            SetTexts(rewardModel);
            
            View.ShowTooltip();
            
            // Hide is subscribed after the hook is added, and both are undone in Hide.
            _touchHook.Add();
            _touchHook.Canceled += Hide;
            _isTouchHookActive = true;
        }

        private void OnScroll()
        {
            if (_isTouchHookActive)
            {
                _touchHook?.Cancel();
            }
        }

        /// <summary>
        /// Clears the flag and detaches the hook before awaiting the hide animation, so a scroll
        /// during the animation does not cancel it again.
        /// </summary>
        private async void Hide()
        {
            _isTouchHookActive = false;
            _touchHook.Remove();
            _touchHook.Canceled -= Hide;
            await View.HideTooltip();
        }

        private void SetTexts(DashPointsRewardModel rewardModel)
        {
            // The view's GetTranslation is passed in so that the provider can read localized
            // strings from the scene's text nodes.
            var texts = _textProvider.GetTexts(rewardModel, View.GetTranslation);

            if (texts.Length == 1)
            {
                View.OneLineTooltip();
            }
            else if (texts.Length == 2)
            {
                View.TwoLineTooltip();
            }
            else
            {
                // Any count other than one or two selects the three-line background, including
                // zero or more than three lines.
                View.ThreeLineTooltip();
            }

            View.SetTexts(texts);
        }
    }
}
