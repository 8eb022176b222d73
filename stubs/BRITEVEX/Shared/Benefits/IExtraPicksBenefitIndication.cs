// Stand-in for the framework's extra picks benefit indication (BRITEVEX.Shared.Benefits.IExtraPicksBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface IExtraPicksBenefitIndication
    {
        void SetExtraPicksAmount(int amount);
    }
}
