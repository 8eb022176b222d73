/*
 * Runs the out-of-coins flow with the piggy bank's offer as its only step; the base class then
 * completes with Continue or Close.
 */
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Machines.Controllers.Popups
{
    /// <summary>The out-of-coins flow of the piggy-only segment: the piggy bank's offer alone.</summary>
    public class BalanceCheckOnlyPiggyController : BalanceCheckControllerBase
    {
        public BalanceCheckOnlyPiggyController(IUIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory, commandFactory)
        {
        }

        /// <summary>
        /// No purchase popup comes first, so a declined piggy offer goes straight to the base's bet
        /// lowering, when that is flagged.
        /// </summary>
        protected override Task<bool> OfferCoins() => OfferPiggyBank();
    }
}
