// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack.SuperStackWithPositionAndSizeFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack
{
    public partial class SuperStackWithPositionAndSizeFeatureDataBuilder
    {
        public SuperStackWithPositionAndSizeFeatureDataBuilder() { }
        public SuperStackWithPositionAndSizeFeatureDataBuilder(dynamic superStackIconIds, dynamic superStackPathPattern, dynamic bigIconPositionInViewReel, dynamic bigIconSize) { }
    }
}
