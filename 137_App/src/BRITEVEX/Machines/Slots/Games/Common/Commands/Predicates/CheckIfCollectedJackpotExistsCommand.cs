// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates.CheckIfCollectedJackpotExistsCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates
{
    public partial class CheckIfCollectedJackpotExistsCommand
    {
        public CheckIfCollectedJackpotExistsCommand() { }
        public CheckIfCollectedJackpotExistsCommand(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderGeneralInfo arg0) { }
        public virtual void Execute() { }
        public virtual T GetCommandResult<T>() => default;
        public virtual bool Result { get; set; }
    }
}
