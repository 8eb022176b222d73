/*
 * Contract for a synchronous command that opens the player profile from a view context.
 */
using SF.Common.UI;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface ITrophiesOpenPlayerProfileCommand
    {
        void Execute(IViewContext viewContext);
    }
}
