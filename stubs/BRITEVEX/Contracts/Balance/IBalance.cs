// Stand-in for the framework's player balance contract (BRITEVEX.Contracts.Balance.IBalance), implemented by 125's
// UserScore Balance.
namespace BRITEVEX.Contracts.Balance
{
    public interface IBalance
    {
        double RealBalance { get; }

        void SetRealBalance(double realBalance);
    }
}
