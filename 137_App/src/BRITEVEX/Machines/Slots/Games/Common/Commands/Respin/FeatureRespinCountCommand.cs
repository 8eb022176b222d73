// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Commands.Respin.FeatureRespinCountCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Respin
{
    public partial class FeatureRespinCountCommand
    {
        public FeatureRespinCountCommand() { }
        public FeatureRespinCountCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current) { }
        public FeatureRespinCountCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx, string arg1, int isFreeSpin) { }
        public virtual int GetCommandResult() => default;
    }
}
