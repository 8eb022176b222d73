// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel.WildReelExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WildReel
{
    public static partial class WildReelExtensions
    {
        public static dynamic ByGameFields<TT>(this global::System.Collections.Generic.IReadOnlyList<TT> self, dynamic arg0) => default;
        public static dynamic ByReels<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, int reelIndex) => default;
    }
}
