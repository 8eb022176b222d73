/*
 * Presenter for the tooltip shown on a saga step. The constructor builds three reward slots up
 * front. It registers a "points" graphic asset handler that passes the stream to the view's
 * CustomizePointsIndication, then hides the view. SetData positions the tooltip and picks its
 * variant from the step type; prize steps also fill the slots from the rewards provider. Showing
 * and closing are handled by the base class's Show.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using BRITEVEX.Contracts.Common;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Rewards;
using BRITEVEX.Saga.View.Island.Tooltip;
using BRITEVEX.SkuHandler.API.Factory;
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using SF.Common.View.Customization;
using BRITEVEX.SkuHandler.API.View;
using System.IO;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    public class SagaStepTooltipPresenter : SagaTooltipPresenterBase, ICustomizableViewItem
    {
        /// <summary>
        /// Caps both the number of slots built up front and the number of rewards requested for
        /// each bundle.
        /// </summary>
        private const int MaximumSupportedRewardsCount = 3;

        private readonly SagaStepTooltipPresenterParameters _tooltipParameters;
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        private readonly ISagaStepRewardView[] _rewardIcons = new ISagaStepRewardView[MaximumSupportedRewardsCount];

        public SagaStepTooltipPresenter([NotNull] PresenterParameters parameters, [NotNull] SagaStepTooltipPresenterParameters tooltipParameters, ITouchHookBuilder touchHookBuilder) : base(parameters, touchHookBuilder)
        {
            _tooltipParameters = tooltipParameters;
            // Incoming custom graphic assets are matched by the key "points". The stream goes to
            // the view, which keeps it and disposes it along with itself.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                { "points", View.CustomizePointsIndication}
            };

            PrepareRewards();
            View.Hide();
        }

        /// <summary>
        /// Slots are created once and reused. SetRewards only repositions, refills, shows or hides
        /// them, so no nodes are added per step.
        /// </summary>
        private void PrepareRewards()
        {
            for (var i = 0; i < MaximumSupportedRewardsCount; i++)
            {
                var icon = _tooltipParameters.SkuIconFactory.Create<SagaStepRewardView>();
                _rewardIcons[i] = icon;
                View.RewardsContainer.AddChild(icon);
            }
        }

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public void SetData(Vector2D stepPosition, SagaStepModel step, float offsetX)
        {
            SetPositions(stepPosition, offsetX);
            // Step types not listed here leave the view in whatever variant it already had. For
            // Gate, the remaining points are shown, and the reached variant is picked when
            // MaxCurrencyReached is set.
            switch (step.Type)
            {
                case SagaIslandStepType.Gate:
                    View.SetPointsLeft(step.StepData.Points.Left.ToString());
                    View.AsGateTooltip(step.MaxCurrencyReached);
                    break;
                case SagaIslandStepType.Prize:
                case SagaIslandStepType.MandatoryPrize:
                    SetRewards(step.StepData.BundleId);
                    View.AsRewardsTooltip();
                    break;
                case SagaIslandStepType.DashPrize:
                    View.AsJackpotStepTooltip();
                    break;
                case SagaIslandStepType.Exit:
                    View.AsExitTooltip();
                    break;
            }
        }

        private void SetRewards([NotNull] string bundleId)
        {
            var toProvide = MaximumSupportedRewardsCount;
            var rewards = _tooltipParameters.RewardsProvider.Provide(new[] { bundleId }, toProvide);
            // All slots share one width, so the first slot's width times the reward count gives
            // the total row width.
            var width = _rewardIcons.First().Width * rewards.Length;
            // Centers the row. With a 300-wide container, 80-wide slots and two rewards, the width
            // is 160 and the container shifts to (300 - 160) / 2 = 70.
            View.RewardsContainer.TransformModel.PositionX = (View.RewardsContainer.BoundingRect.Width - width) / 2f;
            for (var i = 0; i < toProvide; i++)
            {
                var icon = _rewardIcons[i];
                // Slots past the returned count are hidden. A bundle with one reward shows slot 0
                // at X 0, and slots 1 and 2 are hidden.
                if (rewards.Length < i + 1)
                {
                    icon.Hide();
                    continue;
                }

                var positionX = i * icon.Width;
                icon.SetPositionX(positionX);
                icon.UpdateIcon(rewards[i]);
                icon.Show();
            }
        }
    }
}
