// The program's own model, written from its caller (TrillionaireFactoryComponent's "InitContributiveBonusFeature"):
// the feature a slot starts (its configuration's name), the machine and the slot's module resource.

namespace BRITEVEX.ContributiveBonus.Api
{
    public partial class ContributiveBonusInputModel
    {
        public ContributiveBonusInputModel() { }

        public ContributiveBonusInputModel(string featureName, int machineId, int moduleResourceId)
        {
            FeatureName = featureName;
            MachineId = machineId;
            ModuleResourceId = moduleResourceId;
        }

        public string FeatureName { get; }

        public int MachineId { get; }

        public int ModuleResourceId { get; }
    }
}
