// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BonusGames.Abstract.AbstractExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BonusGames.Abstract
{
    public static partial class AbstractExtensions
    {
        public static dynamic ConfigureScale<TT>(this global::SF.Common.UI.ViewContext.GenericShowingBehavior<TT> self, global::System.Action<dynamic> arg0) => default;
    }
}
