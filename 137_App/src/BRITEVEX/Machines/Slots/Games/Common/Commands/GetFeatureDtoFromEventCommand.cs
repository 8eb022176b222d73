// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.GetFeatureDtoFromEventCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
    public partial class GetFeatureDtoFromEventCommand
    {
        public GetFeatureDtoFromEventCommand() { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto GetCommandResult() => default;
        public virtual T GetCommandResult<T>() => default;
        public GetFeatureDtoFromEventCommand(global::Core.Controllers.Infra.Events.IEvent e, dynamic featuresEventDto) { }
    }
}
