// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsFeatureAvailableByIdCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class IsFeatureAvailableByIdCommand
    {
        public IsFeatureAvailableByIdCommand() { }
        public IsFeatureAvailableByIdCommand(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto, string arg1) { }
    }
}
