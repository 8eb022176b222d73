using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter
{
    /// <summary>
    /// The board's background, for as long as the board is shown.
    /// </summary>
    public class BingoBoardBackgroundPresenter : PresenterBase
    {
        private readonly IBingoView _view;

        public BingoBoardBackgroundPresenter(IBingoView view)
        {
            _view = view;
        }

        protected override Task OnInitialize()
        {
            _view.SetDynamicBackground();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
