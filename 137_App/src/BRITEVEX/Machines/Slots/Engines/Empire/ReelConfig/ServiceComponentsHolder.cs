// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Engines.Empire.ReelConfig.ServiceComponentsHolder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Engines.Empire.ReelConfig
{
    public partial class ServiceComponentsHolder
    {
    }
}
