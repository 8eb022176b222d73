/*
 * Controls the reels_spin background sound during autospins and ends it when a spin triggers free
 * spins or respins. OnStart subscribes OnSlotStop to the state machine's Stop state after the base
 * has started. OnStop unsubscribes before the base stops, so the handler is attached only while
 * the component runs. The autospin sound release runs only when no free-spin or respin data is
 * present in the current response.
 */
using EventBus;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Sound;
using BRITEVEX.Machines.Networking.Model;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.StateMachine;

namespace BRITEVEX.Machines.Games.Game480.Slot.Sounds
{
	class CashSquadAutoSpinsBackgroundSoundComponent : CashSlotAutoSpinsBackgroundSoundWithStatesComponent
	{
		readonly IBonusGameStorage _bonusGameStorage;

		public CashSquadAutoSpinsBackgroundSoundComponent(
			IEventBusSubscriber subscriber,
			IBonusGameStorage bonusGameStorage
			)
			:base(subscriber){
			_bonusGameStorage = bonusGameStorage;
		}

		protected override void OnStart()
		{
			base.OnStart();

			StateMachine.Stop.ParamedEntered += OnSlotStop;
		}

		protected override void OnStop()
		{
			StateMachine.Stop.ParamedEntered -= OnSlotStop;
			base.OnStop();
		}

		protected override string GetBgSoundObjectId()
		{
			return "reels_spin";
		}


		private void OnSlotStop(SpinResponseEx current, SpinResponseEx previous)
		{
			var appliedFreeSpinData = GetAppliedFreeSpinData(current);
			var appliedRespinData = GetAppliedRespinData(current);
			// Either trigger found on the stopped spin ends the background sound immediately.
			if (appliedRespinData != null || appliedFreeSpinData != null)
			{
				EndBgSound();
			}
		}


		/// <summary>
		/// This is an empty override, so the hook has no effect for this machine.
		/// </summary>
		protected override void SlotStateOnStopAutospins()
		{	}

		protected override void SoundReleaseOnAutoSpins()
		{
			var appliedFreeSpinData = GetAppliedFreeSpinData(CurrentResponse);
			var appliedRespinData = GetAppliedRespinData(CurrentResponse);
			// The base release runs only when there are no delayed free spins, no applied respins
			// and the FreeSpins list is empty.
			if (appliedFreeSpinData == null &&
				appliedRespinData == null &&
			    CurrentResponse.FreeSpins.Count == 0)
			{
				base.SoundReleaseOnAutoSpins();
			}
		}

		static NreDelayedFreeSpinsInfo GetAppliedFreeSpinData(SpinResponseEx spinResponse)
		{
			// Only features triggered by SPIN and targeted at USER count; the first match is
			// returned, or null if there is none.
			return spinResponse.FeaturesTrigger
				.ByTriggerType("SPIN")
				.ByTargetType("USER")
				.GetValues<NreDelayedFreeSpinsInfo>(FeaturesType.DELAYED_FREE_SPINS)
			    .FirstOrDefault();
		}

		static NreAppliedRespinsInfo GetAppliedRespinData(SpinResponseEx spinResponse)
		{
			return spinResponse.FeaturesTrigger
				.ByTriggerType("SPIN")
				.ByTargetType("USER")
				.GetValues<NreAppliedRespinsInfo>(FeaturesType.APPLIED_RESPINS)
			    .FirstOrDefault();
		}
	}
}
