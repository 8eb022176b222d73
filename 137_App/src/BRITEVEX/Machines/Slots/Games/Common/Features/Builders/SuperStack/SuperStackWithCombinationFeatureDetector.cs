// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack.SuperStackWithCombinationFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack
{
    public partial class SuperStackWithCombinationFeatureDetector
    {
        public SuperStackWithCombinationFeatureDetector() { }
        public SuperStackWithCombinationFeatureDetector(dynamic superStackIconIds) { }
    }
}
