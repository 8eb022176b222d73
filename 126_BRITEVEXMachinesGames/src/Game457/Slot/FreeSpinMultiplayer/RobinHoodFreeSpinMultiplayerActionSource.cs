/*
 * Supplies the animation sets of the free-spin multiplier feature and keeps the on-screen
 * multiplier label in step. OnInitialize finds the "multiplier" control node and its "fs_counter"
 * text and subscribes to the node's "animation_done" event, so it must run before either set is
 * built. The animate set stores the new multiplier and switches the node's state machine, but the
 * label is only rewritten when the animation reports done, so the old value stays visible during
 * the transition. The hide set switches the node back to its regular state.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer
{
    public class RobinHoodFreeSpinMultiplayerActionSource : FeatureActionSourceBase
    {
        protected IFeatureInitializeContext InitializeContext;
        protected ControlNode MultiplayerAnimation;
        protected BitmapTextNode MultiplayerDisplay;
        /// <summary>
        /// Written by AnimateMultiplayerSetFunc and read by SetMultiplayerText, so the label shows
        /// the value from the last Show or Animate build.
        /// </summary>
        protected int MultiplayerValue;

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {
                    "AnimateMultiplayerSetId",
                    AnimateMultiplayerSetFunc
                },
                {
                    "HideMultiplayerSetId",
                    HideMultiplayerSetFunc
                }
            };
        }

        private AbstractIntervalAction AnimateMultiplayerSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var currentFeatureViewDto = (RobinHoodFreeSpinMultiplayerDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            // Show is tested first, so when the data builder sets both Show and Animate only
            // "transition_fs" runs; with neither flag the series is empty.
            if ((currentFeatureViewDto.State & RobinHoodFreeSpinMultiplayerState.Show) ==
                RobinHoodFreeSpinMultiplayerState.Show)
            {
                MultiplayerValue = currentFeatureViewDto.Multplayer;

                actionBuilder.Add(new ChangeStateAction("transition_fs",
                    () => MultiplayerAnimation.StateMachine,
                    false
                ));
            }
            else if ((currentFeatureViewDto.State & RobinHoodFreeSpinMultiplayerState.Animate) ==
                     RobinHoodFreeSpinMultiplayerState.Animate)
            {
                MultiplayerValue = currentFeatureViewDto.Multplayer;

                actionBuilder.Add(new ChangeStateAction("anim_fs",
                    () => MultiplayerAnimation.StateMachine,
                    true
                ));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Acts only on the Hide flag, independent of Show or Animate; without it an empty series
        /// is returned.
        /// </summary>
        private AbstractIntervalAction HideMultiplayerSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var currentFeatureViewDto = (RobinHoodFreeSpinMultiplayerDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            if ((currentFeatureViewDto.State & RobinHoodFreeSpinMultiplayerState.Hide) ==
                RobinHoodFreeSpinMultiplayerState.Hide)
            {
                actionBuilder.Add(new ChangeStateAction("transition_regular",
                    () => MultiplayerAnimation.StateMachine,
                    false
                ));
            }

            return actionBuilder.Build();
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            InitializeContext = (FeatureInitializeContext) featureInitializeContext;

            MultiplayerAnimation = InitializeContext.RootScene.BfSearch<ControlNode>("multiplier");
            MultiplayerDisplay = MultiplayerAnimation.BfSearch<BitmapTextNode>("fs_counter");
            // The filter calls SetMultiplayerText each time the node raises "animation_done",
            // whichever state produced it.
            MultiplayerAnimation.EventFilters.Add(new EventFilterByEventName("animation_done", SetMultiplayerText));
        }

        /// <summary>
        /// A MultiplayerValue of 3, for example, shows "x3".
        /// </summary>
        protected void SetMultiplayerText()
        {
            MultiplayerDisplay.TextLineRenderer.Text = string.Format("x{0}", MultiplayerValue);
        }
    }
}
