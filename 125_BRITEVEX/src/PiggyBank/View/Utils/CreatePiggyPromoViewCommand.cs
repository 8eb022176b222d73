/*
 * Creates the piggy promo badge view asynchronously, attaches it under the given parent and
 * returns a presenter wrapped around it as an IPiggyPromotionView.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.PiggyBank.View.Promo;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.PiggyBank.View.Utils
{
    public class CreatePiggyPromoViewCommand
    {
        private readonly IPresenterFactory        _presenterFactory;
        private readonly UIFactory                _uiFactory;

        public CreatePiggyPromoViewCommand(IPresenterFactory presenterFactory, UIFactory uiFactory)
        {
            _presenterFactory       = presenterFactory;
            _uiFactory              = uiFactory;
        }

        public async Task<IPiggyPromotionView> Execute(CancellationToken stopToken, ContainerNode parent)
        {
            var promoView = await _uiFactory.CreateAndInitializeAsync<PiggyPromoView>(stopToken);
            
            // If cancellation was requested during creation, or creation produced no view, the
            // view is disposed when it is disposable and null is returned. Nothing is added to the
            // parent, so callers must handle a null result.
            if (stopToken.IsCancellationRequested || promoView == null)
            {
                (promoView as System.IDisposable)?.Dispose();
                return null;
            }
            
            parent.AddChild(promoView);

            return _presenterFactory.Create<PiggyPromoViewPresenter,IPiggyPromoView>(promoView);
        }
    }
}
