/*
 * Reacts to BonusGameEndedEvent by closing out the bonus. It clears the bonus flag on the current
 * response, shows the win popup outside free spins, runs the rate-us check for common wins,
 * reports that the end-bonus popup is complete and resumes the state machine. The derived response
 * handler first merges the last bonus response into the current spin response. It carries over
 * feature data and a free-spin change built by either its own room rule or a pluggable factory,
 * then dispatches a SlotStateBaseEvent before letting the base run. When the event has no bonus
 * response, it sends the player back to the arena instead of modifying the response.
 */
using System;
using System.Linq;
using ArtEngine.Core.ArtEngine;
using Autofac;
using Common.Controllers.Events;
using Core.Controllers.Infra.Events;
using ReelsEngine;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utility;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.RateUs;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;
using BRITEVEX.Machines.Slots.Components.Composite.Factories;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.SlotEngine;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    [Obsolete("use EndBonusCompositeResponseEventHandler")]
    public class EndBonusCompositeEventHandler : SlotComponentBase
    {
        /// <summary>
        /// When set, only the rate-us command is skipped; the popup, notification and resume still
        /// happen.
        /// </summary>
        protected bool SuppressCommands;
        private readonly MegaWinPopupComponent _megaWinComponent;
        private readonly CommandFactory _commandFactory;
        private readonly MachinesEventAggregator _eventAggregator;

        public EndBonusCompositeEventHandler(MegaWinPopupComponent megaWinComponent, CommandFactory commandFactory, MachinesEventAggregator eventAggregator)
        {
            _megaWinComponent = megaWinComponent;
            _commandFactory = commandFactory;
            _eventAggregator = eventAggregator;
        }

        protected override bool HandleEvent(IEvent e)
        {
            var endBonusEvent = e as BonusGameEndedEvent;
            if (endBonusEvent != null)
            {
                // Process is not awaited, so BonusEnded is raised as soon as Process reaches its
                // first pending await, not after the popup and resume finish.
                Process(endBonusEvent);
                _eventAggregator.BonusEnded.Raise();
            }

            return base.HandleEvent(e);
        }

        private async void Process(BonusGameEndedEvent e)
        {
            // Cleared before any await, so code running while the popup is open already sees the
            // bonus as finished.
            StateMachine.Bonus.CurrentResponse.IsBonus = false;

            // During free spins the win popup is not shown here.
            if (!GameEnvironment.SlotState.IsFreespins)
            {
                await _megaWinComponent.ShowPopup(e.WinType, e.WinAmount);
            }

            if (e.WinType == WinType.Common)
            {
                // A cancelled stop token ends processing before the rate-us command, skipping the
                // notification and the resume as well.
                if (e.StopToken.IsCancellationRequested) return;
                if (!SuppressCommands)
                {
                    await _commandFactory.Get<IRateUsCheckCommand>().Execute(this);
                }
            }

            // This second check covers cancellation that happens during the popup or the rate-us
            // command.
            if (e.StopToken.IsCancellationRequested) return;

            NotifyEndBonusPopupShown();
            // Resume comes only after the popup and the optional rate-us command have completed
            // and the end-bonus event has been dispatched.
            StateMachine.Resume();
        }

        protected void NotifyEndBonusPopupShown()
        {
            var command = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, EndBonusPopupCompleteEvent.Default);
            command.Execute();
        }
    }

    internal class EndBonusCompositeResponseEventHandler : EndBonusCompositeEventHandler, IFeatureCore
    {
        private IModifyFreeSpinsDtoFactory _modifyFreeSpinsDtoFactory;
        private CommonResponse _bonusGameResp;
        /// <summary>
        /// Set by InitData. True means CreateModifyFreeSpinsDto's room rule decides the free-spin
        /// change; false means the configured factory does.
        /// </summary>
        private bool _isConf;

        public EndBonusCompositeResponseEventHandler(MegaWinPopupComponent megaWinComponent, CommandFactory commandFactory, MachinesEventAggregator eventAggregator)
            : base(megaWinComponent, commandFactory, eventAggregator)
        {
        }

        public void SetModifyFreespinsDtoFactory(IModifyFreeSpinsDtoFactory modifyFreeSpinsDtoFactory)
        {
            _modifyFreeSpinsDtoFactory = modifyFreeSpinsDtoFactory;
        }

        protected override bool HandleEvent(IEvent e)
        {
            var endBonusEvent = e as BonusGameEndedEvent;
            if (endBonusEvent != null)
            {
                // The response is modified before base.HandleEvent, so the merge and its
                // SlotStateBaseEvent happen before the base shows popups or raises BonusEnded.
                UpdateFeatureStateAfterBonusGame(endBonusEvent);
            }

            return base.HandleEvent(e);
        }

        public ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse)
        {
            var response = this.StateMachine.MakeRequest.CurrentResponse;

            // A free-spin change is built only when the chosen room is 1 or 12. For example, with
            // room 12, icons [5, 8, 10] and userSelection 2, the first argument is 10. Free-spin
            // mode and initial win come from the current response, and the last three values are
            // 0. Any other room returns null, which means no change.
            if (System.Linq.Enumerable.Contains<int>(new[] { 1, 12 }, response.BonusChoosenRoom))
            {
                return new ModifyFreeSpin((int)bonusResponse.icons[bonusResponse.userSelection], response.FreeSpinModeId, response.InitialFsWinAmount, 0, 0, 0);
            }

            return null;
        }

        private void UpdateFeatureStateAfterBonusGame(BonusGameEndedEvent bonusGameEndedEvent)
        {
            var bonusResponse = bonusGameEndedEvent.LastBonusResponse;
            // A missing bonus response leaves the current response untouched and dispatches no
            // SlotStateBaseEvent.
            if (bonusResponse == null)
            {
                new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.Arena).Execute();
                return;
            }

            ModifyFreeSpin confModifyFreeSpin = null;
            if (_isConf)
            {
                confModifyFreeSpin = CreateModifyFreeSpinsDto(bonusResponse);
            }

            var currentResponse = StateMachine.MakeRequest.CurrentResponse;
            var previousResponse = StateMachine.MakeRequest.PreviousResponse;
            ModifyResponseDto modifyResponseDto = new ModifyResponseDto();
            // Feature data is copied only when both the messages and the states are present.
            if (bonusResponse.FeatureMessages != null && bonusResponse.FeatureStates != null)
            {
                modifyResponseDto.ModifyFeatureData = new ModifyFeature(bonusResponse.FeatureMessages, bonusResponse.FeatureStates);
            }
            // With _isConf set, the room-rule result is used even when it is null. Otherwise the
            // factory is used if one was set. With neither, the DTO carries no free-spin change.
            if (_isConf)
            {
                modifyResponseDto.ModifyFreeSpinData = confModifyFreeSpin;
            }
            else if (_modifyFreeSpinsDtoFactory != null)
            {
                modifyResponseDto.ModifyFreeSpinData = _modifyFreeSpinsDtoFactory.CreateModifyFreeSpinsDto(bonusResponse, currentResponse, previousResponse);
            }
            // The current response is changed in place and then broadcast together with the
            // previous response under the name BonusGameEndedEvent.
            ResponseModifier.Modify(currentResponse, modifyResponseDto);
            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameEndedEvent", currentResponse, previousResponse));
        }

        /// <summary>
        /// Each call first resets to the room rule, and a null dictionary keeps it. Only the key
        /// modifyFreeSpinsFactory with the value WheelBonusModifyFreeSpinsDtoFactory switches to
        /// that factory.
        /// </summary>
        public void InitData(System.Collections.Generic.Dictionary<string, object> data)
        {
            _isConf = true;
            if (data == null)
                return;

            if (data.ContainsKey("modifyFreeSpinsFactory") == true && Convert.ToString(data["modifyFreeSpinsFactory"]) == "WheelBonusModifyFreeSpinsDtoFactory")
            {
                _isConf = false;
                SetModifyFreespinsDtoFactory(new WheelBonusModifyFreeSpinsDtoFactory());
            }
        }
    }
}
