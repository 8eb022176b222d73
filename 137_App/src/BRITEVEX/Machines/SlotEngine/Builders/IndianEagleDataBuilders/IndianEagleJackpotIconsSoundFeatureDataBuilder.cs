// Stand-in written from the program's callers: BRITEVEX.Machines.SlotEngine.Builders.IndianEagleDataBuilders.IndianEagleJackpotIconsSoundFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.SlotEngine.Builders.IndianEagleDataBuilders
{
    public partial class IndianEagleJackpotIconsSoundFeatureDataBuilder
    {
    }
}
