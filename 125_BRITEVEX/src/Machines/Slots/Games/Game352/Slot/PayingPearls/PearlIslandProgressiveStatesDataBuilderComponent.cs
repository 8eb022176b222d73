/*
 * Turns server start-game and spin responses into PearlIslandProgressiveStateInfo snapshots and
 * dispatches them downward as FeatureDataTransferEvent. On start it caches the start-game
 * progressive states by id, builds the first snapshot and sends it with Init. Later responses come
 * through the base class and through the respin-entry and respin-recovery-exit hooks into
 * CalculateFeatureData. Any progressive state that a response lacks, or that has too few
 * checkpoints, is taken from the start-game cache, so that cache must be filled before any
 * snapshot is built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls.Dto;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Events;
using BRITEVEX.Machines.Slots.FreeFallSlot;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls
{
	public class PearlIslandProgressiveStatesDataBuilderComponent : ProgressiveStatesFeatureDataBuilderComponent
	{
		private PearlIslandProgressiveStateInfo _startGameInfo;
		/// <summary>
		/// Start-game progressive states keyed by id; this is the fallback source for states that
		/// later responses do not supply.
		/// </summary>
		private Dictionary<int, NreProgressiveState> _startGameProgressiveStates;
		/// <summary>
		/// Latest snapshot. It is replaced on each valid response and copied by
		/// GetUpdateBalanceDto.
		/// </summary>
		private PearlIslandProgressiveStateInfo _currentDto;
		private readonly BetManager _betManager;

		public PearlIslandProgressiveStatesDataBuilderComponent(BetManager betManager)
		{
			_betManager = betManager;
		}

		/// <summary>
		/// Re-issues the latest snapshot with the current bet, using the start-game state of the
		/// same id as its base state. The dictionary indexer throws KeyNotFoundException if that id
		/// was not in the start-game response.
		/// </summary>
		public PearlIslandProgressiveStateInfo GetUpdateBalanceDto()
		{
			var lastState = _startGameProgressiveStates[_currentDto.Id];
			return new PearlIslandProgressiveStateInfo(
				_currentDto.Id,
				_currentDto.CurrentProgress,
				_currentDto.ProgressiveSize,
				lastState,
				_currentDto.BigJackpotCoinsPrizePool,
				_currentDto.SmallJackpotCoinsPrizePool,
				_currentDto.WinJackpotAmount,
				_currentDto.PayingPosition,
				_currentDto.RewardAmount,
				_currentDto.CheckpointValues,
				_betManager.TotalBet);
		}

		/// <summary>
		/// Keeps the given snapshot's progress and feature values but takes the base state and
		/// checkpoint multipliers from start-game state 0, the small pool from state 2 and the big
		/// pool from state 3.
		/// </summary>
		public PearlIslandProgressiveStateInfo GetStartFreeSpinsDto(PearlIslandProgressiveStateInfo baseDto)
		{
			var lastState = _startGameProgressiveStates[0];
			var smallPrizeState = _startGameProgressiveStates[2];
			var bigPrizeState = _startGameProgressiveStates[3];
			return new PearlIslandProgressiveStateInfo(
				baseDto.Id,
				baseDto.CurrentProgress,
				baseDto.ProgressiveSize,
				lastState,
				bigPrizeState.coinsPrizePool,
				smallPrizeState.coinsPrizePool,
				baseDto.WinJackpotAmount,
				baseDto.PayingPosition,
				baseDto.RewardAmount,
				GetCheckpointValues(lastState),
				_betManager.TotalBet);
		}

		/// <summary>
		/// Reads the MakeRequest state's latest response, or the start-game response when there is
		/// none yet. Free spins count as active when that response has a non-empty FreeSpins
		/// collection.
		/// </summary>
		public bool IsFreeSpinsActive()
		{
			SpinResponseEx spinResponseEx = ((ResponseState<SpinResponseEx>)GameEnvironment.GameStateMachine.MakeRequest).CurrentResponse;
			spinResponseEx = (spinResponseEx == null) ? base.StartGameResponse : spinResponseEx;
			return spinResponseEx.FreeSpins != null && spinResponseEx.FreeSpins.Count > 0;
		}

		protected override void OnStart()
		{
			base.OnStart();
			((FreeFallGameStateMachine<SpinResponseEx>)StateMachine).Respin.ParamedEntered += this.RespinOnParamedEntered;
			((FreeFallGameStateMachine<SpinResponseEx>)StateMachine).RespinRecovery.ParamedExited += this.OnTryRestoreAfterFreespins;
			// Must run before _currentDto is set and Init is dispatched, because building the
			// first snapshot reads the cache filled here.
			this.BuildInitialState(base.StartGameResponse);
			_currentDto = _startGameInfo;
			base.Parent.DispatchDivingEvent(new FeatureDataTransferEvent(_startGameInfo, FeatureDataTransferState.Init));
		}

		protected override void OnStop()
		{
			((FreeFallGameStateMachine<SpinResponseEx>)this.StateMachine).Respin.ParamedEntered -= this.RespinOnParamedEntered;
			((FreeFallGameStateMachine<SpinResponseEx>)this.StateMachine).RespinRecovery.ParamedExited -= this.OnTryRestoreAfterFreespins;
			base.OnStop();
		}

		private void RespinOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			// Sends respin entries through the same base MakeRequestOnParamedExited handling, so
			// each respin response also yields a snapshot.
			base.MakeRequestOnParamedExited(current, previous);
		}

		private void OnTryRestoreAfterFreespins(SpinResponseEx current, SpinResponseEx previous)
		{
			// Skips the start-game response itself, whose snapshot OnStart already sent with Init.
			if (current != base.StartGameResponse)
			{
				base.MakeRequestOnParamedExited(current, previous);
			}
		}

		protected override bool CheckIsFeature(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			// Every response is accepted here; the only filtering is IsResponseValid inside
			// CalculateFeatureData.
			return true;
		}

		protected override void CalculateFeatureData(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			if (this.IsResponseValid(currentResponse))
			{
				_currentDto = this.BuildProgressiveStateInfoFromResponse(currentResponse);
				// A start-game response that arrives with a previous response is tagged
				// FreespinRecovery, which makes the analyzer clear its respin queue and play the
				// recovery animation; every other response is tagged Continue.
				var transferState = currentResponse is StartGameResponseEx && previousResponse != null
					? FeatureDataTransferState.FreespinRecovery
					: FeatureDataTransferState.Continue;
				base.Parent.DispatchDivingEvent(new FeatureDataTransferEvent(_currentDto, transferState));
			}
		}

		private PearlIslandProgressiveStateInfo BuildProgressiveStateInfoFromResponse(SpinResponseEx response)
		{
			PearlIslandProgressiveStateInfo pearlIslandProgressiveStateInfo = null;
			if (this.IsResponseValid(response))
			{
				int id, currentProgress, progressiveSize, payingPosition;
				double bigCoinsPrizePool, smallCoinsPrizePool, coinsAmount, winJackpotAmount;
				double[] checkpointValues;
				// Chooses the id set for the current mode, so only the free-spin states or only
				// the regular states are considered.
				int[] targetStateIds = (this.IsFreeSpinsActive()) ? PearlIslandProgressiveStateId.FreespinStateIds : PearlIslandProgressiveStateId.RegularStateIds;
				var progressiveStates = this.SelectProgressiveStates(response, targetStateIds);
				// The composite id 1 is resolved in three steps: its regular part in the selected
				// states, then its free-spin part, then the start-game cache.
				NreProgressiveState progressiveState = this.GetProgressiveState(1, progressiveStates);
				this.GetProgressiveData(response, progressiveStates,
					out id, out currentProgress, out progressiveSize,
					out bigCoinsPrizePool, out smallCoinsPrizePool,
					out payingPosition, out coinsAmount, out winJackpotAmount, out checkpointValues);
				pearlIslandProgressiveStateInfo = new PearlIslandProgressiveStateInfo(
					id, currentProgress, progressiveSize, progressiveState, bigCoinsPrizePool, smallCoinsPrizePool, winJackpotAmount, payingPosition, coinsAmount, checkpointValues, _betManager.TotalBet);
			}
			return pearlIslandProgressiveStateInfo;
		}

		protected override ProgressiveStateFeatureInfo CreateProgressiveStateDto(NreProgressiveState nreProgressiveState)
		{
			return null;
		}

		private void GetProgressiveData(SpinResponseEx currentSpinResponseEx,
			Dictionary<int, NreProgressiveState> activeProgressiveState,
			out int id,
			out int currentProgress, out int progressiveSize,
			out double bigCoinsPrizePool, out double smallCoinsPrizePool,
			out int payingPosition, out double coinsAmount,
			out double winJackpotAmount,
			out double[] checkpointValues)
		{
			// Out parameters must be assigned on every path, so the feature fields stay zero when
			// no feature triggered.
			payingPosition = 0;
			coinsAmount = 0;
			winJackpotAmount = 0;
			NreProgressiveState progressiveState = this.GetProgressiveState(1, activeProgressiveState);
			// The small and big pool states use the same three-step composite-id lookup as the
			// base state.
			NreProgressiveState smallPrizeState = this.GetProgressiveState(131076, activeProgressiveState);
			NreProgressiveState bigPrizeState = this.GetProgressiveState(196613, activeProgressiveState);
			smallCoinsPrizePool = smallPrizeState.coinsPrizePool;
			bigCoinsPrizePool = bigPrizeState.coinsPrizePool;
			id = progressiveState.id;
			currentProgress = progressiveState.currentProgress;
			progressiveSize = progressiveState.progressiveSize;
			// When the response state has no checkpoints or fewer than seven, the multiplier table
			// comes from the start-game state for composite id 1 instead. Id, progress and size
			// have already been read from the response state and are kept.
			if (progressiveState.checkpoints == null || (progressiveState.checkpoints.Length < 7))
			{
				progressiveState = GetFallbackProgressiveState(1);
			}
			checkpointValues = GetCheckpointValues(progressiveState);
			if (this.IsFeatureActive(currentSpinResponseEx))
			{
				ParseFeatureData(currentSpinResponseEx, out payingPosition, out coinsAmount, out winJackpotAmount);
			}
		}

		private bool IsResponseValid(SpinResponseEx currentSpinResponseEx)
		{
			// Only responses carrying exactly six progressive states are processed; any other
			// response produces no snapshot and no event.
			return currentSpinResponseEx != null && currentSpinResponseEx.ProgressiveStates != null && currentSpinResponseEx.ProgressiveStates.Length == 6;
		}

		private bool IsFeatureActive(SpinResponseEx currentSpinResponseEx)
		{
			return currentSpinResponseEx.FeaturesTrigger != null && currentSpinResponseEx.FeaturesTrigger.Length != 0;
		}

		/// <summary>
		/// Only the first two triggers are used. Trigger 0 supplies the paying position and coins,
		/// and trigger 1's coins are added to those coins to give the jackpot win; for example, 50
		/// then 200 gives winJackpotAmount 250. A trigger whose first value is not an
		/// NreJackPotInfo is skipped.
		/// </summary>
		private static void ParseFeatureData(SpinResponseEx currentSpinResponseEx, out int payingPosition, out double coinsAmount, out double winJackpotAmount)
		{
			payingPosition = 0;
			coinsAmount = 0;
			winJackpotAmount = 0;
			for (int i = 0; i < currentSpinResponseEx.FeaturesTrigger.Length; i++)
			{
				object obj;
				if (EnumerableExt.TryGetFirstElement<object>(currentSpinResponseEx.FeaturesTrigger[i].Values, out obj))
				{
					NreJackPotInfo nreJackPotInfo = obj as NreJackPotInfo;
					if (nreJackPotInfo != null)
					{
						if (i == 0)
						{
							payingPosition = nreJackPotInfo.position;
							coinsAmount = nreJackPotInfo.coins;
						}
						else if (i == 1)
						{
							winJackpotAmount = coinsAmount + nreJackPotInfo.coins;
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects, in checkpoint order, the values of COINS_MULTIPLIER checkpoints that have a
		/// value, converted with the invariant culture so results do not depend on the device
		/// locale. Returns null when no checkpoint qualifies.
		/// </summary>
		private double[] GetCheckpointValues(NreProgressiveState currentState)
		{
			double[] result = null;
			var multipliers = new List<double>();
			for (int i = 0; i < currentState.checkpoints.Length; i++)
			{
				NreCheckpoint nreCheckpoint = currentState.checkpoints[i];
				if (nreCheckpoint.winType == "COINS_MULTIPLIER" && nreCheckpoint.value != null)
				{
					multipliers.Add(Convert.ToDouble(nreCheckpoint.value, CultureInfo.InvariantCulture));
				}
			}
			if (multipliers.Count > 0)
			{
				result = multipliers.ToArray();
			}
			return result;
		}

		/// <summary>
		/// Keeps the response states whose id appears in targetStateIds, keyed by id; if an id
		/// repeats, the later state overwrites the earlier one.
		/// </summary>
		private Dictionary<int, NreProgressiveState> SelectProgressiveStates(
			SpinResponseEx response, int[] targetStateIds)
		{
			var selected = new Dictionary<int, NreProgressiveState>();
			for (int i = 0; i < response.ProgressiveStates.Length; i++)
			{
				var state = response.ProgressiveStates[i];
				for (int j = 0; j < targetStateIds.Length; j++)
				{
					if (state.id == targetStateIds[j])
					{
						selected[state.id] = state;
					}
				}
			}
			return selected;
		}

		/// <summary>
		/// Looks up the regular part of compositeId, then the free-spin part, in the given states,
		/// and falls back to the start-game cache; the result is null if all three miss.
		/// </summary>
		private NreProgressiveState GetProgressiveState(int compositeId, Dictionary<int, NreProgressiveState> states)
		{
			NreProgressiveState result = null;
			if (!states.TryGetValue(PearlIslandProgressiveStateId.ExtractRegularStateId(compositeId), out result))
			{
				states.TryGetValue(PearlIslandProgressiveStateId.ExtractFreespinStateId(compositeId), out result);
			}
			if (result == null)
			{
				result = GetFallbackProgressiveState(compositeId);
			}
			return result;
		}

		/// <summary>
		/// Picks the free-spin or regular part of compositeId according to the current mode and
		/// reads it from the start-game cache; returns null when that id is absent.
		/// </summary>
		private NreProgressiveState GetFallbackProgressiveState(int compositeId)
		{
			NreProgressiveState state = null;
			int id = IsFreeSpinsActive()
				? PearlIslandProgressiveStateId.ExtractFreespinStateId(compositeId)
				: PearlIslandProgressiveStateId.ExtractRegularStateId(compositeId);
			_startGameProgressiveStates.TryGetValue(id, out state);
			return state;
		}

		private void BuildInitialState(StartGameResponseEx startResponse)
		{
			// Recreated on every call, so restarting the component rebuilds the cache from the new
			// start-game response.
			_startGameProgressiveStates = new Dictionary<int, NreProgressiveState>();
			for (int i = 0; i < startResponse.ProgressiveStates.Length; i++)
			{
				var nreProgressiveState = startResponse.ProgressiveStates[i];
				_startGameProgressiveStates[nreProgressiveState.id] = nreProgressiveState;
			}
			_startGameInfo = BuildProgressiveStateInfoFromResponse(StartGameResponse);
		}
	}
}
