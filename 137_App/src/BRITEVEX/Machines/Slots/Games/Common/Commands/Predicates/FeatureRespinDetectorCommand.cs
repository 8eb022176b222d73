// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.FeatureRespinDetectorCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class FeatureRespinDetectorCommand
    {
        public FeatureRespinDetectorCommand() { }
        public FeatureRespinDetectorCommand(dynamic response) { }
        public virtual T GetCommandResult<T>() => default;
    }
}
