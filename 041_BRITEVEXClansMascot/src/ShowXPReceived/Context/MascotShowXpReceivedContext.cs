/*
 * Holds the message's title, XP amount and clan id. All three are set once in the constructor and
 * have no setters.
 */
namespace BRITEVEX.ClansMascot.ShowXPReceived.Context
{
    public class MascotShowXpReceivedContext : IMascotShowXpReceivedContext
    {
        public string Title { get; }
        public long Amount { get; }
        public string ClanId { get;}

        public MascotShowXpReceivedContext(string title, long amount, string clanId)
        {
            Title = title;
            Amount = amount;
            ClanId = clanId;
        }
    }
}
