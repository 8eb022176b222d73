// Stand-in for the framework's cards benefit indication (BRITEVEX.Shared.Benefits.ISlotoCardsBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface ISlotoCardsBenefitIndication
    {
        void ShowSlotoCards(int rareness, int count, int totalCount);

        void HideSlotoCardsIndication();
    }
}
