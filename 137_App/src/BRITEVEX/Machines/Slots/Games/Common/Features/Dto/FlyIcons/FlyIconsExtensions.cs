// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons.FlyIconsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons
{
    public static partial class FlyIconsExtensions
    {
        public static dynamic ByIconIds<TT>(this global::System.Collections.Generic.IReadOnlyList<TT> self, int[] arg0) => default;
        public static dynamic GetIconsByIconIds<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, dynamic arg0) => default;
    }
}
