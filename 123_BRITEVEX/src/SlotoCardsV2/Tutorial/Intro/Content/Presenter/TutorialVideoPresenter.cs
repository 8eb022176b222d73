/*
 * Plays the album's tutorial video as a child of the screens presenter. It creates its own child
 * view context tied to its DisposeToken, fetches the video link, mutes the album's background
 * sound and runs the ShowFeatureInfoVideo command through the generic command proxy. The presenter
 * completes when that command finishes. If any step fails, an ErrorPresenter child is shown and
 * the presenter completes once it closes.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Presenter
{
    internal class TutorialVideoPresenter : PresenterBase
    {
        private readonly ITutorialVideoInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IAlbumBackgroundSoundEventAggregator _eventAggregator;

        public TutorialVideoPresenter(GenericCommandProxy commandProxy,
            ITutorialVideoInteractor interactor,
            IViewContext viewContext,
            IAlbumBackgroundSoundEventAggregator eventAggregator)
        {
            _commandProxy = commandProxy;
            _interactor = interactor;
            // OnDispose disposes this child context, not the parent one passed in.
            _viewContext = viewContext.CreateChild(DisposeToken);
            _eventAggregator = eventAggregator;
        }

        protected override Task OnInitialize()
        {
            // The async video flow starts without being awaited, so OnInitialize returns
            // immediately. Its completion goes to Complete and any exception goes to OnException.
            Observable.FromAsync(ShowTutorialVideo)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }

        private async Task<Unit> ShowTutorialVideo()
        {
            string tutorialVideoUrl = await _interactor.GetTutorialVideoUrl();
            var showFeatureInfoParams = new ShowFeatureInfoParams(tutorialVideoUrl,
                true,
                true,
                DisposeToken,
                _viewContext);

            // Sound is restored whether the command returns normally or throws.
            _eventAggregator.ToggleSound.Raise(false);
            try
            {
                // The command is addressed by feature and command name strings. Awaiting it keeps
                // the sound muted until the video command's task ends.
                await _commandProxy.Execute("FeatureInfo", "ShowFeatureInfoVideo", showFeatureInfoParams);
            }
            finally
            {
                _eventAggregator.ToggleSound.Raise(true);
            }

            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception e)
        {
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
