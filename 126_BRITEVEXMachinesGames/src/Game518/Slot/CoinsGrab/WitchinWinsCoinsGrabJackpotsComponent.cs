/*
 * Tracks personal jackpots won through jackpot icons during coin-grab respins and keeps the
 * reported and displayed win amounts in step. Jackpot data arrives through two event bus
 * subscriptions made in OnInitialize. Win-amount events then go to UpdateWinAmount during play or
 * RecoveryWinAmount on recovery. Both add newly won jackpot values to a running total, mark each
 * jackpot won, and reduce its prize pool once, publishing the changed data back on the bus.
 * AddConfiguration must be called before any win-amount event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.PersonalJackpots.API.Data;
using EventBus;
using EventBus.Extensions;
using Core.Controllers.Infra.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab
{
    public class WitchinWinsCoinsGrabJackpotsComponent : SlotComponentBase
    {
        #region Fields

        private ISlotComponents518Configuration _configuration;
        
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Keyed by jackpot id: false means the jackpot is recorded as won, and true means its
        /// prize pool was already reduced. Cleared when respins finish and on dispose.
        /// </summary>
        private readonly Dictionary<int, bool> _wonDelayedJackpots;
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Set by the initialized-model message; the prize-pool handler and both win methods index
        /// into it, so that message must arrive first.
        /// </summary>
        private PersonalJackpotsInfoDto _personalJackpotInfo;

        /// <summary>
        /// Running sum of rounded jackpot values won in the current respin sequence; reset to zero
        /// when respins finish.
        /// </summary>
        private double _previousJackpotsWinAmount;

        #endregion

        #region Constructors

        public WitchinWinsCoinsGrabJackpotsComponent(
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;

            _subscriptions = new List<IDisposable>();
            _wonDelayedJackpots = new Dictionary<int, bool>();
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }
        
        #endregion

        #region Public Methods
        
        public void AddConfiguration(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        #endregion
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add(_eventBusService.Subscribe<PersonalJackpotsInfoDto>(
                "BRITEVEX.PersonalJackpots",
                "PersonalJackpots.InitializedModel",
                OnPersonalJackpotsInitialized));

            _subscriptions.Add(_eventBusService.Subscribe<UpdateInfoDto>(
                "BRITEVEX.PersonalJackpots",
                "PersonalJackpots.MessageUpdatePrizePool",
                OnPrizePoolUpdated));
        }
        
        protected override bool HandleEvent(IEvent e)
        {
            if (e is CoinsGrabIconsWinAmountEvent winAmountEvent)
            {
                if (winAmountEvent.IsRecovery)
                {
                    RecoveryWinAmount(winAmountEvent.WinAmount);
                }
                else
                {
                    UpdateWinAmount(winAmountEvent.WinAmount);
                }
                
                // Win-amount events are consumed here and never passed to the base handler.
                return false;
            }
            
            return base.HandleEvent(e);
        }
        
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            _wonDelayedJackpots.Clear();
            
            base.OnDispose();
        }

        #region Private Methods
        
        private void OnPersonalJackpotsInitialized(PersonalJackpotsInfoDto personalJackpotInfo)
        {
            _personalJackpotInfo = personalJackpotInfo;
        }
        
        private void OnPrizePoolUpdated(UpdateInfoDto updateInfoDto)
        {
            _personalJackpotInfo.jackpots = updateInfoDto.JackpotsData;
        }
        
        private void UpdateWinAmount(double winAmount)
        {
            double jackpotsWinAmount = 0;

            var jackpotIcons = GetJackpotIcons();
            if (jackpotIcons.Count > 0)
            {
                // Maps each jackpot icon to its jackpot id through the configured lookup; two
                // icons for the same jackpot yield the same id twice.
                var wonJackpotIds = jackpotIcons
                    .Select(icon => 
                        _configuration.IconIndexFastCashJackpots[icon.IconId]);
            
                foreach (var jackpotId in wonJackpotIds)
                {
                    // A jackpot value is added only the first time its id is seen in the sequence.
                    // A duplicate id in the same spin is also counted once, because
                    // UpdateWonJackpots below records it.
                    if (!_wonDelayedJackpots.ContainsKey(jackpotId))
                    {
                        // Read before ResetPrizePool subtracts the prize pool, so the total uses
                        // the value before the reduction.
                        jackpotsWinAmount += _personalJackpotInfo.jackpots[jackpotId].currentJackpotValue.Value;
                    }
            
                    UpdateWonJackpots(jackpotId);
                    ResetPrizePool(jackpotId);
                }
            }

            AddJackpotValue(jackpotsWinAmount);
            
            // The sum of FreeSpinsAmount and InitialFsWinAmount is used as the grand jackpot part
            // of the win.
            var grandJackpot = CurrentResponse.FreeSpinsAmount + CurrentResponse.InitialFsWinAmount;
            if (!CurrentResponse.Respin.IsRespinFinished)
            {
                // Example: jackpots won so far total 1500 and winAmount is 200, giving 1700 shown.
                // With a grand jackpot part of 5000, 6700 is dispatched while the view still shows
                // 1700.
                var respinsWinAmount = _previousJackpotsWinAmount + winAmount;
                var winAmountWithGrandJackpot = respinsWinAmount + grandJackpot;

                GameEnvironment.SlotEventDispatcher.Dispatch(new ManualWinAmountEvent(winAmountWithGrandJackpot));
                UpdateWinAmountView(respinsWinAmount);
            }
            else
            {
                // On the finishing spin the running totals are reset, so the next respin sequence
                // starts from zero.
                _previousJackpotsWinAmount = 0;
                _wonDelayedJackpots.Clear();

                // Example: a grand jackpot part of 5000 with winAmount 200 dispatches 5000, while
                // no grand jackpot dispatches 200; the view shows winAmount either way.
                var finalWin = grandJackpot > 0
                    ? grandJackpot
                    : winAmount;
                GameEnvironment.SlotEventDispatcher.Dispatch(new ManualWinAmountEvent(finalWin));
                UpdateWinAmountView(winAmount);
            }
        }
        
        private void RecoveryWinAmount(double winAmount)
        {
            // On recovery, won jackpots come from feature states of type
            // "DELAYED_PERSONAL_JACKPOT", whose first value holds the jackpot id.
            var wonDelayedJackpots = CurrentResponse.FeatureStates
                .Where(f => f.FeatureType == "DELAYED_PERSONAL_JACKPOT")
                .ToList();
            
            if (wonDelayedJackpots.Count > 0)
            {
                var wonJackpotIds = wonDelayedJackpots
                    .Select(jackpot => Convert.ToInt32(jackpot.Values[0].value));
                
                foreach (var jackpotId in wonJackpotIds)
                {
                    AddJackpotValue(_personalJackpotInfo.jackpots[jackpotId].currentJackpotValue.Value);
                    UpdateWonJackpots(jackpotId);
                    ResetPrizePool(jackpotId);
                }
            }

            var grandJackpot = CurrentResponse.FreeSpinsAmount + CurrentResponse.InitialFsWinAmount;
            // Recovery uses the in-progress formula: running jackpot total plus winAmount, with
            // the grand jackpot part added only to the dispatched amount.
            var respinsWinAmount = _previousJackpotsWinAmount + winAmount;
            var finalWinAmount = respinsWinAmount + grandJackpot;
                
            GameEnvironment.SlotEventDispatcher.Dispatch(new ManualWinAmountEvent(finalWinAmount));
            UpdateWinAmountView(respinsWinAmount);
        }

        private void UpdateWinAmountView(double winAmount)
        {
            var winAmountContainer = GameEnvironment.RootScene.BfSearch<ControlNode>("win_amount");
            var winAmountText = winAmountContainer.BfSearch<TextRendererNode>("numm_fs");

            _animationPlayer.PlayInTemporaryChannel(
                new ChangeTextAction(winAmount.ToCommaSeparatedString(), () => winAmountText));
        }

        private void AddJackpotValue(double value)
        {
            // Rounds half away from zero, e.g. 1234.5 adds 1235 and 1234.4 adds 1234.
            var jackpotValueRounded = System.Math.Round(value, MidpointRounding.AwayFromZero);

            _previousJackpotsWinAmount += jackpotValueRounded;
        }

        private void UpdateWonJackpots(int jackpotId)
        {
            // Adds the id once with false; a repeat call leaves an existing true flag in place, so
            // the prize pool is not reduced twice.
            if (!_wonDelayedJackpots.ContainsKey(jackpotId))
            {
                _wonDelayedJackpots.Add(jackpotId, false);
            }
        }

        private List<ReelLinePositionIconInfo> GetJackpotIcons()
        {
            var stickyIcons = new GetStickyIconsCommand(CurrentResponse).GetCommandResult();
            var prevStickyIcons = new GetStickyIconsCommand(PreviousResponse).GetCommandResult();
            
            // On the first respin the sticky positions come from the current response; on later
            // respins they come from the previous response.
            var firstRespin = CurrentResponse.Respin.NextSpinWillBeFirstRespin;
            
            return CurrentResponse.Icons
                .Where(i => firstRespin
                    ? stickyIcons.Contains(i.Position)
                    : prevStickyIcons.Contains(i.Position))
                .Where(i => _configuration.JackpotIconIds.Contains(i.IconId))
                .ToList();
        }

        private void ResetPrizePool(int id)
        {
            // The id must already be in the dictionary, so UpdateWonJackpots must run first or the
            // indexer throws KeyNotFoundException. The flag limits the reduction to once per id
            // until the dictionary is cleared.
            if (!_wonDelayedJackpots[id])
            {
                _wonDelayedJackpots[id] = true;
                
                var prizePoolValue = _personalJackpotInfo
                    .jackpots[id].prizePool.prizePoolData[0].value.Value;
                    
                // Example: a current value of 5000 and a first prize pool value of 1000 leave the
                // jackpot at 4000, which also becomes its previous value below.
                _personalJackpotInfo.jackpots[id].currentJackpotValue.Subtract(new PersonalJackpotsType(prizePoolValue));
                
                foreach (var jackpot in _personalJackpotInfo.jackpots)
                {
                    jackpot.previousJackpotValue = new PersonalJackpotsType(jackpot.currentJackpotValue.Value);
                }

                // Published on the same channel and message name that OnInitialize subscribes to
                // for prize-pool updates.
                _eventBusService.Publish(
                    "BRITEVEX.PersonalJackpots",
                    "PersonalJackpots.MessageUpdatePrizePool",
                    new UpdateInfoDto
                    {
                        Key = _personalJackpotInfo.Key, 
                        JackpotsData = _personalJackpotInfo.jackpots
                    }
                );

                _eventBusService.PublishSimple(
                    "InternalSlot",
                    "PersonalJackpots.ForceUpdatePanelView");
            }
        }

        #endregion
    }
}
