/*
 * Prepares an item-received message from a messaging model; awaitable and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Command
{
    public interface IMascotItemReceivedMessagePrepareCommand
    {
        Task Execute(MascotItemMessagingModel messagingModel, CancellationToken stopToken);
    }
}
