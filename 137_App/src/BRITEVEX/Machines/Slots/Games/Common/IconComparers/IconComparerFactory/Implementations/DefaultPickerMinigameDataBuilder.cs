// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.DefaultPickerMinigameDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class DefaultPickerMinigameDataBuilder
    {
        public DefaultPickerMinigameDataBuilder() { }
        public DefaultPickerMinigameDataBuilder(dynamic startDataBuilder, dynamic responseDataBuilder) { }
    }
}
