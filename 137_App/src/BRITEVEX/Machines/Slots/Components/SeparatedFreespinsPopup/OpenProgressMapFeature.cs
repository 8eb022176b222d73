// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.OpenProgressMapFeature is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public partial class OpenProgressMapFeature
    {
    }
}
