// Stand-in written from the program's callers: BRITEVEX.Machines.Constants.ConstantsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Constants
{
    public static partial class ConstantsExtensions
    {
        public static dynamic GetCommandResult(this global::BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations.SinfulWinsGetScatterLineWinAmountCommand self) => default;
    }
}
