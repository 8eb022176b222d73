// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsDataBulder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsDataBulder
    {
        public MedalsDataBulder() { }
        public MedalsDataBulder(dynamic medalsIds) { }
        public MedalsDataBulder(dynamic medalsIds, bool useMedaledFeature) { }
    }
}
