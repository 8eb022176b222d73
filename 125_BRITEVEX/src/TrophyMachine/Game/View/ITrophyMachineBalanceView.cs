/*
 * Takes coins and gems balances as preformatted strings.
 */
namespace BRITEVEX.TrophyMachine.Game.View
{
    public interface ITrophyMachineBalanceView
    {
        void SetCoinsBalance(string balance);
        void SetGemsBalance(string balance);
    }
}
