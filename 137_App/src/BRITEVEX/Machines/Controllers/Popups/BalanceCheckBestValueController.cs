using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Machines.Controllers.Popups
{
    /// <summary>The best-value out-of-coins flow: the not-enough-coins popup first, then, unless coins were bought there,
    /// the piggy bank's offer (as the composite-bet flow offers them).</summary>
    public class BalanceCheckBestValueController : BalanceCheckControllerBase
    {
        public BalanceCheckBestValueController(IUIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory)
            : base(uiFactory, overlayFactory, commandFactory)
        {
        }

        protected override async Task<bool> OfferCoins() => await OfferPurchase() || (IsControllerAlive && await OfferPiggyBank());
    }
}
