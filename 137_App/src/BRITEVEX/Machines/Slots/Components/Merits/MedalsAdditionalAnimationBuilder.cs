// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsAdditionalAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsAdditionalAnimationBuilder
    {
        public MedalsAdditionalAnimationBuilder() { }
        public MedalsAdditionalAnimationBuilder(int arg0) { }
    }
}
