/*
 * Wires the respin background-sound feature from a respin detector, the CashSquad data builder and
 * the cash-slot action source. The data builder is fed the sound-change condition that the caller
 * supplies. CashSquadSoundChangeConditionForStickyIcons provides one such condition: it is true
 * when enough sticky icons sit inside the positions of the current game field.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Predicates;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;

namespace BRITEVEX.Machines.Games.Game480.Slot.RespinBackgroundSound
{
	public class CashSquadRespinBackgroundSoundFeatureSet : FeatureSetBase
	{
		readonly Func<SpinResponseEx, bool> _soundChangeCondition;

		public CashSquadRespinBackgroundSoundFeatureSet(Func<SpinResponseEx, bool> soundChangeCondition)
		{
			_soundChangeCondition = soundChangeCondition;
		}

		public override string Id
		{
			get { return "RespinBackgroundSoundFeature"; }
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new RespinFeatureDetector(new FeatureActualRespinDetectorCommandFactory());
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new CashSquadRespinBackgroundSoundFeatureDataBuilder(_soundChangeCondition);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new CashSlotRespinBackgroundSoundFeatureActionSource();
		}
	}

	class CashSquadSoundChangeConditionForStickyIcons
	{
		/// <summary>
		/// This is the minimum count of sticky icons, counted only inside the current field's
		/// positions, that makes the condition true.
		/// </summary>
		public uint _amountStickyIconForChangeSpinSound;

		public CashSquadSoundChangeConditionForStickyIcons(uint amountStickyIconForChangeSpinSound)
		{
			_amountStickyIconForChangeSpinSound = amountStickyIconForChangeSpinSound;
		}

		public bool SoundChangeCondition(SpinResponseEx response)
		{
			var gameField = GetCurrentGameField(response);
			// A game field of 0 means none was found, so the condition is false without counting
			// any icons.
			if(gameField == default(int))
			{
				return false;
			}
			
			// For example, a threshold of 3 with sticky indices 2, 5 and 9 and field positions
			// holding 2 and 9 gives a count of 2, so the result is false.
			return new GetStickyIconsCommand(response)
				.GetCommandResult().Where(index => CashSquadConstants.PositionsByGameFieldId[gameField].Contains(index))
				.ToArray().Length >= _amountStickyIconForChangeSpinSound;
		}
		
		static int GetCurrentGameField(SpinResponseEx currentResponse)
		{
			var respinModeId = currentResponse.FeatureStates
				.Where(fs => fs.FeatureType == "FEATURE_MODE")
				.Select(fs => fs.GetFeatureStateValue("RespinMode", Convert.ToInt32))
				.FirstOrDefault(); 
			// A current RespinMode of 0, which includes the case with no mode state, falls back to
			// Respin.PreviousRespinModeId; if that is also 0, the caller returns false.
			if(respinModeId != default(int))
			{
				return respinModeId;
			}

			return currentResponse.Respin.PreviousRespinModeId;
		}

	}
}
