// Stand-in written from the program's callers: BRITEVEX.BetManager.Common.DespicableWolfProgressPanelComponentBase is used here but not held by this program.

namespace BRITEVEX.BetManager.Common
{
    public partial class DespicableWolfProgressPanelComponentBase
    {
        public DespicableWolfProgressPanelComponentBase() { }
        public DespicableWolfProgressPanelComponentBase(dynamic game, global::BRITEVEX.Machines.MachinesEventAggregator eventAggregator, dynamic balanceComponent, global::SF.Common.Screen.ScreenSettings screenSettings, global::BRITEVEX.Machines.BetManager betManager, global::BRITEVEX.Machines.Networking.API.StartGameRequestCommand startGameRequestCommand) { }
        protected virtual void DisableBottomPanel(global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> actions) { }
        public virtual dynamic EnableBottomPanel { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetDefaultAction() => default;
        protected virtual bool IsSimpleAnimation(global::Monosyne.Actions.Interval.AbstractIntervalAction action) => default;
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
    }
}
