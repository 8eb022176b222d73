/*
 * Shows the intro popup on initialization only when the interactor says it is needed. The
 * presenter completes at once when the intro is not needed, or when the shown popup finishes.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Presenter
{
    
    public class IntroScreenPresenter: PresenterBase
    {        
        private readonly IIntroScreenView _view;
        private readonly IIntroScreenInteractor _interactor;
        private readonly IViewContext _viewContext;
        
        public IntroScreenPresenter(
            IIntroScreenView view,
            IIntroScreenInteractor interactor,
            IViewContext viewContext)
        {
            _view = view;
            _interactor = interactor;
            _viewContext = viewContext;
        }
        
        protected override Task OnInitialize()
        {
            return TryToShowIntroScreen();
        }

        private async Task TryToShowIntroScreen()
        {
            // When the intro is not needed, the presenter completes without touching the view.
            if (!_interactor.IsNeedShowIntro())
            {
                Complete();
                return;
            }

            _view.SetActive();
            // SetActive moves the view's state machine into its show state before the context
            // displays it. Both the show and the completion continuation are tied to DisposeToken.
            await _viewContext.Show(_view, DisposeToken).Then(Complete, DisposeToken);
        }

        protected override void OnDispose()
        {
        }
    }
}
