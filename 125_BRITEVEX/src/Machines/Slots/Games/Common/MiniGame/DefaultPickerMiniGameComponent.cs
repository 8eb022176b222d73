/*
 * Runs a picker mini game in response to slot state events. A "MinigameStartedEvent" whose integer
 * data is one of MiniGameIds records that id and starts the game; a matching "MinigameEndedEvent"
 * clears the id and exits it. Starting runs in a fixed order: start the managed feature, mark the
 * state Started, call the pre-start hook, load resources, then call the subclass's
 * OnStartMiniGame. A resource flag makes OnRemoveResources run at most once per load, whether on
 * exit or on dispose. Subclasses send picks through SendRequest and call DoFinishMiniGame to
 * finish the feature and resume the state machine.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using ApiCommunication.Utils;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher.EventData;
using XLog;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Slots.Games.Common.MiniGame
{
    [Obsolete("Use PickerMiniGameSetComponent")]
    public abstract class DefaultPickerMiniGameComponent : SlotComponentBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DefaultPickerMiniGameComponent));

        /// <summary>
        /// Is ResourceLoaded only between LoadResources and the next RemoveResources;
        /// AreResourcesAlive and RemoveResources read it.
        /// </summary>
        private PickerMiniGameResourceState _miniGameResourceState;

        /// <summary>
        /// Holds the id taken from the start event's data, and is set to -1 when the matching end
        /// event arrives.
        /// </summary>
        protected int MiniGameId;

        protected readonly Random GameRandom;

        protected readonly ScatterMinigameRequestorComponent ScatterMinigameRequestor;

        protected readonly IOverlayFactory OverlayFactory;

        protected readonly IManageableFeature ManageableMiniGame;

        protected readonly ICustomCheatGroup CustomCheat;

        protected abstract string MiniGameName { get; }

        /// <summary>
        /// Only events whose integer data appears in this array are handled here; others go on to
        /// the cheat group and the base handler.
        /// </summary>
        protected abstract int[] MiniGameIds { get; }

        /// <summary>
        /// Is set only by StartMiniGame (Started) and MiniGameExited (Finished).
        /// </summary>
        protected PickerMiniGameState MiniGameState { get; private set; }

        protected DefaultPickerMiniGameComponent(Monosyne.Game game,
            ScatterMinigameRequestorComponent scatterMinigameRequestor,
            IOverlayFactory overlayFactory,
            IManageableFeatureProvider manageableFeatureProvider)
        {
            // Every Start, Finish, HasNextFeature and UpdateByMessages call in this class goes
            // through this one feature, fetched by FeatureKey.MinigameManagerId.
            ManageableMiniGame = manageableFeatureProvider.GetFeatureById(FeatureKey.MinigameManagerId);

            GameRandom = game.Random;
            ScatterMinigameRequestor = scatterMinigameRequestor;
            OverlayFactory = overlayFactory;

            CustomCheat = CustomCheatGroupFactory.CreateCheatGroup();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateBaseEvent slotEvent)
            {
                // Data must be IntEventData for these two event ids, because the cast throws
                // InvalidCastException for any other type.
                if (slotEvent.Id.Equals("MinigameStartedEvent") && Array.IndexOf(MiniGameIds, ((IntEventData)slotEvent.Data).Value) > -1)
                {
                    MiniGameId = ((IntEventData)slotEvent.Data).Value;

                    StartMiniGame(slotEvent.CurrentResponse, slotEvent.PreviousResponse);
                    // Returning here means a handled start or end event never reaches CustomCheat
                    // or base.HandleEvent.
                    return false;
                }
                else if (slotEvent.Id.Equals("MinigameEndedEvent") && Array.IndexOf(MiniGameIds, ((IntEventData)slotEvent.Data).Value) > -1)
                {
                    MiniGameId = -1;

                    MiniGameExited();
                    return false;
                }
            }

            // Each event not consumed above is offered to the cheat group first, then to the base
            // handler.
            CustomCheat.HandleEvent(e);

            return base.HandleEvent(e);
        }

        protected override void OnDispose()
        {
            // Calls OnRemoveResources only if resources are still loaded, so an exit that already
            // removed them is not repeated.
            RemoveResources();

            base.OnDispose();
        }

        protected void StartMiniGame(SpinResponseEx currentResponse, SpinResponseEx previousRespons)
        {
            // A second start while Started throws; once MiniGameExited has set Finished, a new
            // start is allowed.
            if (MiniGameState == PickerMiniGameState.Started)
            {
                throw new InvalidOperationException("Mini game is already started.");
            }

            ManageableMiniGame.Start();

            MiniGameState = PickerMiniGameState.Started;

            // The pre-start hook runs before LoadResources, so it cannot use the subclass's
            // resources; OnStartMiniGame runs after and can.
            PreConditionalStartMiniGame(currentResponse, previousRespons);

            LoadResources();

            OnStartMiniGame(currentResponse, previousRespons);
        }

        protected void MiniGameExited()
        {
            // Makes exit idempotent: a repeated end event does not call OnEndMiniGame or
            // RemoveResources again.
            if (MiniGameState != PickerMiniGameState.Finished)
            {
                MiniGameState = PickerMiniGameState.Finished;

                // OnEndMiniGame runs before RemoveResources, so it can still use loaded resources.
                OnEndMiniGame();

                RemoveResources();
            }
        }

        protected void DoFinishMiniGame()
        {
            ManageableMiniGame.Finish();

            // The state machine resumes only when the feature manager reports no further feature
            // to run.
            if (!ManageableMiniGame.HasNextFeature)
            {
                StateMachine.Resume();
            }
        }

        protected virtual void OnEndMiniGame() { }

        protected abstract void OnStartMiniGame(SpinResponseEx currentResponse, SpinResponseEx previousRespons);

        protected Task<SpinMiniGameWinResponse> SendRequest(int itemId, Func<SpinMiniGameWinResponse, double> scatterWinSource)
        {
            // The active cheat is read and then reset, so it applies to this one request only.
            var cheat = CustomCheat.GetActiveCheat();
            CustomCheat.Reset();


            return ScatterMinigameRequestor.DoRequest(itemId, scatterWinSource, cheat);
        }

        protected virtual void PreConditionalStartMiniGame(SpinResponseEx currentResponse, SpinResponseEx previousRespons) { }

        protected virtual void OnLoadResources() { }

        protected virtual void OnRemoveResources() { }

        protected bool AreResourcesAlive()
        {
            return _miniGameResourceState == PickerMiniGameResourceState.ResourceLoaded;
        }

        /// <summary>
        /// Calls to this method, including evaluation of their arguments, are dropped unless
        /// DEV_BUILD is defined.
        /// </summary>
        [Conditional("DEV_BUILD")]
        protected void WriteToLog(string logText, object data = null)
        {
            if (Log.IsEnabled(LogLevel.Trace))
            {
                // At Trace level the optional data is dumped after a newline; otherwise only the
                // name and text are logged at Debug level.
                Log.Trace(LogCategory.Machine, MiniGameName + logText + (data != null ? $", Data: {Environment.NewLine}{ObjectDumper.Dump(data)}" : string.Empty));
                return;
            }

            Log.Debug(LogCategory.Machine, MiniGameName + logText);
        }

        protected void TurnOffAnticipators()
        {
            // Stops the anticipator on each reel index from 0 to ReelCount - 1.
            for (int i = 0; i < GameEnvironment.ReelEngine.ReelConfig.ReelCount; i++)
            {
                var parameters = new ReelActivatorParameters(i, -1, -1);
                GameEnvironment.AnticipatorActivator.Stop(parameters);
            }
        }

        private void LoadResources()
        {
            OnLoadResources();

            _miniGameResourceState = PickerMiniGameResourceState.ResourceLoaded;
        }

        private void RemoveResources()
        {
            if (_miniGameResourceState == PickerMiniGameResourceState.ResourceLoaded)
            {
                OnRemoveResources();

                _miniGameResourceState = PickerMiniGameResourceState.ResourceUnloaded;
            }
        }

        protected virtual void OnButtonTouch(Monosyne.Scene.V3.Widgets.WidgetNode button, Monosyne.Events.AbstractTouchEvent e) { }

        protected void ModifyResponseAfterMiniGame(SpinResponseEx response, ModifyResponseDto modifyResponseDto)
        {
            // Feature triggers go to the feature manager before the response is changed, and only
            // when both ModifyFeatureData and FeatureTriggers are non-null.
            if (modifyResponseDto.ModifyFeatureData != null && modifyResponseDto.ModifyFeatureData.FeatureTriggers != null)
            {
                ManageableMiniGame.UpdateByMessages(modifyResponseDto.ModifyFeatureData.FeatureTriggers);
            }

            ResponseModifier.Modify(response, modifyResponseDto);
        }
    }
}
