using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Welcome.Presenter
{
    /// <summary>
    /// The player's first visit to the board: the introduction is marked seen on the server, then the board opens.
    /// </summary>
    public class BingoWelcomePresenter : PresenterBase
    {
        private readonly IBingoIntroductionScreenService _introductionScreenService;

        public BingoWelcomePresenter(IBingoIntroductionScreenService introductionScreenService)
        {
            _introductionScreenService = introductionScreenService;
        }

        protected override async Task OnInitialize()
        {
            await _introductionScreenService.SetIntroductionScreenSeen();
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
