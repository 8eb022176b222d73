using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Cache;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Helper;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor
{
    /// <summary>
    /// Loads the running board for an indication and counts down to its end: BingoTimerTick with the time left,
    /// BingoTimerExpired when it ends. Loads after the first take the cached answer for a random part of a minute,
    /// so that indications do not all ask the server at once.
    /// </summary>
    public class BingoIndicationInteractor : IBingoIndicationInteractor, IDisposable
    {
        private const float MaxCacheTimeToLiveMillis = 60000;
        private const string AssetsTag = "scbingo_widget";

        private readonly IBingoIndicationLoader _bingoIndicationLoader;
        private readonly CountDownTimer _bingoTimer;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IDateTimeService _dateTimeService;
        private readonly IRandomGenerator _randomGenerator;
        private readonly CancellationTokenSource _dispose = new CancellationTokenSource();
        private bool _loaded;

        public BingoIndicationInteractor(IBingoIndicationLoader bingoIndicationLoader, CountDownTimer bingoTimer,
            IRemoteAssetsHandler assetsHandler, IDateTimeService dateTimeService, IRandomGenerator randomGenerator)
        {
            _bingoIndicationLoader = bingoIndicationLoader;
            _bingoTimer = bingoTimer;
            _assetsHandler = assetsHandler;
            _dateTimeService = dateTimeService;
            _randomGenerator = randomGenerator;
            _bingoTimer.Tick += OnTick;
            _bingoTimer.Expire += OnExpire;
        }

        public event Action<TimeSpan> BingoTimerTick = _ => { };
        public event Action BingoTimerExpired = () => { };

        public Task<bool> LoadBingoAssets() => _assetsHandler.RequestAndWait(AssetsTag, _dispose.Token);

        public async Task<bool> LoadBingoIndication()
        {
            var board = OnCurrentBoardUpdated(await _bingoIndicationLoader.LoadBingoBoard(_dispose.Token, _loaded,
                _randomGenerator.Generate(MaxCacheTimeToLiveMillis)));
            _loaded = true;
            if (board == null || board.endAt <= _dateTimeService.UtcNow())
            {
                _bingoTimer.Stop();
                return false;
            }

            _bingoTimer.ResetAndStart(board.endAt);
            return true;
        }

        /// <summary>
        /// The board just loaded, for a subclass to look at; the board returned is the one shown.
        /// </summary>
        protected virtual BingoBoardDto OnCurrentBoardUpdated(BingoBoardDto board) => board;

        public void Dispose()
        {
            _dispose.Cancel();
            _bingoTimer.Tick -= OnTick;
            _bingoTimer.Expire -= OnExpire;
            _bingoTimer.Stop();
        }

        private void OnTick(TimeSpan left) => BingoTimerTick(left);

        private void OnExpire() => BingoTimerExpired();
    }
}
