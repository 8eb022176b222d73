/*
 * Inputs for the XP popup: a title, a long amount, and the clan id.
 */
namespace BRITEVEX.ClansMascot.ShowXPReceived.Context
{
    
    public interface IMascotShowXpReceivedContext
    {
        string Title { get; }
        long Amount { get; }
        string ClanId { get; }
    }
}
