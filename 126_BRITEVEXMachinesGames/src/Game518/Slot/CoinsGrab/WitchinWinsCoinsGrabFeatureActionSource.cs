/*
 * Customizes the coin-grab feature's action sequence. When the respin indicator completes, it
 * clears the respin counters. A grand jackpot win adds a vibration and a grand-jackpot popup, and
 * a total-win popup is shown at the end. The base steps for adding the total win, setting the logo
 * state and animating sticky icons are replaced with zero-length actions. OnInitialize must run
 * before RespinIndicatorComplete, since it collects the counter nodes that method iterates.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.Popups;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Free;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.Vibration;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab
{
    internal class WitchinWinsCoinsGrabFeatureActionSource : CoinsGrabFeatureActionSource
    {
        /// <summary>
        /// Every node under TextContainer with id "numm_fs"; null until OnInitialize runs.
        /// </summary>
        private IEnumerable<AbstractNode> _respinCounters;

        public WitchinWinsCoinsGrabFeatureActionSource() : base(false)
        {
        }
        
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _respinCounters = TextContainer.FindAllById<AbstractNode>("numm_fs");
        }

        protected override AbstractIntervalAction RespinIndicatorComplete(bool wasCompleted = false)
        {
            // All counter texts are cleared together in one parallel step, and only after that
            // step does the state machine return to "default".
            var action = SeriesActionBuilder.CreateActionBuilder();
            var changeTextActions = ParallelActionBuilder.CreateActionBuilder();

            foreach (var respinCounter in _respinCounters)
            {
                // The lambda captures the loop variable; a C# foreach gives each iteration its own
                // variable, so each action targets its own counter.
                changeTextActions.Add(new ChangeTextAction(string.Empty, () => respinCounter, true));
            }

            action.AppendBuilder(changeTextActions);
            action.Add(new ChangeStateAction("default", () => TextContainer.StateMachine));
            return action.Build();
        }

        protected override AbstractIntervalAction GetFlowPayAnimation(JackpotWin jackpotWin, CoinsGrabFeatureDto dto, ContainerNode finishScene)
        {
            // Only a positive grand jackpot amount triggers the vibration and popup; zero yields a
            // zero-length action so the flow continues at once.
            if (dto.GrandJackpotWinAmount > 0)
            {
                return new SeriesAction(
                    new DispatchEventAction(SlotEventDispatcher, new VibrationActionEvent(5), true),
                    new ShowPopupAction("ShowGrandJackpotPopupEvent", SlotEventDispatcher, new ReelsJackpotShowPopupEventInfo(0, System.Math.Round(dto.GrandJackpotWinAmount)))
                );
            }
            return new EmptyIntervalAction(0f);
        }
        
        protected override AbstractIntervalAction ShowEndPopupAction(double totalWinAmount,
            IFeatureBuilderViewInfo featureBuilderViewInfo, IFeatureModelDto dto = null)
        {
            // Same half-to-even rounding, e.g. a total of 999.5 is shown as 1000.
            var eventInfo = new WitchinWinsCoinGrabWinPopupEventInfo(System.Math.Round(totalWinAmount));
            
            return new ShowPopupAction("ShowWinCoinGrabPopupEvent", SlotEventDispatcher, eventInfo);
        }

        protected override AbstractIntervalAction AddTotalWinAmount(CoinsGrabFeatureDto dto, JackpotWin jackpotWin)
        {
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction SetLogoBaseGameState(string state)
        {
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction StickyIconsAnimation(
            IActionFeatureContext actionFeatureContext, CoinsGrabFeatureDto dto, ControlNode finishScene)
        {
            return new EmptyIntervalAction(0);
        }
    }
}
