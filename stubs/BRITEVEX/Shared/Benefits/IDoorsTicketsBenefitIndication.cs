// Stand-in for the framework's doors tickets benefit indication (BRITEVEX.Shared.Benefits.IDoorsTicketsBenefitIndication).
namespace BRITEVEX.Shared.Benefits
{
    public interface IDoorsTicketsBenefitIndication
    {
        void SetDoorsTicketsAmount(int amount);
    }
}
