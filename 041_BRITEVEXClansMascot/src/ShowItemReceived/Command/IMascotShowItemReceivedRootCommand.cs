/*
 * Runs the item-received flow from a context; cancellation comes from the context's StopToken.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Command
{
    public interface IMascotShowItemReceivedRootCommand
    {
        Task Execute(IMascotShowItemReceivedContext context);
    }
}
