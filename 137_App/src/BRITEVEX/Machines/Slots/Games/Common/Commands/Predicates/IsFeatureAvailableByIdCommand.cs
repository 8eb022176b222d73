// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.IsFeatureAvailableByIdCommand is used here but not held by this program.
// Whether the spin's features hold the feature of the given id.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public class IsFeatureAvailableByIdCommand : ICommandWithResult<bool>
    {
        private readonly FeaturesEventDto _featuresEventDto;
        private readonly string _featureId;

        public IsFeatureAvailableByIdCommand(FeaturesEventDto featuresEventDto, string featureId)
        {
            _featuresEventDto = featuresEventDto;
            _featureId = featureId;
        }

        public bool Result { get; private set; }

        public void Execute()
        {
            Result = _featuresEventDto != null && _featuresEventDto.IsFeatureAvailable(_featureId);
        }

    }
}
