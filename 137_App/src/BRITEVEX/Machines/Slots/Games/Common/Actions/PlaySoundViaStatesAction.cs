// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.PlaySoundViaStatesAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions
{
    public partial class PlaySoundViaStatesAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public PlaySoundViaStatesAction() { }
        public PlaySoundViaStatesAction(string arg0, string arg1, global::System.Func<dynamic> arg2) { }
        public PlaySoundViaStatesAction(string arg0, string arg1, global::System.Func<dynamic> arg2, bool arg3) { }
        public PlaySoundViaStatesAction(string arg0, string arg1, global::System.Func<dynamic> arg2, bool loop, bool startFromZeroTime, string delay) { }
    }
}
