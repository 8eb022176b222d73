/*
 * Command that opens the shiny offer at a given price and can be cancelled by a token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Command
{
    internal interface IOpenShinyOfferCommand
    {
        Task<Unit> Execute(double price, CancellationToken token);
    }
}
