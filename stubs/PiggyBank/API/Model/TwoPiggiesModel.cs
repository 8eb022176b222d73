// Stand-in written from the program's callers: PiggyBank.API.Model.TwoPiggiesModel is used here but not held by this program.

namespace PiggyBank.API.Model
{
    public partial class TwoPiggiesModel
    {
    }
}
