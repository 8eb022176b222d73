/*
 * Service contract whose CreatePaymentPage takes no arguments or token and reports success as a
 * bool.
 */
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Payments.Service
{
public interface IXHuntPaymentsService
{
Task<bool> CreatePaymentPage();
}
}
