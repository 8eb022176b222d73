// Stand-in for the framework's club points benefit indication (BRITEVEX.Shared.Benefits.ISlotoClubBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface ISlotoClubBenefitIndication
    {
        void ShowSlotoClubIndication(double pointsAmount);

        void HideSlotoClubIndication();
    }
}
