/*
 * Command contract whose cancellable Execute loads paid rewards and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Payments.Commands
{
public interface IXHuntLoadPaidRewardsCommand
{
Task<bool> Execute(CancellationToken token);
}
}
