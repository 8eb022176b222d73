/*
 * Fills the board's info panel once, when the presenter starts, from the interactor's current
 * board; nothing is refreshed afterwards.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter.Dto;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter
{
    /// <summary>
    /// The board's info panel: the time left and the prizes of a line and of the full card.
    /// </summary>
    public class BingoInfoPresenter : PresenterBase
    {
        private readonly IBingoInfoView _view;
        private readonly IBingoInfoInteractor _interactor;

        public BingoInfoPresenter(BingoInfoPresenterParams parameters, IBingoInfoView view, IBingoInfoInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Time left is passed as ticks; with no current board it is zero.
            _view.SetTimeLeft(TimeFormatter.FormatTimeToEnd(_interactor.TimeLeft.Ticks, "days", "day"));
            // Only the first line reward is shown, taken in the server's order; with no line
            // combinations the line prize keeps its scene text.
            var line = _interactor.LineRewards.FirstOrDefault();
            if (line != null)
            {
                // N0 groups thousands and rounds away the decimals: 1234567.6 coins shows as
                // 1,234,568 under a culture that groups with commas.
                _view.SetLinePrize(line.Coins.ToString("N0"));
            }

            if (_interactor.FullReward != null)
            {
                _view.SetFullPrize(_interactor.FullReward.Coins.ToString("N0"));
            }

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
