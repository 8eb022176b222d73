// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsDataBulder is used here but not held by this program:
// the medals component's data builder, built from the machine's medal ids and whether the medaled feature is used (machine 407 passes a
// third argument, null, that no caller shows the use of). What it is built with is stored only (nothing in the tree reads it back).

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsDataBulder
    {
        public MedalsDataBulder(int[] medalsIds, bool useMedaledFeature = false, object extraSource = null)
        {
            MedalsIds = medalsIds;
            UseMedaledFeature = useMedaledFeature;
            ExtraSource = extraSource;
        }

        public int[] MedalsIds { get; }

        public bool UseMedaledFeature { get; }

        public object ExtraSource { get; }
    }
}
