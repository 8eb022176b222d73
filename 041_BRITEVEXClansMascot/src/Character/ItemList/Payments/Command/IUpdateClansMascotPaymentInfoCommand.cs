/*
 * Declares a cancellable command whose task reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Character.ItemList.Payments.Command
{
    public interface IUpdateClansMascotPaymentInfoCommand
    {
        Task<bool> Execute(CancellationToken stopToken);
    }
}
