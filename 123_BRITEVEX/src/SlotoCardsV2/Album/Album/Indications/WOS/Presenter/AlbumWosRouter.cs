/*
 * Presenter that opens the WOS screen for the current collection and completes once that flow
 * ends. OnInitialize starts ShowWos in the background and returns at once. Success completes the
 * presenter, and an exception first shows an ErrorPresenter child. Collections at or above the
 * WheelOfStarsV2 minimum open through that module with a locked view context, and the background
 * sound is off while it runs. Older collections go through the ShowWos command, with shiny album
 * info that may be null.
 */
using System;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCards.API.Commands.Params;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor;
using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Presenter
{
    public class AlbumWosRouter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IAlbumWosRouterInteractor _interactor;
        private readonly IAlbumBackgroundSoundEventAggregator _eventAggregator;

        public AlbumWosRouter(IViewContext viewContext, GenericCommandProxy commandProxy, IAlbumWosRouterInteractor interactor, IAlbumBackgroundSoundEventAggregator eventAggregator)
        {
            // The presenter works in its own child context, which OnDispose disposes.
            _viewContext = viewContext.CreateChild();
            _commandProxy = commandProxy;
            _interactor = interactor;
            _eventAggregator = eventAggregator;
        }
        
        protected override Task OnInitialize()
        {
            // Completion and error handling both stop when DisposeToken is cancelled. The returned
            // task does not wait for ShowWos.
            Observable.FromAsync(ShowWos).Then(Complete, DisposeToken).Catch(OnException, DisposeToken).RunTask();
            return Task.CompletedTask;
        }
        
        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }

        private async Task<Unit> ShowWos()
        {
            if (_interactor.CollectionId >= WheelOfStarsV2.Api.Settings.WOSV2Settings.MinimumSupportedCollection)
            {
                // Sound is turned off before the lock is taken. The finally block turns it back on
                // even when OpenWOS throws, but only if the presenter has not completed by then.
                _eventAggregator.ToggleSound.Raise(false);
                try
                {
                    // The lock is held for the whole OpenWOS command and is released by the using
                    // block when the command ends or throws.
                    using (var lockedContext = await _viewContext.Lock())
                    {
                        var wosContext = new WheelOfStarsV2.API.Context.WOSContext(
                                lockedContext,
                                _interactor.CollectionId,
                                false,
                                _interactor.IsArchive);
                        await _commandProxy.Execute("BRITEVEX.WheelOfStarsV2", "OpenWOS", wosContext);
                    }
                }
                finally
                {
                    if (!Completed)
                    {
                        _eventAggregator.ToggleSound.Raise(true);
                    }
                }
                
                return Unit.Nothing;
            }

            var shinyAlbumInfo = await _interactor.GetShinyAlbumInfo();
            
            // If the presenter completed while the shiny info was loading, it returns here without
            // issuing the command.
            if (Completed)
            {
                return Unit.Nothing;
            }
            
            // Passes the unlocked child context, and the shiny album info as it is, including
            // null.
            var context = new ShowWosParams(_viewContext, _interactor.AlbumId, _interactor.CollectionId, shinyAlbumInfo);
            
            await _commandProxy.Execute("BRITEVEX.SlotoCardsV2",
                "ShowWos", context);
            
            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception e)
        {
            // Shows ErrorPresenter and completes the router once that child's observable finishes.
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }
    }
}
