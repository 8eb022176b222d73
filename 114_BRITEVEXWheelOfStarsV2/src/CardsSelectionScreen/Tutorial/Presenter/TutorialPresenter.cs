/*
 * Shows the choose-for-me tutorial view when the interactor reports it, processes the tutorial
 * step after the view's show task ends, and then completes. OnInitialize subscribes to the
 * choose-for-me event before returning TryToShowIntroScreen's task, so a selection while the
 * tutorial is on screen closes the view. OnDispose removes that handler.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Event;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Presenter
{
    internal class TutorialPresenter : PresenterBase
    {
        private readonly ITutorialView _view;
        private readonly ITutorialInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly ICardSelectionEventAggregator _cardSelectionEventAggregator;

        public TutorialPresenter(ITutorialView view, ITutorialInteractor interactor, 
            IViewContext viewContext, ICardSelectionEventAggregator cardSelectionEventAggregator)
        {
            _view = view;
            _interactor = interactor;
            _viewContext = viewContext;
            _cardSelectionEventAggregator = cardSelectionEventAggregator;
        }

        protected override Task OnInitialize()
        {
            _cardSelectionEventAggregator.ChooseForMeSelected.Subscribe(OnChooseForMeClicked);

            return TryToShowIntroScreen();
        }

        protected override void OnDispose()
        {
            _cardSelectionEventAggregator.ChooseForMeSelected.Unsubscribe(OnChooseForMeClicked);
        }

        private async Task TryToShowIntroScreen()
        {
            if (await _interactor.HasChooseForMeTutorial())
            {
                // Show, CompleteTutorial and Complete are chained with DisposeToken, so the step
                // is processed only after the show task ends and the presenter completes only
                // after that.
                await _viewContext.Show(_view, DisposeToken,
                        new GenericShowingBehavior<AbstractNode> { Flags = default(ShowingBehaviorOptions) })
                    .Then(CompleteTutorial, DisposeToken)
                    .Then(Complete, DisposeToken);
            }
            else
            {
                // Without the tutorial, nothing is shown and the presenter completes at once.
                Complete();
            }
        }

        private Task<bool> CompleteTutorial() => _interactor.CompleteChooseForMeTutorial();

        /// <summary>
        /// Runs through the aggregator subscription and closes the tutorial view when choose-for-me
        /// is selected.
        /// </summary>
        private void OnChooseForMeClicked()
        {
            _view.CloseView();
        }
    }
}
