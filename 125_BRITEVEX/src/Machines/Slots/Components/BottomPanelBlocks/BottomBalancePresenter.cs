/*
 * Keeps the bottom balance block in step with the balance: it writes the real balance once at
 * construction and then again on every Changed event until Dispose.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using BRITEVEX.Contracts.Balance;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    public class BottomBalancePresenter : IBottomPanelPresenter
    {
        private readonly IBalance _balance;

        private readonly IBottomBalanceBlock _block;

        public BottomBalancePresenter(IBottomBalanceBlock block, IBalance balance)
        {
            this._block = block;
            this._balance = balance;
            this._balance.Changed += this.UpdateBalance;
            // The second argument is true for balances below 10000000; the first write passes
            // false as the third, while updates pass whether the balance rose, e.g. 500 to 700
            // gives true.
            this._block.SetBalance(balance.RealBalance, balance.RealBalance < 10000000L, false);
        }

        private void UpdateBalance(double prev, double current)
        {
            this._block.SetBalance(current, current < 10000000L, prev < current);
        }

        public void Dispose()
        {
            this._balance.Changed -= this.UpdateBalance;
        }
    }
}
