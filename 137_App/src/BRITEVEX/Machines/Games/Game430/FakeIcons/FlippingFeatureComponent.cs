// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.FlippingFeatureComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class FlippingFeatureComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
