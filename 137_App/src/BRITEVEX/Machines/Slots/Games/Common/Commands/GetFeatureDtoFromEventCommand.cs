// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.GetFeatureDtoFromEventCommand is used here but not held by
// this program: the features of a spin that a slot event hands on (the feature builder's event); any other event keeps the last ones.
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
    public class GetFeatureDtoFromEventCommand : ICommandWithResult<FeaturesEventDto>
    {
        private readonly IEvent _event;
        private readonly FeaturesEventDto _lastFeaturesEventDto;

        public GetFeatureDtoFromEventCommand(IEvent e, FeaturesEventDto featuresEventDto)
        {
            _event = e;
            _lastFeaturesEventDto = featuresEventDto;
        }

        public FeaturesEventDto Result { get; private set; }

        public void Execute()
        {
            Result = _event is FeatureBuilderEvent featureBuilderEvent ? featureBuilderEvent.FeaturesEventDto : _lastFeaturesEventDto;
        }

        /// <summary>Runs the command and gives its result.</summary>
        public FeaturesEventDto GetCommandResult()
        {
            Execute();
            return Result;
        }

        /// <summary>The same, as the type the caller names.</summary>
        public T GetCommandResult<T>() => (T)(object)GetCommandResult();
    }
}
