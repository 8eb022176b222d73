// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotKind is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public enum JackpotKind
    {
        CashLink,
        Cashlink,
        Community,
        Super,
        SuperJackpot
    }
}
