/*
 * Applies on-fire level changes received over the ixtalor service to the room's user models.
 * Initialize runs only when the SocialLiftOnFire flag is on; it keeps the room service and
 * subscribes to "ON_FIRE_LEVEL_CHANGED". Each non-empty payload is handled in the game thread
 * environment. A user still present in the room gets a rebuilt character model that carries the
 * new level, stored back into the room model. ChangedOnFireLevel is then raised either way.
 * Dispose releases the subscription.
 */
using System;
using System.Threading;
using Autofac;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using BRITEVEX.SocialLift.Api.Models.OnFire;
using BRITEVEX.SocialLift.Character.Model.Builders;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftOnFireService : ISocialLiftOnFireService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftOnFireService", null);

        /// <summary>
        /// Overwritten with the feature flag's value on every Initialize call.
        /// </summary>
        private bool _isAvailable;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IFeatureProvider _featureProvider;
        private IIxtalorService _ixtalorService;
        private ISocialLiftRoomService _roomService;
        private SocialLiftOnFireChangedModelBuilder _onFireChangedModelBuilder;
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];

        public event Action<SocialLiftOnFireLevelChangedModel> ChangedOnFireLevel = delegate { };

        public bool IsAvailable
        {
            get { return _isAvailable; }
        }

        public SocialLiftOnFireService(
            IThreadEnvironment gameThreadEnvironment,
            IFeatureProvider featureProvider,
            SocialLiftOnFireChangedModelBuilder onFireChangedModelBuilder)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _featureProvider = featureProvider;
            _onFireChangedModelBuilder = onFireChangedModelBuilder;
        }

        public void Initialize(
            IIxtalorService ixtalorService,
            ISocialLiftRoomService roomService,
            CancellationToken token)
        {
            _isAvailable = _featureProvider.IsFeatureIdEnabled(GameFeatureString.SocialLiftOnFire);
            if (!_isAvailable)
            {
                return;
            }

            // The room service is kept only when the feature is enabled, which is also the only
            // case in which the handler can be subscribed and later use it.
            _roomService = roomService;
            _ixtalorService = ixtalorService;

            _ixtalorSubscriptions = new[]
            {
                _ixtalorService.Subscribe(OnFireLevelChanged, "ON_FIRE_LEVEL_CHANGED", typeof(SocialLiftReceivedOnFireDto))
            };
        }

        private void OnFireLevelChanged(object dto)
        {
            SocialLiftOnFireLevelChangedModel model = _onFireChangedModelBuilder.Build(dto as SocialLiftReceivedOnFireDto);

            // Empty is a sentinel compared by reference. It is what the builder yields for
            // payloads it cannot use, including a null from a failed cast.
            if (!ReferenceEquals(model, SocialLiftOnFireLevelChangedModel.Empty))
            {
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    // The room lookup happens inside the marshaled action, so RoomModel is read
                    // and written in the game thread environment. An absent user skips the update,
                    // but the event below still fires.
                    if (_roomService.RoomModel.IsUserExistInRoom(model.UserId))
                    {
                        // The builder is seeded from the user's current model, and only the
                        // on-fire level is applied before the result is stored back.
                        var builder = new CharacterModelBuilder(_roomService.RoomModel.Users[model.UserId]);
                        builder = builder.WithOnFireLevel(model.Level);

                        var userModel = builder.Build();
                        _roomService.RoomModel.StoreUserModel(userModel);
                    }
                    ChangedOnFireLevel(model);

                });
            }

        }

        /// <summary>
        /// Releases the subscription if Initialize made one; otherwise it disposes the initial
        /// empty array.
        /// </summary>
        public void Dispose()
        {
            _ixtalorSubscriptions.DisposeAll();
        }
    }
}
