// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.GetFeatureTriggerMultiplierFromResponseCommand is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class GetFeatureTriggerMultiplierFromResponseCommand
    {
        public GetFeatureTriggerMultiplierFromResponseCommand() { }
        public virtual T GetCommandResult<T>() => default;
        public GetFeatureTriggerMultiplierFromResponseCommand(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.IFeatureTypeConverter arg1) { }
    }
}
