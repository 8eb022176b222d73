// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack.SuperStackWithCombinationFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack
{
    public partial class SuperStackWithCombinationFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public SuperStackWithCombinationFeatureDetector() { }
        public SuperStackWithCombinationFeatureDetector(dynamic superStackIconIds) { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}
