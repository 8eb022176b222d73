/*
 * Adjusts the progress panel for this game. It disables the bottom panel whenever the reels stop
 * on the way to a regular spin, the start of free spins, or a bonus, and its default action
 * re-enables the panel. The list-based DisableBottomPanel override adds nothing, and only
 * FuncIntervalAction instances count as simple animations.
 */
using Core.Controllers.Impl;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using SF.Common.Screen;
// using BRITEVEX.BetManager.Common; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;
using BRITEVEX.Machines.Slots.Components.ProgressPanel.Obsolete;
using BRITEVEX.Machines.Slots.Components.Sounds;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfProgressPanelComponent : DespicableWolfProgressPanelComponentBase

    {
        public DespicableWolfProgressPanelComponent(Game game, MachinesEventAggregator eventAggregator,
            ProgressPaneldBalanceComponent balanceComponent, ScreenSettings screenSettings, BetManager betManager,
            StartGameRequestCommand startGameRequestCommand)
            : base(game, eventAggregator, balanceComponent, screenSettings, betManager, startGameRequestCommand)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The three stop transitions share one handler, and all three are removed again in
            // OnStop.
            StateMachine.StopToRegularSpin.Triggered += OnReelsStop;
            StateMachine.StopToBeginFreeSpin.Triggered += OnReelsStop;
            StateMachine.StopToBonus.Triggered += OnReelsStop;
        }

        private void OnReelsStop(Event obj)
        {
            // The event argument is not used, so the panel is disabled the same way for each
            // transition.
            DisableBottomPanel();
        }

        protected override void OnStop()
        {
            base.OnStop();
            StateMachine.StopToRegularSpin.Triggered -= OnReelsStop;
            StateMachine.StopToBeginFreeSpin.Triggered -= OnReelsStop;
            StateMachine.StopToBonus.Triggered -= OnReelsStop;
        }

        protected override AbstractIntervalAction GetDefaultAction()
        {
            return new FuncIntervalAction(EnableBottomPanel, true);
        }

        protected override void DisableBottomPanel(System.Collections.Generic.List<AbstractIntervalAction> actions)
        {
            //no op
        }

        protected override bool IsSimpleAnimation(AbstractIntervalAction action)
        {
            // Any other action type, such as a SeriesAction, returns false here.
            return action is FuncIntervalAction;
        }
    }
}
