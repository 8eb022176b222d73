// Stand-in: machine 002's own icon enumerator component is not in the tree; the plain icon enumerator component.
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.IconEnumerators
{
    public class SmartFakeReelsGameConfigIconEnumeratorComponent : IconEnumeratorComponent
    {
    }
}
