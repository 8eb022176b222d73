// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines.WinLinesExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines
{
    public static partial class WinLinesExtensions
    {
        public static dynamic GetWinLines<TT>(this global::System.Collections.Generic.IEnumerable<TT> self) => default;
    }
}
