/*
 * Relays big and mega win notices between this client and the Ixtalor message service. Initialize
 * must run first: it stores the service and subscribes to BIG_WIN_MEGA_WIN_OCCURRED, and until
 * then SendUserGotBigMegaWin only logs a warning. Outgoing wins are checked against
 * BigWinTypes.AllTypes and tagged with the session's user id. Incoming wins are built into models,
 * dropped if empty or if they belong to the current user, and raised as BigMegaWinOccurredOverall
 * on the game thread.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using BRITEVEX.SocialLift.Api.Models.BigMegaWin;
using XLog;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Contracts;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftBigMegaWinService : ISocialLiftBigMegaWinService
    {
        /// <summary>
        /// Starts with an empty handler, so raising it never needs a null check.
        /// </summary>
        public event Action<SocialLiftBigMegaWinOccurredModel> BigMegaWinOccurredOverall = model => { };
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftBigMegaWinService");

        private IIxtalorService _ixtalorService;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private IGameSession _gameSession;

        /// <summary>
        /// Stays empty until Initialize, so calling Dispose before Initialize disposes nothing.
        /// </summary>
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];
        private SocialLiftBigMegaWinOccurredModelBuilder _bigMegaWinOccurredModelBuilder;

        public SocialLiftBigMegaWinService(IThreadEnvironment gameThreadEnvironment, IGameSession gameSession, SocialLiftBigMegaWinOccurredModelBuilder bigMegaWinOccurredModelBuilder)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _gameSession = gameSession;
            _bigMegaWinOccurredModelBuilder = bigMegaWinOccurredModelBuilder;
        }

        public void Dispose()
        {
            _ixtalorSubscriptions.DisposeAll();
        }

        public void Initialize(IIxtalorService ixtalorService)
        {
            _ixtalorService = ixtalorService;
            _ixtalorSubscriptions = new[]
            {
                _ixtalorService.Subscribe(OnBigMegaWinOccurred, "BIG_WIN_MEGA_WIN_OCCURRED", typeof(SocialLiftBigMegaWinOccurredDto))
            };
        }

        public Task SendUserGotBigMegaWin(UserGotBigMegaWinDto dto, CancellationToken cancellationToken)
        {
            if (_ixtalorService != null)
            {
                // A win type outside BigWinTypes.AllTypes is not sent. The caller still gets a
                // completed task, and an attached debugger breaks here.
                if (BigWinTypes.AllTypes.Contains(dto.WinType))
                {
                    var requestDto = new SocialLiftBigMegaWinOccurredDto
                    {
                        userId = _gameSession.UserId,
                        type = dto.WinType
                    };

                    return _ixtalorService.Send("BIG_WIN_MEGA_WIN_OCCURRED", requestDto, cancellationToken);
                }

                Log.Warn("Try to send not correct type:" + dto.WinType);
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                return Task.CompletedTask;
            }

            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }

        private void OnBigMegaWinOccurred(object dto)
        {
            SocialLiftBigMegaWinOccurredModel data = _bigMegaWinOccurredModelBuilder.Build(dto as SocialLiftBigMegaWinOccurredDto);
            // The object cast forces a reference comparison with the shared Empty instance,
            // regardless of any == overload on the model type.
            if ((object)data == SocialLiftBigMegaWinOccurredModel.Empty)
            {
                return;
            }

            // Wins by the current user are skipped, so only other players' wins reach the event.
            if (data.UserId == _gameSession.UserId)
            {
                return;
            }

            _gameThreadEnvironment.MarshalAsync(() => BigMegaWinOccurredOverall(data));
        }
    }
}
