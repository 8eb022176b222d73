// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Infos.FeatureInfo is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Infos
{
    public partial class FeatureInfo
    {
    }
}
