/*
 * Drives the optional rounds-left label. When a view is injected, initialization either hides the
 * label, for players with paid picks on skins that disallow it, or shows it with a count-based
 * text. With no view it does nothing.
 */
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View;
using BRITEVEX.TextResources;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Presenter
{
    /// <summary>
    /// Presenter that shows how many purchase rounds are left on the out of picks screen.
    /// </summary>
    public class PuzzleGameOutOfPicksRoundsLeftPresenter : PresenterBase
    {
        private readonly IPuzzleGameOutOfPicksRoundsLeftInteractor _interactor;

        private readonly IPuzzleGameOutOfPicksRoundsLeftView _roundsLeftView;
        
        private readonly IPuzzleGameSkin _gameSkin;

        /// <summary>
        /// The view defaults to null, so layouts without the label can still build this presenter.
        /// </summary>
        public PuzzleGameOutOfPicksRoundsLeftPresenter(IPuzzleGameOutOfPicksRoundsLeftInteractor interactor, IPuzzleGameSkin gameSkin, IPuzzleGameOutOfPicksRoundsLeftView? roundsLeftView = null)
        {
            _interactor = interactor;
            _roundsLeftView = roundsLeftView;
            _gameSkin = gameSkin;
        }

        protected override Task OnInitialize()
        {
            if (_roundsLeftView != null)
            {
                if (_interactor.HasPaidPicks && !_gameSkin.IsRoundsLeftLabelAailableForPaidROOP)
                {
                    _roundsLeftView.SetRoundsLeftActive(false);
                }
                else
                {
                    _roundsLeftView.SetRoundsLeftActive(true);
                    SetText(_interactor.PurchasesLeft);
                }
            }

            return Task.CompletedTask;
        }

        private void SetText(int purchasesLeft)
        {
            int plural = purchasesLeft;
            // HandlePlural picks between the single and plural resource by the count, and the same
            // count is then formatted into the chosen string.
            string roundsText = string.Format(StringUtils.HandlePlural(plural, AppResources.Puzzlegame_Shiny_OutOfPicks_RoundsLeft_Single, AppResources.Puzzlegame_Shiny_OutOfPicks_RoundsLeft_Plural), plural);
            _roundsLeftView.SetRoundsLeft(roundsText);
        }

        protected override void OnDispose()
        {
        }
    }
}
