using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Expired.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Expired.Presenter
{
    /// <summary>
    /// A new board replaced the one that ran out: the board is shown, and the server told the player took it.
    /// </summary>
    public class BingoExpiredPresenter : PresenterBase
    {
        private readonly IBingoExpiredInteractor _interactor;

        public BingoExpiredPresenter(BingoExpiredPresenterParams parameters, IBingoExpiredInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override async Task OnInitialize()
        {
            await _interactor.AcceptNewBoard();
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
