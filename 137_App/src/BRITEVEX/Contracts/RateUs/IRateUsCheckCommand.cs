// Stand-in written from the program's callers: BRITEVEX.Contracts.RateUs.IRateUsCheckCommand is used here but not held by this program.

namespace BRITEVEX.Contracts.RateUs
{
    public partial interface IRateUsCheckCommand
    {
        global::System.Threading.Tasks.Task Execute(dynamic controller);
    }
}
