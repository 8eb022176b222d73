/*
 * Carries the social bonus game between this client and Ixtalor. It sends the user's readiness and
 * item picks, and turns incoming trigger, play and cannot-start messages into events raised on the
 * game thread. Initialize must run before sending; until then both send methods only log a warning
 * and return a completed task. Incoming payloads pass through model builders created in the
 * constructor, and empty models are dropped.
 */
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.SocialLift.Api.Dtos.Request;
using BRITEVEX.SocialLift.Api.Dtos.Response.BonusGame;
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using XLog;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Api.Models.BonusGame;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftBonusGameService : ISocialLiftBonusGameService
    {
        /// <summary>
        /// The events start with empty handlers, so they are raised without null checks.
        /// </summary>
        public event Action<SocialBonusTriggeredModel> WonBonusGame = model => { };
        public event Action<SocialBonusPlayModel> PlayBonusGame = model => { };
        public event Action BonusGameCantBeStarted = () => { };

        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftBonusGameService");

        private readonly SocialBonusPlayModelBuilder _playModelBuilder;
        private readonly SocialBonusTriggeredModelBuilder _triggerModelBuilder;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IGameSession _gameSession;
        private IIxtalorService _ixtalorService;
        /// <summary>
        /// Stays empty until Initialize, so calling Dispose before Initialize has nothing to
        /// release.
        /// </summary>
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];

        public SocialLiftBonusGameService(IThreadEnvironment gameThreadEnvironment, IGameSession gameSession)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _gameSession = gameSession;
            _playModelBuilder = new SocialBonusPlayModelBuilder();
            _triggerModelBuilder = new SocialBonusTriggeredModelBuilder();
        }

        public void Dispose()
        {
            _ixtalorSubscriptions.DisposeAll();
        }

        public void Initialize(IIxtalorService ixtalorService)
        {
            _ixtalorService = ixtalorService;
            // SOCIAL_BONUS_CANT_BE_STARTED is subscribed with SubscribeSimple and a parameterless
            // handler, because no payload is read for it.
            _ixtalorSubscriptions = new[]
            {
                _ixtalorService.Subscribe(OnUserTriggeredSocialBonus, "USER_TRIGGERED_SOCIAL_BONUS", typeof(SocialBonusTriggeredDto)),
                _ixtalorService.Subscribe(OnUserStartSocialBonus, "USER_PLAY_SOCIAL_BONUS", typeof(SocialBonusPlayDto)),
                _ixtalorService.SubscribeSimple(OnSocialBonusCantBeStarted, "SOCIAL_BONUS_CANT_BE_STARTED"),
            };
        }

        private void OnSocialBonusCantBeStarted()
        {
            // Raised on the game thread like the other events, even though the message carries no
            // data.
            _gameThreadEnvironment.MarshalAsync(() => { BonusGameCantBeStarted();});
        }

        public Task SendUserReadyForBonus(string bonusType, CancellationToken cancellationToken)
        {
            if (_ixtalorService != null)
            {
                // The ready request is tagged with the session's user id alongside the bonus type.
                var requestDto = new SocialLiftUserReadyForBonusDto
                {
                    userId = _gameSession.UserId,
                    bonusType = bonusType
                };

                return _ixtalorService.Send("USER_READY_FOR_SOCIAL_BONUS", requestDto, cancellationToken);
            }

            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }

        public Task SendUserSelectedItem(string bonusType, int itemId, CancellationToken cancellationToken)
        {
            if (_ixtalorService != null)
            {
                // Unlike the ready request, the item selection carries only the bonus type and
                // item id, with no user id.
                var requestDto = new SocialLiftUserSelectedItemDto
                {
                    bonusType = bonusType,
                    itemId = itemId
                };

                return _ixtalorService.Send("USER_SELECTED_ITEM", requestDto, cancellationToken);
            }

            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }

        private void OnUserStartSocialBonus(object dto)
        {
            // A payload of another type reaches the builder as null. Models that report IsEmpty
            // are dropped before anything is marshalled to the game thread.
            SocialBonusPlayModel playModel = _playModelBuilder.Build(dto as SocialBonusPlayDto);
            if (playModel.IsEmpty)
            {
                return;
            }

            _gameThreadEnvironment.MarshalAsync(() => PlayBonusGame(playModel));
        }

        private void OnUserTriggeredSocialBonus(object dto)
        {
            // Follows the same build, empty check and marshal steps as the play handler, but
            // raises WonBonusGame for a triggered bonus.
            SocialBonusTriggeredModel triggerModel = _triggerModelBuilder.Build(dto as SocialBonusTriggeredDto);
            if (triggerModel.IsEmpty)
            {
                return;
            }

            _gameThreadEnvironment.MarshalAsync(() => WonBonusGame(triggerModel));
        }
    }
}
