/*
 * Extends IIconNameConvention with loop and expand action names, and with sound, loop and expand
 * names built from icon indexes and, for expand, a row index.
 */
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
    public interface IExpandingWildNameConvention : IIconNameConvention
    {
        string GetLoopActionName();
        string GetExpandActionName();
        string GetExpandSoundName(int iconIndex);
        string GetLoopName(int iconIndex);
        string GetExpandName(int iconIndex, int rowIndex);
    }
}
