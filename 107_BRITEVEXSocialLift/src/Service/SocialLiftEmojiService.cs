/*
 * Loads the emoji configuration and relays emoji messages between the ixtalor service and game
 * code. Initialize runs only when the SocialLiftEmoji feature is on. It fetches the config asset,
 * builds a model from it, and subscribes to the "EMOJI_HAS_SENT" topic. Each incoming payload is
 * built into a model, and non-empty results are raised through ReceivedEmoji via the game thread
 * environment. SendEmoji publishes on the same topic and works only after a successful Initialize.
 * IsAvailable and ConfigModel report the outcome of the last Initialize, and Dispose releases the
 * subscription.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using DynamicConfig;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Emoji.Model;
using BRITEVEX.SocialLift.Emoji.Model.Dto;
using BRITEVEX.SocialLift.Emoji.Model.ModelBuilder;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftEmojiService : ISocialLiftEmojiService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftEmojiService", null);

        private IIxtalorService _ixtalorService;
        private readonly IThreadEnvironment _gameThreadEnvironment;
        private IGameSession _gameSession;
        private SocialLiftReceivedEmojiModelBuilder _emojiModelBuilder;
        private readonly IFeatureProvider _featureProvider;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ISocialLiftEmojiConfigModelBuilder _socialLiftEmojiConfigModelBuilder;
        /// <summary>
        /// Stays null until Initialize builds a non-null config, and is assigned only together with
        /// _isAvailable = true.
        /// </summary>
        private SocialLiftEmojiConfigModel _configModel;
        private bool _isAvailable;
        /// <summary>
        /// Read once in the constructor from the "social_lift:emoji_main_asset_id" config key, then
        /// used as the asset id in Initialize.
        /// </summary>
        private string EmojiMainAssetId;
        /// <summary>
        /// Starts as an empty array so Dispose has nothing to release if Initialize never ran or
        /// returned early.
        /// </summary>
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];

        public SocialLiftEmojiConfigModel ConfigModel
        {
            get { return _configModel; }
        }

        public bool IsAvailable
        {
            get { return _isAvailable; }
        }

        /// <summary>
        /// The no-op default delegate lets the event be raised without a null check when nobody has
        /// subscribed.
        /// </summary>
        public event Action<SocialLiftReceivedEmojiModel> ReceivedEmoji = delegate { };


        public SocialLiftEmojiService(
            IThreadEnvironment gameThreadEnvironment,
            IGameSession gameSession,
            SocialLiftReceivedEmojiModelBuilder emojiModelBuilder,
            IFeatureProvider featureProvider,
            IDynamicAssetsService dynamicAssetsService,
            ISocialLiftEmojiConfigModelBuilder socialLiftEmojiConfigModelBuilder,
            IDynamicConfig dynamicConfig)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _gameSession = gameSession;
            _emojiModelBuilder = emojiModelBuilder;
            _featureProvider = featureProvider;
            _dynamicAssetsService = dynamicAssetsService;
            _socialLiftEmojiConfigModelBuilder = socialLiftEmojiConfigModelBuilder;
            
            EmojiMainAssetId = dynamicConfig.Get<string>("social_lift:emoji_main_asset_id");
            
        }

        public async Task Initialize(IIxtalorService ixtalorService, CancellationToken token)
        {
            // When the feature is off, Initialize returns before storing ixtalorService. SendEmoji
            // then only logs and completes.
            _isAvailable = false;
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.SocialLiftEmoji))
            {
                return;
            }

            // The token cancels this fetch. If the fetch throws, the exception leaves Initialize
            // with _isAvailable still false and no subscription made.
            SocialLiftEmojiConfigDto configDto = await _dynamicAssetsService.GetObjectAssetWithCache<SocialLiftEmojiConfigDto>(
                EmojiMainAssetId,
                "Emoji",
                token);

            SocialLiftEmojiConfigModel configModel = _socialLiftEmojiConfigModelBuilder.Build(configDto);
            // A null model means the config could not be used, so the service stays unavailable
            // and never subscribes to emoji messages.
            if (configModel == null)
            {
                _isAvailable = false;
                return;
            }
            
            _configModel = configModel;
            _isAvailable = true;

            // The service is stored only after the config proved valid, so SendEmoji also depends
            // on a usable config.
            _ixtalorService = ixtalorService;

            _ixtalorSubscriptions = new[]
            {
                _ixtalorService.Subscribe(OnReceivedEmoji, "EMOJI_HAS_SENT", typeof(SocialLiftReceivedEmojiDto))
            };
        }

        public void Dispose()
        {
            _ixtalorSubscriptions.DisposeAll();
        }

        /// <summary>
        /// The payload is cast with `as`, so a message of another type reaches the builder as null.
        /// Empty is a sentinel compared by reference.
        /// </summary>
        private async void OnReceivedEmoji(object dto)
        {
            SocialLiftReceivedEmojiModel emojiModel = await _emojiModelBuilder.Build(dto as SocialLiftReceivedEmojiDto);
            if (!ReferenceEquals(emojiModel, SocialLiftReceivedEmojiModel.Empty))
            {
                // Raising through MarshalAsync runs ReceivedEmoji handlers in the game thread
                // environment rather than on the thread that delivered the message.
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    ReceivedEmoji(emojiModel);
                });
            }
        }

        public Task SendEmoji(string type, CancellationToken cancellationToken)
        {
            if (_ixtalorService != null)
            {
                // The sender id comes from the session at send time. The type string is passed
                // through without being checked against ConfigModel.
                SocialLiftReceivedEmojiDto data = new SocialLiftReceivedEmojiDto()
                {
                    userId = _gameSession.UserId,
                    type = type,
                };
                // Returns the Send task itself, so callers can await delivery or observe its
                // failure.
                return _ixtalorService.Send("EMOJI_HAS_SENT", data, cancellationToken);
            }
            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }
    }
}
