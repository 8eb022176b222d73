/*
 * A scatter animation component that builds the animation chains for stopping on scatters, for
 * entering free spins and for the phases before and after win lines. Its builders are set as lazy
 * animations in OnInitialize and run against the current and previous spin responses. The
 * stop-to-scatter transition is registered only when a SlotStateInitEvent arrives.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Utils.AdvancedExtensions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Common.Utils;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Games.Game478.Balance;
using BRITEVEX.Machines.Games.Game478.Slot.ReelsEngine;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.Events;
using SM.SMCore.Utils.Controllers.Events;

namespace BRITEVEX.Machines.Games.Game478.Slot.Animations
{
    internal class MightySilverDeluxeScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly PersonalJackpotPopupAnimationComponent _jackpotPopupAnimationComponent;
        private MightySilverDeluxeReelEngineComponent _reelEngineComponent;

        public MightySilverDeluxeScatterAnimationComponent(
            PersonalJackpotPopupAnimationComponent jackpotPopupAnimationComponent,
            MachinesEventAggregator machinesEventAggregator, 
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MightySilverDeluxeReelEngineComponent reelEngineComponent) :
            base(machinesEventAggregator, reelsAnimationBuilderComponent, (ArtEngineComponent)null)
        {
            _jackpotPopupAnimationComponent = jackpotPopupAnimationComponent;
            _reelEngineComponent = reelEngineComponent;
        }

        protected override void OnInitialize()
        {
            StateMachine.StopToScatter.SetLazyAnimation(BuildScatterLineAnimation);
            // Lazy registration means each builder runs only when its transition fires, so it
            // reads the spin responses of that moment.
            StateMachine.StopToBeginFreeSpin.SetLazyAnimation(BuildBeginFsAnimation);
        }

        /// <summary>
        /// The scatter animation runs first and the RepeatWin set follows it in series.
        /// </summary>
        private AbstractIntervalAction BuildBeginFsAnimation(SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(BuildScatterLineAnimation(currentResponse, previousResponse));
            actionBuilder.Add(FeaturesEventDto.GetAnimationById("RepeatWin", "Update Set"));
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The disable-bottom-panel action is passed into the popup animation, so the popup
            // controls when it runs.
            actionBuilder.Add(_jackpotPopupAnimationComponent.ShowJackpotPopupAnimation(GetDisableBottomPanelAction()));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Dispatches the win without the scatter part; for example, an accumulated win of 500 with
        /// 120 from scatters reports 380.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            var scattersWinAmount = MightySilverDeluxeBalanceUtil.GetScattersWinAmount(CurrentResponse.Combination);
            var generalWinLinesAmount = CurrentResponse.AllWins.FreeSpinAccumulatedWinAmount - scattersWinAmount;

            return new DispatchEventAction(
                GameEnvironment.SlotEventDispatcher,
                new ManualWinAmountEvent(generalWinLinesAmount), true);
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var compositeActionBuilder =
                CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The base scatter animation comes first, and the feature set is appended only if
            // FeaturesEventDto provides it.
            compositeActionBuilder.Add(base.BuildScatterLineAnimation(currentResponse, previousResponse));
            compositeActionBuilder.AddSetIfFeatureAvailable("ScatterAnimation", "Special icons win line animation Set");

            return compositeActionBuilder.Build();
        }

        protected override AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
        {
            return new SeriesAction(
                    FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"));
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent)
            {
                OnSlotStateInitEvent();
                // Returns false without calling the base handler, so the base never sees this
                // event.
                return false;
            }

            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            // The lambda reads CurrentResponse and PreviousResponse when the transition runs, not
            // at registration time.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent(
                "MakeRequestToStopScatter", "default", () =>
                    BuildMakeRequesToStopScatter(
                    CurrentResponse,
                    PreviousResponse)));
        }
    }
}
