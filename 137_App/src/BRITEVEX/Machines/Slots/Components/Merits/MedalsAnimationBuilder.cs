// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsAnimationBuilder is used here but not held by this
// program: the medals component's animation builder, built from the machine's medal ids and whether the medaled feature is used; stored only
// (nothing in the tree reads them back).

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsAnimationBuilder
    {
        public MedalsAnimationBuilder(int[] medalsIds, bool useMedaledFeature = false)
        {
            MedalsIds = medalsIds;
            UseMedaledFeature = useMedaledFeature;
        }

        public int[] MedalsIds { get; }

        public bool UseMedaledFeature { get; }
    }
}
