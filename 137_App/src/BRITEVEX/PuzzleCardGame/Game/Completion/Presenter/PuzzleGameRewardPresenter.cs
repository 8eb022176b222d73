/*
 * Fills the skinned reward screen from the reward interactor: the summed coins, the benefits when
 * the skin supports them, and a view state chosen from what was won. It then shows the screen as a
 * modal. The state completes on whichever comes first, a collect tap or the modal's task
 * finishing, and disposal unhooks the collect handler.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.Game.Benefits.View;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Completion.Interactor;
using BRITEVEX.PuzzleCardGame.Game.Completion.View;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.Completion.Presenter
{
    /// <summary>
    /// The round's last state (PuzzleMinigameFSM, once the prizes are collected): the reward screen, skinned, with the
    /// coins and the other prizes won; completes when the player collects or the screen closes.
    /// </summary>
    public class PuzzleGameRewardPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IPuzzleGameRewardViewProvider _viewProvider;
        private readonly IPuzzleGameRewardInteractor _interactor;
        private readonly IPuzzleGameSkin _gameSkin;
        /// <summary>
        /// Set only in OnInitialize, so it stays null if the presenter is disposed before
        /// initializing.
        /// </summary>
        private IPuzzleGameRewardView _view;

        public PuzzleGameRewardPresenter(IViewContext viewContext, IPuzzleGameRewardViewProvider viewProvider,
            IPuzzleGameRewardInteractor interactor, IPuzzleGameSkin gameSkin)
        {
            _viewContext = viewContext;
            _viewProvider = viewProvider;
            _interactor = interactor;
            _gameSkin = gameSkin;
        }

        protected override Task OnInitialize()
        {
            _view = _viewProvider.GetCurrentView();
            _view.InitializeSkin(_gameSkin);
            _view.SetRewardCoins(new StaticFormatterShort("#,0").Format(_interactor.RewardCoins));
            // The view holds its benefits only for a skin with dynamic benefits (InitializeSkin makes them for it alone).
            if (_gameSkin.SupportDynamicBenefits)
            {
                // Makes one entry per benefit type, using the first reward's image URL and the
                // count of that type. Three benefits, two of one type and one of another, give two
                // entries with counts 2 and 1.
                var benefits = _interactor.RewardBenefits
                    .GroupBy(r => r.Type)
                    .Select(g => new PuzzleGameBenefitViewData(g.Key, g.First().RewardUrl, _interactor.GetBenefitCount(g.Key)))
                    .ToArray();
                _view.SetRewardBenefits(benefits, _gameSkin.IsRewardWithSeparator);
            }
            // Coins and benefits give CoinsAndBenefits, and benefits alone give Benefits.
            // Everything else falls to Coins, including a round that won nothing.
            _view.SetState(_interactor.HasCoins && _interactor.HasBenefits ? PuzzleGameRewardViewState.CoinsAndBenefits
                : _interactor.HasBenefits ? PuzzleGameRewardViewState.Benefits : PuzzleGameRewardViewState.Coins);
            _view.SetCollectButtonText(_gameSkin.CollectButtonText);
            _view.SetCollectButtonActive(true);
            _view.CollectClicked += Complete;

            // A modal that closes without a collect tap also ends the state. The continuation is
            // tied to DisposeToken, the same token passed to the modal.
            _viewContext.ShowModal(_view, DisposeToken).Then(_ => Complete(), DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // Guards against disposal before OnInitialize has assigned the view.
            if (_view != null)
            {
                _view.CollectClicked -= Complete;
            }
        }
    }
}
