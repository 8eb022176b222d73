using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    /// <summary>
    /// The round's first state (PuzzleMinigameFSM, given the screen's intro): shows the top coin prize, the start
    /// button's text and, for skins that list them, the other prizes; completes when the player taps the start button,
    /// sliding the screen to its table.
    /// </summary>
    public class PuzzleMinigameIntroPresenter : PresenterBase
    {
        private readonly IPuzzleGameIntroView _introView;
        private readonly IPuzzleMinigameItemsView _itemsView;
        private readonly IPuzzleMinigameIntroInteractor _interactor;
        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleMinigameIntroPresenter(IPuzzleGameIntroView introView, IPuzzleMinigameItemsView itemsView,
            IPuzzleMinigameIntroInteractor interactor, IPuzzleGameSkin gameSkin)
        {
            _introView = introView;
            _itemsView = itemsView;
            _interactor = interactor;
            _gameSkin = gameSkin;
        }

        protected override Task OnInitialize()
        {
            _introView.SetCoins(new StaticFormatterShort("#,0").Format(_interactor.MaxWinCoins));
            _introView.SetGetStartedBtnText(_gameSkin.GetStarted);
            if (_gameSkin.IntroWithRewards)
            {
                _introView.SetRewards(_interactor.Rewards);
            }

            _introView.GetStartedClicked += OnGetStartedClicked;
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _introView.GetStartedClicked -= OnGetStartedClicked;
        }

        private async void OnGetStartedClicked()
        {
            _introView.GetStartedClicked -= OnGetStartedClicked;
            await _itemsView.SlideToCoinsState();
            Complete();
        }
    }
}
