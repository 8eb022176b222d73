/*
 * Drives asking for cards through the wall trade service, across the card view models of all given
 * sets. UpdateCardAskState sets one ask state on every card, based on whether the feature is
 * enabled, whether a wall is available and the next-ask time, and hands each card the shared
 * WallTradeNextAskTimer. A click passes through HandleAskClick and AskOnWall. These skip cards
 * already asked, offer a wall invite when there is no wall, and mark the card CoolDownClicked
 * during a cooldown. Only then is the ask sent. HandleAskResult turns the answer into an invite,
 * an error popup, or an asked card plus a cooldown on the rest. After each await,
 * IsControllerAlive is checked so that a stopped controller stops touching views.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.Binding;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.UI.Card;
using BRITEVEX.Shared.Collectibles.ViewModel;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.SlotoCards.Set.Controller
{
    public class SlotoCardsAskController 
        : ControllerBase
    {
        /// <summary>
        /// These card models are rewritten in place by the bulk state updates below.
        /// </summary>
        [NotNull]
        private readonly SetViewModel[] _setViewModels;
        [NotNull]
        private readonly IOverlayFactory _overlayFactory;
        [NotNull]
        private readonly IWallTradeAskService _wallTradeAskService;
        [NotNull]
        private readonly IExecutionStrategies _executionStrategies;
        [NotNull]
        private readonly UIFactory _uiFactory;
        [NotNull]
        private readonly IWallJoinInviteCommand _wallJoinInviteCommand;
        [NotNull]
        private readonly IDateTimeService _dateTimeService;
        
        /// <summary>
        /// The same instance is handed to every card model by UpdateAskStateInAllCardModel and is
        /// disposed with this controller.
        /// </summary>
        [NotNull]
        public WallTradeNextAskTimer WallTradeNextAskTimer { get; private set; }

        public SlotoCardsAskController(
            [NotNull] SetViewModel[] setViewModels,
            [NotNull] Game game,
            [NotNull] IOverlayFactory overlayFactory,
            [NotNull] IWallTradeAskService wallTradeAskService,
            [NotNull] IExecutionStrategies executionStrategies,
            [NotNull] UIFactory uiFactory,
            [NotNull] IWallJoinInviteCommand wallJoinInviteCommand,
            [NotNull] IDateTimeService dateTimeService)
        {
            _setViewModels = setViewModels;
            _overlayFactory = overlayFactory;
            _wallTradeAskService = wallTradeAskService;
            _executionStrategies = executionStrategies;
            _uiFactory = uiFactory;
            _wallJoinInviteCommand = wallJoinInviteCommand;
            _dateTimeService = dateTimeService;
            
            // Binds the service to the card-sending feature before any ask or info call made here.
            _wallTradeAskService.Init(GameFeature.CardsSendFromAlbums);
            // The timer ticks on the game's frame pulse.
            WallTradeNextAskTimer = new WallTradeNextAskTimer().WithFramePulse(game.FramePulse);
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        [UsedImplicitly]
        public Task HandleAskClick([NotNull] IAskedCardView cardView, [NotNull]CardViewModel cardViewModel)
        {
            // A card in state None has asking turned off, so the click does nothing.
            return cardViewModel.AskPanelState != CardAskState.None 
                ? AskOnWall(cardView, cardViewModel) 
                : Task.CompletedTask;
        }
        
        private async Task AskOnWall([NotNull] IAskedCardView cardView, [NotNull]CardViewModel cardViewModel)
        {
            // Repeated clicks on an asked card are ignored, so no second ask is sent.
            if (cardViewModel.AskPanelState == CardAskState.Asked)
            {
                return;
            }
            if (!_wallTradeAskService.IsAvailableWall)
            {
                // After the invite the ask is not retried; the player has to click again.
                await ShowInviteToWallAndRefreshStatus();

                return;
            }

            // During a cooldown no request is made. The card only switches to CoolDownClicked so
            // its button can react.
            if (WallTradeNextAskTimer.IsActive)
            {
                cardViewModel.AskPanelState = CardAskState.CoolDownClicked;
                cardView.UpdateAskButton();
                return;
            }
            var askResult = await AskSlotoCard(cardViewModel);
            // The controller may have stopped during the request; in that case the view must not
            // be updated.
            if (!IsControllerAlive)
            {
                return;
            }
            
            await HandleAskResult(cardView, cardViewModel, askResult);
        }

        private async Task HandleAskResult([NotNull] IAskedCardView cardView, CardViewModel cardViewModel, [NotNull] WallTradeFeatureAskModel askResult)
        {
            // The player is not in a clan, which is handled the same way as an unavailable wall.
            if (askResult == WallTradeFeatureAskModel.UserNotInClanError)
            {
                await ShowInviteToWallAndRefreshStatus();

                return;
            }
            
            // A MinValue next-ask time counts as a failed ask: the error popup is shown and the
            // card's state is left as it was.
            if (askResult.TimeToNextAskUtc == DateTime.MinValue)
            {
                await this.CreateAndShowPopup(_overlayFactory, CreateOopsPopup, ViewContext, null, StopToken);

                return;
            }
            
            cardViewModel.AskPanelState = CardAskState.Asked;
            cardView.UpdateAskButton();

            // Only a future time starts a cooldown. If the time has already passed, the other
            // cards stay askable.
            if (askResult.TimeToNextAskUtc > _dateTimeService.UtcNow())
            {
                SetupCardsAskingCooldown(askResult.TimeToNextAskUtc);
            }
        }

        [NotNull]
        private async Task<WallTradeFeatureAskModel> AskSlotoCard(CardViewModel cardViewModel)
        {
            // A blocking overlay stays up while the request runs and is removed when the using
            // block ends.
            using (_overlayFactory.Show(ViewContext))
            {
                // The execution strategy is given WallTradeFeatureAskModel.Empty as its fallback
                // result for this call.
                var askResult = await Exec.AsyncBlock(() => _wallTradeAskService.AskItem(cardViewModel.Model.Id))
                    .With(func => _executionStrategies.IgnoreException(func, WallTradeFeatureAskModel.Empty))
                    .Build();

                return askResult;
            }
        }

        private async Task ShowInviteToWallAndRefreshStatus()
        {
            // The player may leave while the invite is open, so liveness is checked before
            // anything else happens.
            await _wallJoinInviteCommand.Execute(this);
            
            if (!IsControllerAlive)
            {
                return;
            }
            
            using (_overlayFactory.Show(ViewContext))
            {
                await _wallTradeAskService.RefreshAvailabilityOfWall();

                // Card states are recomputed only if the player now has a wall; otherwise they
                // keep their current values.
                if (IsControllerAlive && _wallTradeAskService.IsAvailableWall)
                {
                    await UpdateCardAskState();
                }
            }
        }

        private void SetupCardsAskingCooldown(DateTime timeToNextAskUtc)
        {
            // Every card shares this timer instance, so setting it updates the countdown that all
            // cards show.
            WallTradeNextAskTimer.SetNextAskTime(timeToNextAskUtc);
            
            _setViewModels.Each(set =>
            {
                set.CardViewModels.Each(card =>
                {
                    // The card just asked keeps Asked. All others, including any in
                    // CoolDownClicked, move to OnCoolDown.
                    if (card.AskPanelState != CardAskState.Asked)
                    {
                        card.AskPanelState = CardAskState.OnCoolDown;
                    }
                });
            });
        }

        [NotNull]
        private GenericErrorPopup CreateOopsPopup()
        {
            var oopsPopup = _uiFactory.CreateAndInitialize<GenericErrorPopup>();

            return oopsPopup;
        }

        public async Task UpdateCardAskState()
        {
            if (!_wallTradeAskService.IsTradeForFeatureEnabled())
            {
                // With the feature off, every card gets None, which turns ask clicks into no-ops.
                UpdateAskStateInAllCardModel(CardAskState.None);
                
                return;
            }

            // Default remains when the wall is unavailable, the info call fell back, or the next
            // ask time is not in the future.
            var askPanelState = CardAskState.Default;
            using (_overlayFactory.Show(ViewContext))
            {
                await _wallTradeAskService.RefreshAvailabilityOfWall();

                if (IsControllerAlive && _wallTradeAskService.IsAvailableWall) //Refresh could close wall
                {
                    var wallTradeInfo = await Exec.AsyncBlock(() => _wallTradeAskService.GetTradeFeatureInfo())
                        .With(func => 
                            _executionStrategies.IgnoreException(func, WallTradeFeatureAskInfoModel.Empty))
                        .Build();

                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    // The timer is set whether the timestamp is past or future; only the state
                    // chosen below depends on the comparison.
                    WallTradeNextAskTimer.SetNextAskTime(wallTradeInfo.NextAskTimestamp);

                    // For example, a next ask ten minutes from now gives OnCoolDown, while one ten
                    // minutes ago leaves Default.
                    if (wallTradeInfo.NextAskTimestamp > _dateTimeService.UtcNow())
                    {
                        askPanelState = CardAskState.OnCoolDown;
                    }
                }
            }

            // This catches a stop during the refresh on the path where the wall turned out
            // unavailable and the inner check was skipped.
            if (!IsControllerAlive)
            {
                return;
            }
            UpdateAskStateInAllCardModel(askPanelState);
        }

        private void UpdateAskStateInAllCardModel(CardAskState askPanelState)
        {
            _setViewModels.Each(set =>
            {
                set.CardViewModels.Each(card =>
                {
                    card.AskPanelState = askPanelState;
                    // Each card gets the same timer reference, so one SetNextAskTime call reaches
                    // all cards.
                    card.TimeToNextAskTimer = WallTradeNextAskTimer;
                });
            });
        }

        protected override void OnStop()
        {
        }
        protected override void OnDispose()
        {
            // Releases the frame-pulse timer that the card models still point to.
            WallTradeNextAskTimer.Dispose();
        }
    }
}
