/*
 * Returns a view context for an optional id, which defaults to null.
 */
using SF.Common.UI;

namespace BRITEVEX.ClansMascot.Character.Provider
{
    public interface IMascotCharacterViewContextProvider
    {
        IViewContext GetViewContext(string viewContextId = null);
    }
}
