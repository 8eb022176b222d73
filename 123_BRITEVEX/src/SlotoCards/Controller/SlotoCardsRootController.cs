/*
 * Hosts the legacy SlotoCards flow. It owns the background sound, runs any pending mini game on
 * start, and only then opens the screen chosen by OpenSlotoCardsScreenCommand. Child views reach
 * it through bubbling events in HandleEvent, which reopen the gallery, run the wild-card or
 * choose-package flow before closing, toggle the sound, or complete the controller. A
 * "CloseAllGalleriesPopups" bus message also completes it. WithOpenSettings has to be called
 * before start, or the screen command receives null and only logs a warning. OnStop silences the
 * sound and reports the album closed, and OnDispose releases the subscription and the sound.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Controllers.Infra;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.Event;
using BRITEVEX.SlotoCards.ChoosePackage.Command;
using BRITEVEX.SlotoCards.Command;
using BRITEVEX.SlotoCards.Event;
using BRITEVEX.SlotoCards.Gallery.Model;
using BRITEVEX.SlotoCards.Options;
using BRITEVEX.SlotoCards.UI;
using BRITEVEX.SlotoCards.WildCard.Command;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Options;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Controller
{
    public class SlotoCardsRootController : UIControllerWithResultBase
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusService _busService;
        /// <summary>
        /// Starts as an empty array, so disposal has something to iterate before OnInitialize fills
        /// it.
        /// </summary>
        private IDisposable[] _busTokens = new IDisposable[0];
        private CollectiblesOpenAlbumSetting _slotoCardsOpenSetting;
        /// <summary>
        /// Set only by GalleryOpenedEvent and never reset here. After the first gallery opens,
        /// ShowGalleryEvent no longer opens another.
        /// </summary>
        private bool _isGalleryExist;
        private SlotoCardsBackgroundSound _bgSound;

        public SlotoCardsRootController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            ICommandFactory commandFactory, IEventBusService busService)
            : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _busService = busService;
        }

        public SlotoCardsRootController WithOpenSettings(CollectiblesOpenAlbumSetting slotoCardsOpenSetting)
        {
            _slotoCardsOpenSetting = slotoCardsOpenSetting;
            return this;
        }

        protected override void OnInitialize()
        {
            // The sound is created here but shown only in OnStart; the bus subscription completes
            // the controller when the message arrives.
            _bgSound = UIFactory.CreateAndInitialize<SlotoCardsBackgroundSound>();
            _busTokens = new[]
            {
                _busService.SubscribeSimple(
                    "BRITEVEX.SlotoCards", "CloseAllGalleriesPopups",
                    () => Complete(Unit.Nothing))
            };
        }

        protected override async void OnStart()
        {
            ViewContext.Show(_bgSound, StopToken);
            // Mini games run before any screen opens. The controller is checked again after the
            // await because it may have been stopped meanwhile.
            var isMiniGameActive = await HandleOnStartMiniGames();
            if (!IsControllerAlive)
                return;
            
            // An active mini game ends the whole flow without opening an album or the gallery.
            if (isMiniGameActive)
            {
                Complete(Unit.Nothing);
                return;
            }
            
            // The returned task is not awaited, so OnStart returns while the screen command runs.
            _commandFactory
                .Get<OpenSlotoCardsScreenCommand>()
                .Execute(this, _slotoCardsOpenSetting);
        }

        /// <summary>
        /// Every handled event returns true and does not reach the base handler; any other event
        /// goes to the base.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (e is ShowGalleryEvent)
            {
                OpenGalleryIfNeeded();
                return true;
            }
            
            if (e is AlbumCloseEvent)
            {
                Complete(Unit.Nothing);
                return true;
            }

            if (e is CloseAfterWildCardEvent)
            {
                HandleWildCardsAndCloseAll();
                return true;
            }

            if (e is CloseAfterChoosePackageEvent)
            {
                HandleChoosePackageAndCloseAll();
                return true;
            }

            if (e is BackgroundSoundPlayEvent)
            {
                _bgSound.BackgroundSound_Play();
                return true;
            }

            if (e is BackgroundSoundStopEvent)
            {
                _bgSound.BackgroundSound_Off();
                return true;
            }

            if (e is GalleryOpenedEvent)
            {
                _isGalleryExist = true;
                return true;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// The wild-card flow runs first. The choose-package flow runs only when the wild-card flow
        /// reports inactive, so at most one mini game starts per OnStart.
        /// </summary>
        private async Task<Boolean> HandleOnStartMiniGames()
        {
            var wildCardsGameActive = await HandleWildCardsGame();
            if (!IsControllerAlive)
                return false;

            if (wildCardsGameActive)
                return true;

            var choosePackageGameActive = await HandleChoosePackageGame();
            return choosePackageGameActive;
        }

        /// <summary>
        /// Complete is skipped if the controller stopped during the flow.
        /// </summary>
        private async Task HandleWildCardsAndCloseAll()
        {
            await HandleWildCardsGame();
            if (IsControllerAlive)
                Complete(Unit.Nothing);
        }

        private async void HandleChoosePackageAndCloseAll()
        {
            await HandleChoosePackageGame();

            if (IsControllerAlive)
                Complete(Unit.Nothing);
        }

        private async Task<Boolean> HandleWildCardsGame()
        {
            var operationResult = await _commandFactory
                .Get<RunSlotoCardsWildCardFlowCommand>().Execute(this);

            return operationResult;
        }
        
        private async Task<Boolean> HandleChoosePackageGame()
        {
            var operationResult = await _commandFactory
                .Get<RunSlotoCardsChoosePackageFlowCommand>().Execute(this);

            return operationResult;
        }

        /// <summary>
        /// Opens the gallery route with the RootController source, unless a GalleryOpenedEvent has
        /// already been seen.
        /// </summary>
        private void OpenGalleryIfNeeded()
        {
            if (!_isGalleryExist)
            {
                _commandFactory
                    .Get<OpenSlotoCardsScreenCommand>()
                    .Execute(this, CollectiblesOpenAlbumSetting
                        .ToGallery(CollectiblesOpenAlbumSource
                            .RootController));
            }
        }

        protected override void OnStop()
        {
            _bgSound.BackgroundSound_Off();
            // CollectiblesAlbumClosedEvent bubbles up to the parent controllers once this
            // controller stops.
            DispatchBubblingEvent(new CollectiblesAlbumClosedEvent());
        }

        protected override void OnDispose()
        {
            // Null-conditional calls keep disposal from touching members that initialization never
            // set.
            _busTokens?.DisposeAll();
            _bgSound?.Dispose();
        }
    }
}
