// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsAnimationBuilder
    {
        public MedalsAnimationBuilder() { }
        public MedalsAnimationBuilder(dynamic medalsIds) { }
        public MedalsAnimationBuilder(dynamic medalsIds, bool useMedaledFeature) { }
    }
}
