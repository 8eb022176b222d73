/*
 * Consumes progressive snapshots and animation requests as events and answers with
 * FeatureAnimationTransferEvent commands that name the animation mode to play. Each snapshot moves
 * _currentState into _previousState. During respins, snapshots are also queued, and HandleMoveBall
 * consumes the queue in pairs so each ball move animates from one queued step to the next. The
 * Init snapshot selects the opening animation; for plain InitAnimationMode, a one-shot listener
 * hides the tooltip on the next spin. Starting and ending free spins each dispatch a two-step
 * animation sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using Monosyne.Events;
using Monosyne.Fsm;
using ProjectSpec.Runtime.Gui;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls.Dto;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Events;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls
{
	public class PearlIslandProgressiveStatesDtoAnalyzer : SlotComponentBase
	{
		private PearlIslandProgressiveStateInfo _currentState;
		private PearlIslandProgressiveStateInfo _previousState;
		private PearlIslandProgressiveStateInfo _initialState;
		/// <summary>
		/// Snapshots of the running respin sequence in arrival order; entries 0 and 1 are the start
		/// and target of the next ball move.
		/// </summary>
		private readonly List<PearlIslandProgressiveStateInfo> _respinQueue;
		private readonly PearlIslandProgressiveStatesDataBuilderComponent _dataBuilder;
		/// <summary>
		/// Records whether the idle-to-request listener is attached, so dispose detaches it only in
		/// that case.
		/// </summary>
		private bool _startSpinListenerAttached;

		public PearlIslandProgressiveStatesDtoAnalyzer(PearlIslandProgressiveStatesDataBuilderComponent dataBuilder)
		{
			_dataBuilder = dataBuilder;
			_respinQueue = new List<PearlIslandProgressiveStateInfo>();
		}

		public bool IsResponseCollapsing(SpinResponseEx response)
		{
			return response != null && response.IsCollapsing;
		}

		/// <summary>
		/// True when the queued sequence ends at progress zero, meaning the respin run has closed
		/// while its steps are still queued.
		/// </summary>
		public bool NeedFinalizeRespin()
		{
			return _respinQueue.Count > 0 && _respinQueue.Last().CurrentProgress == 0;
		}

		public bool IsStartFreeSpins()
		{
			SpinResponseEx spinResponseEx = ((ResponseState<SpinResponseEx>)GameEnvironment.GameStateMachine.MakeRequest).CurrentResponse;
			spinResponseEx = (spinResponseEx == null) ? base.StartGameResponse : spinResponseEx;
			// Free spins are starting when FreeSpins is at its beginning and its count still
			// equals the total awarded, for example 10 of 10.
			return spinResponseEx.FreeSpins.IsBegin && spinResponseEx.FreeSpins.Count == spinResponseEx.TotalFreeSpins;
		}

		public bool IsScatterLine(SpinResponseEx response)
		{
			// Looks for a win line with LineIndex 0 whose first icon is a scatter. The flat icon
			// index splits into reel (index mod reel count) and row (index div reel count); for
			// example, index 7 with 5 reels is reel 2, row 1.
			return response.WinLines.FirstOrDefault(p => p.LineIndex == 0 && Params.ScatterIcons.Contains(response.ViewReels[p.IconsIndexes.First() % GameEnvironment.ReelConfig.ReelCount][p.IconsIndexes.First() / GameEnvironment.ReelConfig.ReelCount])) != null;
		}

		protected override void OnDispose()
		{
			if (_startSpinListenerAttached)
			{
				DetachSpinStartListener();
			}
			base.OnDispose();
		}

		protected override bool HandleEvent(IEvent e)
		{
			// Both type checks run independently before the base handling continues.
			FeatureDataTransferEvent featureDataTransferEvent = e as FeatureDataTransferEvent;
			if (featureDataTransferEvent != null)
			{
				OnFeatureDataTransferEventReady(featureDataTransferEvent);
			}
			ShowProgressiveAnimEvent showProgressiveAnimEvent = e as ShowProgressiveAnimEvent;
			if (showProgressiveAnimEvent != null)
			{
				OnShowProgressiveAnimEventReady(showProgressiveAnimEvent);
			}
			return base.HandleEvent(e);
		}

		private void OnFeatureDataTransferEventReady(FeatureDataTransferEvent e)
		{
			// A new free-spin round or a recovery starts a fresh respin sequence, so the old queue
			// is dropped before queuing.
			if (this.IsStartFreeSpins() || e.TransferState == FeatureDataTransferState.FreespinRecovery)
			{
				_respinQueue.Clear();
			}
			// A snapshot is queued when its progress is positive, or when its progress is zero and
			// it closes an open sequence.
			if (IsRespinFinished(e.PearlStateInfo) || IsRespinActive(e.PearlStateInfo))
			{
				UpdateRespinQueue(e.PearlStateInfo);
			}
			// The previous snapshot is kept so IsProgressiveModeChanged and HandleStartFreeSpins
			// can use the state before this event.
			_previousState = _currentState;
			_currentState = e.PearlStateInfo;
			if (e.TransferState == FeatureDataTransferState.Init)
			{
				_initialState = _currentState;
				HandleInitialState();
			}
			if (e.TransferState == FeatureDataTransferState.FreespinRecovery)
			{
				HandleFreespinRecovery();
			}
		}

		private void UpdateRespinQueue(PearlIslandProgressiveStateInfo state)
		{
			// On the first step of a sequence, the snapshot that preceded it is queued too so the
			// first move has a starting point. _currentState is still the previous snapshot here,
			// and the new one stands in if there is none. For example, progress 0 then 1 queues
			// [0-state, 1-state].
			if (IsRespinStarted(state))
			{
				PearlIslandProgressiveStateInfo currentState = _currentState ?? state;
				_respinQueue.Add(currentState);
			}
			_respinQueue.Add(state);
		}

		private bool IsRespinStarted(PearlIslandProgressiveStateInfo currentState)
		{
			return _respinQueue.Count == 0 && currentState.CurrentProgress > 0;
		}

		private bool IsRespinActive(PearlIslandProgressiveStateInfo currentState)
		{
			return currentState.CurrentProgress > 0;
		}

		private bool IsRespinFinished(PearlIslandProgressiveStateInfo currentState)
		{
			return _respinQueue.Count > 0 && currentState.CurrentProgress == 0;
		}

		private void OnShowProgressiveAnimEventReady(ShowProgressiveAnimEvent e)
		{
			if (e.Intent == ShowProgressiveIntent.MoveBall)
			{
				HandleMoveBall(e);
				return;
			}
			if (e.Intent == ShowProgressiveIntent.UpdateWinningValues)
			{
				HandleUpdateWinningValues(e);
				return;
			}
			if (e.Intent == ShowProgressiveIntent.StartBlinkProgress || e.Intent == ShowProgressiveIntent.StopBlinkProgress)
			{
				HandleBlinkProgress(e);
				return;
			}
			if (e.Intent == ShowProgressiveIntent.EndFreeSpins)
			{
				HandleEndFreeSpins(e);
				return;
			}
			if (e.Intent == ShowProgressiveIntent.StartFreeSpins)
			{
				HandleStartFreeSpins(e);
			}
		}

		private void HandleFreespinRecovery()
		{
			string animId = this.GetInitialStateAnimationId(_currentState.CurrentProgress,
				IsResponseCollapsing(((ResponseState<SpinResponseEx>)GameEnvironment.GameStateMachine.MakeRequest).CurrentResponse ?? base.StartGameResponse), false);
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent(animId, null, _currentState));
		}

		private void HandleEndFreeSpins(ShowProgressiveAnimEvent e)
		{
			var states = new FeatureAnimationState[]
			{
				new FeatureAnimationState("SwitchFromFreeSpinsAnimationMode", _currentState),
				new FeatureAnimationState("UpdateFeatureValuesMode", _currentState)
			};
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent(states, null));
		}

		private void HandleBlinkProgress(ShowProgressiveAnimEvent e)
		{
			// Blinking plays only from progress 3 upward; below that, any pending wait action is
			// flagged Skip and nothing is dispatched.
			if (_currentState.CurrentProgress >= 3)
			{
				string animId = e.Intent == ShowProgressiveIntent.StartBlinkProgress
					? "BlinkProgressBarModeOn"
					: "BlinkProgressBarModeOff";
				base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent(animId, e.WaitForActionComplete, _currentState));
				return;
			}
			if (e.WaitForActionComplete != null)
			{
				e.WaitForActionComplete.Skip = true;
			}
		}

		private void HandleUpdateWinningValues(ShowProgressiveAnimEvent e)
		{
			// During free spins, a pending respin sequence is discarded before the values refresh.
			if (GameEnvironment.SlotState.IsFreespins && _respinQueue.Count > 0)
			{
				_respinQueue.Clear();
			}
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent("UpdateFeatureValuesMode", e.WaitForActionComplete, _currentState));
		}

		private void HandleMoveBall(ShowProgressiveAnimEvent e)
		{
			// With at least two queued snapshots, the move animates from entry 0 to entry 1.
			// Otherwise the current state is compared with itself, which yields
			// UpdateFeatureValuesMode. For example, a queue with progress [1,2,0] first plays
			// WinAnimations[2] and drops entry 0; the next move, 2 to 0, plays a lose animation
			// and clears the queue because its target has progress zero.
			bool isRespinQueueHasMinLength = _respinQueue.Count >= 2;
			PearlIslandProgressiveStateInfo currentState = isRespinQueueHasMinLength ? _respinQueue[1] : _currentState;
			PearlIslandProgressiveStateInfo previousState = isRespinQueueHasMinLength ? _respinQueue[0] : _currentState;
			string baseAnimId = GetGeneralStateAnimationId(currentState.CurrentProgress,
				previousState.CurrentProgress, currentState.PayingPosition);
			if (IsRespinFinished(currentState) || !isRespinQueueHasMinLength)
			{
				_respinQueue.Clear();
			}
			else
			{
				_respinQueue.RemoveAt(0);
			}
			// If the snapshot id changed since the previous event, ReleaseWaitAnimationMode
			// replaces the computed animation; the queue has already been advanced either way.
			if (!IsProgressiveModeChanged())
			{
				base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent(baseAnimId, e.WaitForActionComplete, currentState));
				return;
			}
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent("ReleaseWaitAnimationMode", e.WaitForActionComplete, currentState));
		}

		private void HandleInitialState()
		{
			// The opening animation depends on the start-game collapsing flag and on the builder's
			// free-spin check.
			string animId = this.GetInitialStateAnimationId(_initialState.CurrentProgress,
				StartGameResponse.IsCollapsing, _dataBuilder.IsFreeSpinsActive());
			// Only plain InitAnimationMode arms the listener that hides the tooltip on the next
			// spin.
			if ("InitAnimationMode" == animId)
			{
				AttachSpinStartListener();
			}
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent(animId, null, _initialState));
		}

		private void HandleStartFreeSpins(ShowProgressiveAnimEvent e)
		{
			// The switch into free spins pairs a snapshot built from start-game states 0, 2 and 3
			// with the previous snapshot.
			PearlIslandProgressiveStateInfo freespinState = _dataBuilder.GetStartFreeSpinsDto(_currentState);
			var states = new FeatureAnimationState[]
			{
				new FeatureAnimationState("SwitchToFreeSpinsAnimationMode", freespinState),
				new FeatureAnimationState("InitSwitchToFreeSpins", _previousState)
			};
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent(states, e.WaitForActionComplete));
		}

		private void AttachSpinStartListener()
		{
			((AbstractTransition)StateMachine.IdleToMakeRequest).Triggered += this.HideTooltipEventListener;
			_startSpinListenerAttached = true;
		}

		private void DetachSpinStartListener()
		{
			((AbstractTransition)StateMachine.IdleToMakeRequest).Triggered -= this.HideTooltipEventListener;
			_startSpinListenerAttached = false;
		}

		private void HideTooltipEventListener(Event e)
		{
			// Detaches first so the tooltip is hidden only on the first spin after init.
			DetachSpinStartListener();
			base.Parent.DispatchDivingEvent(new FeatureAnimationTransferEvent("HideTooltipMode", null, _currentState));
		}

		/// <summary>
		/// Equal progress only refreshes values. A rise dispatches OldProgressiveFinishedEvent and
		/// picks the win animation indexed by the new progress. A fall picks the lose animation
		/// indexed by the paying position.
		/// </summary>
		private string GetGeneralStateAnimationId(int currentProgress, int previousProgress, int payingPosition)
		{
			string result = null;
			if (currentProgress == previousProgress)
			{
				result = "UpdateFeatureValuesMode";
			}
			else if (currentProgress > previousProgress)
			{
				GameEnvironment.SlotEventDispatcher.Dispatch(new OldProgressiveFinishedEvent());
				result = PearlIslandAnimationId.WinAnimations[currentProgress];
			}
			else if (currentProgress < previousProgress)
			{
				result = PearlIslandAnimationId.LoseAnimations[payingPosition];
			}
			return result;
		}

		/// <summary>
		/// Positive progress resumes an ongoing sequence with the recovery mode. At zero, a
		/// collapsing start only refreshes values; otherwise the free-spin or regular init mode is
		/// chosen. Negative progress returns null.
		/// </summary>
		private string GetInitialStateAnimationId(int currentProgress, bool isCollapsingOnStart, bool isFreeSpin)
		{
			string result = null;
			if (currentProgress > 0)
			{
				result = "RecoveryAnimationMode";
			}
			else if (currentProgress == 0)
			{
				if (isCollapsingOnStart)
				{
					result = "UpdateFeatureValuesMode";
				}
				else
				{
					result = isFreeSpin ? "InitFreespinsAnimationMode" : "InitAnimationMode";
				}
			}
			return result;
		}

		/// <summary>
		/// Compares the ids of the current and previous snapshots; with no previous snapshot, the
		/// current one is compared with itself and the result is false.
		/// </summary>
		private bool IsProgressiveModeChanged()
		{
			PearlIslandProgressiveStateInfo value = _currentState;
			PearlIslandProgressiveStateInfo pearlIslandProgressiveStateInfo = (_previousState != null) ? _previousState : _currentState;
			return value.Id != pearlIslandProgressiveStateInfo.Id;
		}
	}
}
