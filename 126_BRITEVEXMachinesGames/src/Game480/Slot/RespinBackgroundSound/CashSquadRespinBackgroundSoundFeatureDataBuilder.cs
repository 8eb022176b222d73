/*
 * Chooses the respin reel-spin sound name from the respin mode in the response. It picks the
 * intensive variant when the injected sound-change condition holds.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;

namespace BRITEVEX.Machines.Games.Game480.Slot.RespinBackgroundSound
{
	class CashSquadRespinBackgroundSoundFeatureDataBuilder : CashSlotRespinBackgroundSoundFeatureDataBuilder
	{
		public CashSquadRespinBackgroundSoundFeatureDataBuilder ( Func<SpinResponseEx, bool> soundChangeCondition ) : base ( soundChangeCondition ) { }

		protected override string GetSpinSoundName(SpinResponseEx spinResponse)
		{
			// Mode 2 with the condition true gives respin_reels_spin_intensive_2, and with it
			// false gives respin_reels_spin_2.
			var respinModeValue = GetRespinModeValue(spinResponse);
			return string.Format(SoundChangeCondition(spinResponse)
					? "respin_reels_spin_intensive_{0}"
					: "respin_reels_spin_{0}"
				, respinModeValue);
		}
		private static int GetRespinModeValue(SpinResponseEx currentResponse)
		{
			// Takes the RespinMode of the first FEATURE_MODE state; if there is no such state,
			// FirstOrDefault yields 0 and the name ends in _0.
			return currentResponse.FeatureStates
				.Where(fs => fs.FeatureType == "FEATURE_MODE")
				.Select(fs => fs.GetFeatureStateValue("RespinMode", Convert.ToInt32))
				.FirstOrDefault();
		}

	}
}
