/*
 * Keeps the on-screen coins-grab win in step with the personal jackpots won during respins. It
 * caches the jackpot model from the personal jackpots bus and replaces its jackpot list on each
 * prize pool update. On a CoinsGrabIconsWinAmountEvent it adds the current value of each newly
 * landed jackpot to a running total and deducts that jackpot's prize pool once. It then
 * republishes the jackpot data and shows the result through the manual win amount event and the
 * win label. The running total and the won-jackpot map persist across respins until the response
 * reports the respin round finished. Both the win handlers and OnPrizePoolUpdated read the cached
 * model, so the initialized-model message must arrive before either.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.AnimationActions.Text;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.PersonalJackpots.API.Data;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation;
using BRITEVEX.PersonalJackpots.API;
using Monosyne.Ext;
using System;
using System.Linq;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab
{
    public class MolezillaCoinsGrabJackpotsComponent : SlotComponentBase
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// The key is a jackpot id that has already been counted in this round. The value becomes
        /// true once that jackpot's prize pool has been deducted; UpdateWonJackpots adds entries as
        /// false and ResetPrizePool flips them.
        /// </summary>
        private readonly Dictionary<int, bool> _wonDelayedJackpots;
        private PersonalJackpotsInfoDto _personalJackpotInfo;
        /// <summary>
        /// The sum of jackpot values won so far in the current respin round. It is added to each
        /// event's amount until the round finishes.
        /// </summary>
        private double _previousJackpotsWinAmount;
        
        public MolezillaCoinsGrabJackpotsComponent(AnimationPlayerComponent animationPlayerComponent, IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
            _wonDelayedJackpots = new Dictionary<int, bool>();
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // Both subscriptions are kept so that OnDispose can release them.
            _subscriptions.Add(_eventBusService.Subscribe<PersonalJackpotsInfoDto>("BRITEVEX.PersonalJackpots", "PersonalJackpots.InitializedModel", OnPersonalJackpotsInitialized));
            _subscriptions.Add(_eventBusService.Subscribe<UpdateInfoDto>("BRITEVEX.PersonalJackpots", "PersonalJackpots.MessageUpdatePrizePool", OnPrizePoolUpdated));
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is CoinsGrabIconsWinAmountEvent finishEvent)
            {
                if (finishEvent.IsRecovery)
                {
                    RecoveryWinAmount(finishEvent.WinAmount);
                }
                else
                {
                    UpdateWinAmount(finishEvent.WinAmount);
                }

                // Returns false after handling this event instead of passing it to the base
                // handler.
                return false;
            }
            
            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            // Disposing the subscriptions stops bus callbacks after disposal. Clearing the map
            // drops any state from the round in progress.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _wonDelayedJackpots.Clear();
            base.OnDispose();
        }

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
            double jackpotWinAmount = 0;
            List<ReelLinePositionIconInfo> jackpotIcons = GetJackpotIcons();
            if (jackpotIcons.Count > 0)
            {
                // Each icon id is mapped to a jackpot id, and an id missing from the map throws
                // KeyNotFoundException. For example, icons that map to jackpots 2, 2 and 3, with
                // values 500 and 1000 and an empty map, add 500 for the first 2, skip the second 2
                // and add 1000 for 3, for a total of 1500.
                foreach (int jackpot in jackpotIcons.Select(icon => MolezillaConstants.IconIndexFastCashJackpots[icon.IconId]))
                {
                    if (!_wonDelayedJackpots.ContainsKey(jackpot))
                    {
                        jackpotWinAmount += _personalJackpotInfo.jackpots[jackpot].currentJackpotValue.Value;
                    }

                    // This call must come before ResetPrizePool, which indexes the map directly
                    // and would throw if the id had not been added.
                    UpdateWonJackpots(jackpot);
                    ResetPrizePool(jackpot);
                }
            }
            _previousJackpotsWinAmount += jackpotWinAmount;

            // During respins the label shows the running total plus the event amount; for example,
            // 1500 plus 200 shows 1700.
            if (!CurrentResponse.Respin.IsRespinFinished)
            {
                double finalWinAmount = _previousJackpotsWinAmount + winAmount;
                GameEnvironment.SlotEventDispatcher.Dispatch(new ManualWinAmountEvent(finalWinAmount));
                UpdateWinAmountView(finalWinAmount);
                return;
            }
            
            // On the finishing respin only the event amount is dispatched, and the state is reset
            // for the next round.
            _previousJackpotsWinAmount = 0;
            _wonDelayedJackpots.Clear();
            GameEnvironment.SlotEventDispatcher.Dispatch(new ManualWinAmountEvent(winAmount));
            UpdateWinAmountView(winAmount);
        }

        private void RecoveryWinAmount(double winAmount)
        {
            // Recovery rebuilds the round from DELAYED_PERSONAL_JACKPOT feature states, taking the
            // first value of each state as the jackpot id.
            var listJackpotFeatureStates = CurrentResponse.FeatureStates
                .Where(f => f.FeatureType == "DELAYED_PERSONAL_JACKPOT")
                .ToList();

            if (listJackpotFeatureStates.Count > 0)
            {
                foreach (int jackpot in listJackpotFeatureStates.Select(jackpot => Convert.ToInt32(jackpot.Values[0].value)))
                {
                    // Unlike the live path, this adds each listed jackpot's value without checking
                    // the map. The map only keeps the prize pool from being deducted twice.
                    _previousJackpotsWinAmount += _personalJackpotInfo.jackpots[jackpot].currentJackpotValue.Value;
                    UpdateWonJackpots(jackpot);
                    ResetPrizePool(jackpot);
                }
            }
            
            // Recovery resets the accumulated state once the round has finished.
            double finalWinAmount = _previousJackpotsWinAmount + winAmount;
            GameEnvironment.SlotEventDispatcher.Dispatch(new ManualWinAmountEvent(finalWinAmount));
            UpdateWinAmountView(finalWinAmount);

            // Recovery always shows the running total plus the event amount, and clears the state
            // only after showing it.
            if (CurrentResponse.Respin.IsRespinFinished)
            {
                _previousJackpotsWinAmount = 0;
                _wonDelayedJackpots.Clear();
            }
        }

        private void UpdateWinAmountView(double winAmount)
        {
            // Both nodes are found by breadth-first search on each call: first the "win_amount"
            // panel, then "numm_fs" inside it.
            var panel = GameEnvironment.RootScene.BfSearch<ControlNode>("win_amount");
            var winAmountText = panel.BfSearch<TextRendererNode>("numm_fs");
            _animationPlayer.PlayInTemporaryChannel(
                new ChangeTextAction(winAmount.ToCommaSeparatedString(), () => winAmountText, false));
        }
        
        /// <summary>
        /// Adding only when absent keeps an existing true flag, so a jackpot already deducted is
        /// not deducted again.
        /// </summary>
        private void UpdateWonJackpots(int jackpotId)
        {
            if (!_wonDelayedJackpots.ContainsKey(jackpotId))
            {
                _wonDelayedJackpots.Add(jackpotId, false);
            }
        }
        
        private List<ReelLinePositionIconInfo> GetJackpotIcons()
        {
            // If the next spin will be the first respin, icons are filtered by the current
            // response's sticky positions; otherwise they are filtered by the previous response's
            // sticky positions.
            int[] stickyIcons = new GetStickyIconsCommand(CurrentResponse).GetCommandResult();
            int[] prevStickyIcons = new GetStickyIconsCommand(PreviousResponse).GetCommandResult();
            bool firstRespin = CurrentResponse.Respin.NextSpinWillBeFirstRespin;

            // Keeps only icons on the chosen sticky positions whose ids are jackpot icon ids.
            return CurrentResponse.Icons
                .Where(i => firstRespin ? stickyIcons.Contains(i.Position) : prevStickyIcons.Contains(i.Position))
                .Where(i => MolezillaConstants.JackpotIconIds.Contains(i.IconId))
                .ToList();
        }

        private void ResetPrizePool(int id)
        {
            // Returns early if the prize pool was already deducted in this round, so each jackpot
            // is deducted at most once.
            if (_wonDelayedJackpots[id]) return;
            
            _wonDelayedJackpots[id] = true;
            // The first prize pool entry's value is treated as the amount won and is subtracted
            // from the jackpot's current value.
            long wonPrizePool = _personalJackpotInfo.jackpots[id].prizePool.prizePoolData[0].value.Value;
            _personalJackpotInfo.jackpots[id].currentJackpotValue.Subtract(new PersonalJackpotsType(wonPrizePool));

            // After the deduction, every jackpot's previous value is set to a new object holding
            // its current value.
            foreach (var personalJackpotItemDto in _personalJackpotInfo.jackpots)
            {
                personalJackpotItemDto.previousJackpotValue = new PersonalJackpotsType(personalJackpotItemDto.currentJackpotValue.Value);
            }
            
            // Publishes the changed list on the same channel and topic that OnInitialize
            // subscribes to.
            _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.MessageUpdatePrizePool",
                new UpdateInfoDto()
                {
                    Key = "molezilla",
                    JackpotsData = _personalJackpotInfo.jackpots
                });
            // Sends a simple message asking the personal jackpots panel view to update.
            _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.ForceUpdatePanelView");
        }
    }
}
