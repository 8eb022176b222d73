// Stand-in written from the program's callers: BRITEVEX.Payments.API.Model.BonusData is used here but not held by this program.

namespace BRITEVEX.Payments.API.Model
{
    public partial class BonusData
    {
    }
}
