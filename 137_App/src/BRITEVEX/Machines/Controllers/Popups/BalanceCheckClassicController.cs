using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Machines.Controllers.Popups
{
    /// <summary>The classic out-of-coins flow: the not-enough-coins popup, whose Buy Coins opens the payment page.</summary>
    public class BalanceCheckClassicController : BalanceCheckControllerBase
    {
        public BalanceCheckClassicController(IUIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory, commandFactory)
        {
        }

        protected override Task<bool> OfferCoins() => OfferPurchase();
    }
}
