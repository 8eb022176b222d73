// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsButtonRegistrarConfig is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsButtonRegistrarConfig
    {
        public MedalsButtonRegistrarConfig() { }
        public MedalsButtonRegistrarConfig(bool arg0, bool arg1, bool arg2) { }
    }
}
