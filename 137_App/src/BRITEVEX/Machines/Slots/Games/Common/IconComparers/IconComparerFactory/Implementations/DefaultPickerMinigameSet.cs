// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.DefaultPickerMinigameSet is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class DefaultPickerMinigameSet
    {
        public DefaultPickerMinigameSet() { }
        public DefaultPickerMinigameSet(int typeMini, dynamic viewHolder, dynamic dataBuilder, dynamic actionSourceFactory) { }
        public DefaultPickerMinigameSet(int arg0, dynamic arg1, dynamic arg2, dynamic arg3, global::System.Func<int, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinMiniGameWinResponse, double>> scatterFeaturePrize, bool arg5) { }
    }
}
