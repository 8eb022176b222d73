// Stand-in for the framework's second currency (gems) benefit indication (BRITEVEX.Shared.Benefits.ISecondCurrencyBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface ISecondCurrencyBenefitIndication
    {
        void SetSecondCurrencyAmount(long amount);

        void SetSecondCurrencyDiscount(long wasAmount, double discountPercentage);
    }
}
