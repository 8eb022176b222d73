// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.MedalsButtonComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class MedalsButtonComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected MedalsButtonRegistrarConfig MedalsButtonRegistrarConfig;
        public void SetMedalsButtonRegistrarConfig(MedalsButtonRegistrarConfig medalsButtonRegistrarConfig) => MedalsButtonRegistrarConfig = medalsButtonRegistrarConfig;
    }
}
