/*
 * Runs the XP-received flow from an XP message info; awaitable and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Contracts;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Command
{
    
    
    public interface IMascotXpReceivedRootCommand
    {
        Task Execute(ClansMascotXpMessageInfo info, CancellationToken stopToken);
    }
}
