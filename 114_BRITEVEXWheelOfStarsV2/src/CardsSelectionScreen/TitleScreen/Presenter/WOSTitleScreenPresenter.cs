/*
 * Drives the title popup. It asks the interactor for the title state, puts the view into the
 * matching state, shows it, and then completes the presenter. OnInitialize starts this work
 * without awaiting it and returns a completed task, so initialization finishes before the popup
 * appears. Complete is chained through Then with DisposeToken.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Model;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.View;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Presenter
{
    internal class WOSTitleScreenPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IWOSTitleScreenView _titleScreenView;
        private readonly IWOSTitleScreenInteractor _titleScreenInteractor;

        public WOSTitleScreenPresenter(IViewContext viewContext, IWOSTitleScreenView titleScreenView, 
            IWOSTitleScreenInteractor titleScreenInteractor)
        {
            _viewContext = viewContext;
            _titleScreenView = titleScreenView;
            _titleScreenInteractor = titleScreenInteractor;
        }

        protected override Task OnInitialize()
        {
            TryToShowTitleScreen().Then(Complete, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose() {}

        /// <summary>
        /// Show is awaited, so for Enough and NotEnough the returned task ends only after the
        /// popup's show task ends. Each state setter runs before Show, so the view opens already in
        /// that state.
        /// </summary>
        private async Task<Unit> TryToShowTitleScreen()
        {
            switch (_titleScreenInteractor.GetTitleScreenState())
            {
                case WOSTitleScreenState.Enough:
                    _titleScreenView.SetEnoughState();
                    await _viewContext.Show(_titleScreenView, DisposeToken, ShowingBehaviors<AbstractNode>
                        .DefaultShowingBehavior());
                    break;

                case WOSTitleScreenState.NotEnough:
                    _titleScreenView.SetNotEnoughState();
                    await _viewContext.Show(_titleScreenView, DisposeToken, ShowingBehaviors<AbstractNode>
                        .DefaultShowingBehavior());
                    break;

                // Empty shows nothing and calls Complete here, and the Then continuation in
                // OnInitialize calls Complete again. Any other enum value falls through without
                // showing anything.
                case WOSTitleScreenState.Empty:
                    Complete();
                    break;
            }

            return Unit.Nothing;
        }
    }
}
