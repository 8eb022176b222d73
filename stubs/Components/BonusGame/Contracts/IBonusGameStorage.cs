// Stand-in written from the program's callers: Components.BonusGame.Contracts.IBonusGameStorage is used here but not held by this program.

namespace Components.BonusGame.Contracts
{
    public partial interface IBonusGameStorage
    {
    }
}
