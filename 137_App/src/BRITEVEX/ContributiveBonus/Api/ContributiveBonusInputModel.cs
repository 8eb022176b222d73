// Stand-in written from the program's callers: BRITEVEX.ContributiveBonus.Api.ContributiveBonusInputModel is used here but not held by this program.

namespace BRITEVEX.ContributiveBonus.Api
{
    public partial class ContributiveBonusInputModel
    {
        public ContributiveBonusInputModel() { }
        public ContributiveBonusInputModel(string featureName, int machineId, int moduleResourceId) { }
    }
}
