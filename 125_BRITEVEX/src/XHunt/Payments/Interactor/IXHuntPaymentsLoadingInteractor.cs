/*
 * Cancellable loading contract that yields an XHuntPaymentLoadingResult rather than a bare bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Payments.Interactor
{
public interface IXHuntPaymentsLoadingInteractor
{
Task<XHuntPaymentLoadingResult> Load(CancellationToken token);
}
}
