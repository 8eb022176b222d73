// Stand-in written from the program's callers: NewMinigameEngine.Core.CoreExtensions is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public static partial class CoreExtensions
    {
        public static dynamic FindByControl(this global::Monosyne.Scene.V3.AbstractNode self) => default;
        public static global::System.Threading.Tasks.Task StartSequenceAsync(this global::Monosyne.Scene.V3.AbstractNode self, global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, dynamic arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2) => default;
        public static global::System.Threading.Tasks.Task StartSeriesAsync(this global::Monosyne.Scene.V3.AbstractNode self, dynamic arg0) => default;
        public static global::System.Threading.Tasks.Task WaitAsync(this global::Monosyne.Scene.V3.AbstractNode self, int arg0) => default;
        public static void WithActionSource(this global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundScenario self, global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundActionBuilder arg0) { }
        public static void WithDataBuilder(this global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundScenario self, global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundDataBuilder arg0) { }
        public static void WithFinishPopup(this global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundScenario self, global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Popup.SecretAgentBonusFinishPopupBuilder arg0, bool arg1, float arg2) { }
        public static void WithStartPopup(this global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundScenario self, global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusStartPopupBuilderBase arg0) { }
        public static void WithView(this global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundScenario self, global::BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round.RoundView arg0) { }
    }
}
