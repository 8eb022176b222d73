// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.PrinceRoamingWildDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class PrinceRoamingWildDataBuilder
    {
        public PrinceRoamingWildDataBuilder() { }
        public PrinceRoamingWildDataBuilder(dynamic wildMultipliersMap, dynamic movingIconTriggerId) { }
    }
}
