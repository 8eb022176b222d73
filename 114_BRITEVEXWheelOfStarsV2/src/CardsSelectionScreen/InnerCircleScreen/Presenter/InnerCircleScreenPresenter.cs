/*
 * Presenter that, on initialization, shows the inner-circle view through the view context only
 * when the interactor reports the feature as available, and completes afterwards. ShowPopup is
 * started without being awaited, so OnInitialize returns an already finished task while the popup
 * runs.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Presenter
{
    internal class InnerCircleScreenPresenter : PresenterBase
    {
        private readonly IInnerCircleScreenInteractor _interactor;
        private readonly IInnerCircleScreenView _view;
        private readonly IViewContext _viewContext;

        public InnerCircleScreenPresenter(IInnerCircleScreenInteractor interactor, IInnerCircleScreenView view, IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            // Complete is handed to Then together with DisposeToken, so the presenter completes
            // after the popup task rather than when OnInitialize returns.
            ShowPopup().Then(Complete, DisposeToken);
            
            
            return Task.CompletedTask;
        }

        protected override void OnDispose() { }

        private async Task ShowPopup()
        {
            // When the flag is false nothing is shown and the task finishes at once, so Complete
            // still follows.
            if(_interactor.IsInnerCircle)
                await _viewContext.Show(_view, DisposeToken, new GenericShowingBehavior<Monosyne.Scene.V3.AbstractNode> { Flags = ShowingBehaviorOptions.ToBack });
        }
    }
}
