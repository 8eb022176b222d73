/*
 * Shows several completed clans sets in one popup. With no set infos it logs and completes at
 * once. Otherwise it attaches the sets and rewards animation components to the popup, subscribes
 * to its buttons and starts showing the popup. After a short delay it starts the set animations,
 * the rewards animation and a timed reveal of the collect button, none of them awaited, and any
 * failure in these steps completes the presenter. A close or collect click unsubscribes, runs the
 * batch-collect child presenter and then completes, showing an error presenter first if collecting
 * fails.
 */
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using System;
using System.Threading.Tasks;
using XLog;
using Monosyne.Ext;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsRewardsAnimation;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Enum;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Presenter
{
    internal class ClansSetCompletedAccumulatedPresenter : PresenterBase< SetCompletionResult >
    {
        public class Parameters
        {
            public Parameters( SetCompletionInfo[] setCompletionInfos )
            {
                SetCompletionInfos = setCompletionInfos;
            }

            public SetCompletionInfo[] SetCompletionInfos { get; }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger( nameof( ClansSetCompletedAccumulatedPresenter ) );

        /// <summary>
        /// Value passed to the delay wrapper between starting the popup show and starting the
        /// animations.
        /// </summary>
        private const int ShowCompletedSetsDelay = 25;

        private readonly SetCompletionInfo[] _setCompletionInfos;
        private readonly IViewContext _viewContext;
        private readonly IClansSetCompletedAccumulatedPopup _accumulatedSetsPopup;
        private readonly IClansSetCompletedSetsAnimation _setsAnimation;
        private readonly IClansSetCompletedSetsRewardsAnimation _setsRewardsAnimation;
        private readonly IDelayWrapper _delayWrapper;

        public ClansSetCompletedAccumulatedPresenter( Parameters parameters
                                                   , IViewContext viewContext
                                                   , IClansSetCompletedAccumulatedPopup accumulatedSetsPopup
                                                   , IClansSetCompletedSetsAnimation setsAnimation
                                                   , IClansSetCompletedSetsRewardsAnimation setsRewardsAnimation
                                                   , IDelayWrapper delayWrapper )
        {
            // A null Parameters leaves the infos null, which OnInitialize treats the same as an
            // empty array.
            _setCompletionInfos = parameters?.SetCompletionInfos;
            _viewContext = viewContext;
            _accumulatedSetsPopup = accumulatedSetsPopup;
            _setsAnimation = setsAnimation;
            _setsRewardsAnimation = setsRewardsAnimation;
            _delayWrapper = delayWrapper;
        }

        protected override Task OnInitialize()
        {
            // Null or empty input completes without initializing components or showing the popup.
            if ( _setCompletionInfos == null || _setCompletionInfos.Length == 0 )
            {
                Log.Info( "No completed sets." );
                Complete();
                return Task.CompletedTask;
            }

            // The show sequence runs without being awaited, so OnInitialize returns immediately;
            // any exception thrown by it only completes this presenter.
            Observable.FromAsync( ( ) => ShowSetsCompleted() )
                .Catch( ( Exception ex ) => { Complete(); }
                        , Unit.Nothing
                        , DisposeToken
                      );

            return Task.FromResult( Unit.Nothing );
        }

        protected override void OnDispose()
        {
            // Removing a handler that was never added has no effect, so this also holds when
            // ShowSetsCompleted never ran.
            Unsubscribe();

            _setsAnimation.Deinitialize();
            _setsAnimation.DetachFromView();

            _setsRewardsAnimation.DetachFromView();
        }

        private void InitializeComponents()
        {
            _setsAnimation.AttachToView( _accumulatedSetsPopup );
            _setsAnimation.Initialize( _setCompletionInfos );

            _setsRewardsAnimation.AttachToView( _accumulatedSetsPopup );
            _setsRewardsAnimation.Initialize();
        }

        private async Task< Unit > ShowSetsCompleted()
        {
            // Components are attached and initialized before the popup is shown, so they are ready
            // when it appears.
            InitializeComponents();
            Subscribe();

            _accumulatedSetsPopup.SetSetsAmount( _setCompletionInfos.Length.ToCommaSeparatedString() );

            // Not awaited, so the delay and the animations start while the popup is still being
            // shown; a failure in showing completes the presenter.
            ShowPopup()
                      .Catch( ( Exception ex ) => { Complete(); }
                              , Unit.Nothing
                              , DisposeToken
                      );

            await _delayWrapper.Delay( ShowCompletedSetsDelay );

            // If a failure completed the presenter during the delay, no animation is started on
            // the popup.
            if ( Completed )
            {
                return Unit.Nothing;
            }

            // The three sequences below run concurrently; each one's failure completes the
            // presenter on its own.
            _setsAnimation.ShowCompletedSets()
                .Catch( ( Exception ex ) => { Complete(); }
                            , Unit.Nothing
                            , DisposeToken
                         );

            _setsRewardsAnimation.ShowCompletedSetsRewards( _setCompletionInfos, DisposeToken )
                .Catch( ( Exception ex ) => { Complete(); }
                              , Unit.Nothing
                              , DisposeToken
                         );

            ShowAwesomeButton()
                .Catch( ( Exception ex ) => { Complete(); }
                            , Unit.Nothing
                            , DisposeToken
                      );

            return Unit.Nothing;
        }

        private async Task< Unit > ShowPopup()
        {
            // The popup is shown in a child context that is disposed once Show returns.
            using ( var childViewContext = this._viewContext.CreateChild() )
            {
                await childViewContext.Show( _accumulatedSetsPopup, DisposeToken );
            }

            return Unit.Nothing;
        }

        private async Task< Unit > ShowAwesomeButton()
        {
            // The button waits for all set animations after the first, for example 3 sets give 2 ×
            // 860 = 1720 and a single set gives 0; this wait begins after the initial
            // ShowCompletedSetsDelay.
            var delay = ( _setCompletionInfos.Length - 1 ) * 860; //known value. animations length + delay.
            await _delayWrapper.Delay( delay );

            // Skips revealing the button if the presenter completed while waiting.
            if ( Completed )
            {
                return Unit.Nothing;
            }

            _accumulatedSetsPopup.ShowAwesomeButton();

            return Unit.Nothing;
        }

        private async Task< Unit > CollectRewards()
        {
            // Unsubscribing first means further close or collect clicks during collection cannot
            // start a second batch collect.
            Unsubscribe();

			var parameters = new SetCompletionBatchCollectPresenter.Parameters( _setCompletionInfos );
			
			// Waits until the batch-collect child presenter finishes before returning.
			await this.AddChild< SetCompletionBatchCollectPresenter, SetCompletionBatchCollectPresenter.Parameters >( parameters ).Observe();

            return Unit.Nothing;
        }

        private void OnCloseClicked()
        {
            // Both buttons end here: on failure the error presenter is shown, and the presenter
            // then completes.
            Observable.FromAsync( ( ) => CollectRewards() )
                      .Catch( ShowError, DisposeToken )
                      .Then( x => Complete(), DisposeToken );
        }

        private async Task< Unit > ShowError( Exception e )
        {
            await AddChild< ErrorPresenter >()
                .Observe();

            return Unit.Nothing;
        }

        #region Subscribtions

        private void Subscribe()
        {
            // Close and collect are handled identically, so either button collects the rewards.
            _accumulatedSetsPopup.CloseClicked += OnCloseClicked;
            _accumulatedSetsPopup.CollectClicked += OnCloseClicked;
        }

        private void Unsubscribe()
        {
            _accumulatedSetsPopup.CloseClicked -= OnCloseClicked;
            _accumulatedSetsPopup.CollectClicked -= OnCloseClicked;
        }

        #endregion

    }
}
