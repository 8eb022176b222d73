/*
 * Shows the celebration popup modally with the choices the interactor reports as posted, and
 * completes the presenter once the popup closes. OnInitialize subscribes to Closed before the
 * popup is shown, and OnDispose removes that handler.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ChoosePromo.Interactors;
using BRITEVEX.ChoosePromo.View;
using BRITEVEX.Viper;
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.ChoosePromo.Presenter
{
    public class CelebrationPresenter: PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly ICelebrationPopupView _celebrationPopupView;
        private readonly IChoosePromoInteractor _choosePromoInteractor;

        public CelebrationPresenter(IViewContext viewContext, ICelebrationPopupView celebrationPopupView, IChoosePromoInteractor choosePromoInteractor)
        {
            _viewContext = viewContext;
            _celebrationPopupView = celebrationPopupView;
            _choosePromoInteractor = choosePromoInteractor;
        }
        
        protected override Task OnInitialize()
        {
            _celebrationPopupView.Closed += OnClosed;
            // The second argument is false here, whereas the choose-promo presenter passes the
            // poll's hasDefaultChoices flag to the same kind of call.
            _celebrationPopupView.SetChoices(_choosePromoInteractor.PostedChoices.ToArray(), false);
            _viewContext.ShowModal(_celebrationPopupView, DisposeToken );
            return TaskUtils.CompletedTask;
        }

        private void OnClosed(OperationResult<Unit> result)
        {
            // The close result is not inspected, so any close completes the presenter.
            Complete();
        }

        protected override void OnDispose()
        {
            _celebrationPopupView.Closed -= OnClosed;
        }
    }
}
