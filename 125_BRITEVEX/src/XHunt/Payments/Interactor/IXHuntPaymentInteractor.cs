/*
 * Contract exposing the pass payment page view model and a cancellable Purchase that reports
 * success as a bool.
 */
using BRITEVEX.XHunt.Payments.Model;
using BRITEVEX.XHunt.Payments.Presenter;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Payments.Interactor
{
public interface IXHuntPaymentInteractor
{
XHuntPassPaymentViewModel PageViewModel { get; }

Task<bool> Purchase(CancellationToken token);
}
}
