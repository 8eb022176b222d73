// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.DefaultPickerMinigameActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class DefaultPickerMinigameActionSource
    {
        public DefaultPickerMinigameActionSource() { }
        public DefaultPickerMinigameActionSource(dynamic startAnimationBuilder, dynamic clickAnimationBuilder, dynamic responseAnimationBuilder) { }
    }
}
