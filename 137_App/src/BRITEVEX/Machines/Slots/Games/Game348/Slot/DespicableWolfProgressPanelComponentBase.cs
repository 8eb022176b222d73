using Monosyne;
using Monosyne.Actions.Interval;
using SF.Common.Screen;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;
using BRITEVEX.Machines.Slots.Components.ProgressPanel.Obsolete;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    /// <summary>
    /// Despicable Wolf's progress panel: the slot's progress panel on its progressive icon (one cell high); the bet manager and
    /// the start-game request the machine hands it are kept for its panel. No animation counts as simple unless the
    /// machine says so.
    /// </summary>
    internal abstract class DespicableWolfProgressPanelComponentBase : ProgressPanelComponent
    {
        protected readonly Game Game;
        protected readonly BetManager BetManager;
        protected readonly StartGameRequestCommand StartGameRequestCommand;

        protected DespicableWolfProgressPanelComponentBase(Game game, MachinesEventAggregator eventAggregator, ProgressPaneldBalanceComponent balanceComponent,
            ScreenSettings screenSettings, BetManager betManager, StartGameRequestCommand startGameRequestCommand)
            : base(eventAggregator, balanceComponent, new ProgressPanelConstants(DespicableWolfConstants.ProgressiveIconId, 1), screenSettings)
        {
            Game = game;
            BetManager = betManager;
            StartGameRequestCommand = startGameRequestCommand;
        }

        /// <summary>Whether an action of the panel's sequence is a simple one (not an animation to wait for).</summary>
        protected virtual bool IsSimpleAnimation(AbstractIntervalAction action) => false;
    }
}
