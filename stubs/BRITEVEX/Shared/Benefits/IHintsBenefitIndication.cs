// Stand-in for the framework's hints benefit indication (BRITEVEX.Shared.Benefits.IHintsBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface IHintsBenefitIndication
    {
        void SetHintsAmount(long amount);
    }
}
