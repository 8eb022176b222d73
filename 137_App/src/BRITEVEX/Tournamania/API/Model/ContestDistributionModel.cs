// Stand-in written from the program's callers: BRITEVEX.Tournamania.API.Model.ContestDistributionModel is used here but not held by this program.

namespace BRITEVEX.Tournamania.API.Model
{
    public partial class ContestDistributionModel
    {
    }
}
