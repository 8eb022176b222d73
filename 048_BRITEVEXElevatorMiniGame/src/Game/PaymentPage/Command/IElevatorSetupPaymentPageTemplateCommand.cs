/*
 * Command that sets up the payment page template asynchronously and can be cancelled by a token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command
{
    internal interface IElevatorSetupPaymentPageTemplateCommand
    {
        Task<Unit> Execute(CancellationToken token);
    }
}
