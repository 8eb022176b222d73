/*
 * Caches the user's shiny wand state from the event bus and answers the indication presenter's
 * questions from that cache. `Init` subscribes to pushed "UserStateUpdated" messages and then
 * requests the current state. After that, `UpdateState` and each pushed update replace
 * `_wandUserState`, and pushed updates also raise `UserStateUpdated`. Queries such as
 * `HasShinyWand`, `IsAvailableForApply`, `GetTimeLeft` and `GetActivationsCount` read the cached
 * state. `OpenShinyWand` and `CloseGallery` forward actions to the wand feature and the gallery.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Interactor
{
    #region Using Directives

    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Driver.Utilities.Scripts.Dependencies.SF.Common.UI;
    using EventBus;
    using EventBus.Events.Data;
    using EventBus.Request.Publish;
    using SF.Common.Logging;
    using SF.Common.Time;
    using BRITEVEX.SlotoCardsV2.Album.Album.Storage;
    using BRITEVEX.SlotoCardsV2.Album.Common.Model;
    using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
    using BRITEVEX.SlotoCardsV2.API;
    using BRITEVEX.SlotoCardsV2.API.Gallery;
    using BRITEVEX.SlotoCardsV2.Contracts;
    using EventBus.Extensions;
    using Monosyne.Ext;

    using Monosyne;
    using Segmentation.API;

    #endregion


    internal class AlbumShinyWandIndicationInteractor : IAlbumShinyWandIndicationInteractor, System.IDisposable
    {
        /// <summary>
        /// Compared with the state's `Status`; a status equal to this value means the wand cannot
        /// be applied now.
        /// </summary>
        private const int NoAvailableCards = 1;
        private readonly IEventBusService _eventBusService;
        private readonly IFeatureProvider _featureProvider;
        private readonly ICollectionAlbumStorage _collectionAlbumStorage;
        private readonly IDateTimeService _dateTimeService;
        private readonly IGalleryEventAggregator _galleryEventAggregator;
        private readonly IGalleryContext _galleryContext;
        /// <summary>
        /// Null until the first request or push arrives. Each later request or push replaces it
        /// whole.
        /// </summary>
        private ShinyWandUserState _wandUserState;
        private IDisposable[] _subscriptions;


        public event Action UserStateUpdated = () => { };


        public AlbumShinyWandIndicationInteractor(
            IEventBusService eventBusService,
            IFeatureProvider featureProvider,
            ICollectionAlbumStorage collectionAlbumStorage,
            IDateTimeService dateTimeService,
            IGalleryEventAggregator galleryEventAggregator,
            IGalleryContext galleryContext
            )
        {
            this._eventBusService = eventBusService;
            this._featureProvider = featureProvider;
            this._collectionAlbumStorage = collectionAlbumStorage;
            this._dateTimeService = dateTimeService;
            this._galleryEventAggregator = galleryEventAggregator;
            _galleryContext = galleryContext;
        }

        /// <summary>
        /// True only when the gallery was opened from the archive source.
        /// </summary>
        public bool IsArchive => _galleryContext.Source == GalleryOpenSource.Archive;

        #region IAlbumShinyWandIndicationInteractor Members


        /// <summary>
        /// The subscription is created before the request. A state pushed while the request is
        /// still running therefore still reaches `OnUserStateUpdated`, but the request's result
        /// overwrites the cache when it returns.
        /// </summary>
        public async Task<Monosyne.Unit> Init(CancellationToken cancellationToken)
        {
            this._subscriptions = new IDisposable[]
            {
                this._eventBusService.Subscribe<ShinyWandUserState>("BRITEVEX.ShinyWand", "UserStateUpdated", this.OnUserStateUpdated)
            };

            await this.UpdateState(cancellationToken);
            return Monosyne.Unit.Nothing;
        }


        /// <summary>
        /// Replaces the cache with whatever the request returns and raises no event. Callers that
        /// need the view refreshed do that themselves.
        /// </summary>
        public async Task<Monosyne.Unit> UpdateState(CancellationToken cancellationToken)
        {
            this._wandUserState = await this._eventBusService
                            .PublishRequest<ShinyWandUserState>("BRITEVEX.ShinyWand", "GetUserState", null, cancellationToken)
                            .Task;

            return Monosyne.Unit.Nothing;
        }


        public bool IsShinyWandEnabled()
        {
            return this._featureProvider.IsFeatureIdEnabled(GameFeatureString.ShinyWand);
        }


        /// <summary>
        /// False when no state has been loaded yet or when the amount is zero or below.
        /// </summary>
        public bool HasShinyWand()
        {
            return this._wandUserState != null && this._wandUserState.Amount > 0;
        }


        /// <summary>
        /// Reads `Status` without a null check, so a state must already be cached.
        /// </summary>
        public bool IsAvailableForApply()
        {
            var isReady = this._wandUserState.Status != NoAvailableCards;
            return isReady;
        }


        /// <summary>
        /// `Expiration` is treated as a tick count and compared with the current UTC ticks. For
        /// example, an expiration 10 minutes ahead is 6,000,000,000 ticks, which gives 600,000 ms.
        /// The result turns negative once the expiration has passed.
        /// </summary>
        public float GetTimeLeft()
        {
            var expirationDatetime = new TimeSpan((long)this._wandUserState.Expiration - this._dateTimeService.UtcNow().Ticks);
            return Convert.ToSingle(expirationDatetime.TotalMilliseconds);
        }


        public int GetActivationsCount()
        {
            return this._wandUserState.Amount;
        }


        /// <summary>
        /// The album id comes from the current value of the regular album storage, not from the
        /// caller. The method returns true once the publish finishes, and no response payload is
        /// read.
        /// </summary>
        public async Task<bool> OpenShinyWand(string viewContextId, int setId, CancellationToken cancellationToken)
        {
            var collectionAlbum = this._collectionAlbumStorage.RegularAlbumStorage.State.Value;
            var albumId = collectionAlbum.Id;
            var request = new OpenShinyWandRequest
            {
                AlbumId = albumId,
                ViewContextId = viewContextId,
                SetId = setId
            };

            await this._eventBusService.PublishRequestWithoutResponseSafe("BRITEVEX.ShinyWand", "OpenShinyWand", request, cancellationToken);

            return true;
        }


        public void CloseGallery()
        {
            this._galleryEventAggregator.CloseGallery.Raise();
        }


        /// <summary>
        /// Ends the bus subscription made in `Init`.
        /// </summary>
        public void Dispose()
        {
            this._subscriptions.DisposeAll();
        }


        #endregion


        /// <summary>
        /// Updates the cache before raising the event, so handlers that query the interactor see
        /// the new state.
        /// </summary>
        private void OnUserStateUpdated(ShinyWandUserState userState)
        {
            this._wandUserState = userState;
            this.UserStateUpdated();
        }
    }
}
