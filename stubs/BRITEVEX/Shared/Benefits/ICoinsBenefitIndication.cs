// Stand-in for the framework's coins benefit indication (BRITEVEX.Shared.Benefits.ICoinsBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface ICoinsBenefitIndication
    {
        void SetCoinsAmount(long amount);
    }
}
