// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotKind is used here but not held by this program.
// The callers name the super jackpot Super and SuperJackpot, and CashLink also Cashlink: one kind each, held under its fullest name.

namespace BRITEVEX.Jackpot.API.Model
{
    public enum JackpotKind
    {
        CashLink,
        Community,
        SuperJackpot
    }
}
