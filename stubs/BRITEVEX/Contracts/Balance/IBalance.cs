// Stand-in for the framework's player balance contract (BRITEVEX.Contracts.Balance.IBalance), implemented by 125's
// UserScore Balance.
namespace BRITEVEX.Contracts.Balance
{
    public interface IBalance
    {
        double RealBalance { get; }

        /// <summary>The balance shown to the player.</summary>
        double DisplayBalance { get; }

        /// <summary>The part of the real balance not shown yet.</summary>
        double Delta { get; }

        /// <summary>The shown balance less the part of it reserved (125's coin fly animation counts from it).</summary>
        double DisplayBalanceWithoutReservedDelta { get; }

        /// <summary>Raised with the shown balance before and after each change.</summary>
        event System.Action<double, double> Changed;

        /// <summary>Raised when the balance is updated.</summary>
        event System.Action Updated;

        void SetRealBalance(double realBalance);

        /// <summary>Takes coins from the balance (a bet) and shows it.</summary>
        void DecreaseBalance(double delta);

        /// <summary>Adds coins to the balance and shows them.</summary>
        void IncreaseBalance(double coins);

        /// <summary>Sets the real balance without telling anyone, with the part of it still to be shown (the delta) grown by delta.</summary>
        void SetRealBalanceSilent(double realBalance, double delta);

        /// <summary>Shows delta of the part still to be shown.</summary>
        void DecreaseDelta(double delta);

        /// <summary>Sets the real balance without telling anyone; UpdateBalance shows it.</summary>
        void SetRealBalanceSilent(double realBalance);

        /// <summary>Shows the real balance (nothing of it is left to be shown).</summary>
        void UpdateBalance();

        /// <summary>The real balance less the part of it reserved (coins of a completed set or album not yet shown).</summary>
        double RealBalanceWithoutReservedDelta { get; }

        /// <summary>Holds value of the balance back under the key (a set's or album's id) until it is released.</summary>
        void ReserveBalance(string key, double value);

        /// <summary>Lets go of what was reserved under the key.</summary>
        void ReleaseBalance(string key);

        /// <summary>Drops the part still to be shown, without telling anyone.</summary>
        void ResetDeltaSilent();
    }
}
