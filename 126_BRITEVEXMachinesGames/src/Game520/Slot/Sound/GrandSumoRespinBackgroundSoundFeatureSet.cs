/*
 * Supplies this game's respin background-sound feature set, whose detector fires when either child
 * detector fires: the next spin will be a respin, or a RESPIN trigger with the NexteraSpecial win
 * type is present. The optional sound-change condition goes straight to the base set.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game520.Slot.Sound
{
	internal class GrandSumoRespinBackgroundSoundFeatureSet : CashSlotRespinBackgroundSoundFeatureSet
	{
		public GrandSumoRespinBackgroundSoundFeatureSet(Func<SpinResponseEx, bool> soundChangeCondition = null)
			: base(soundChangeCondition)
		{
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new CompositeFeatureDetector(
				new FeatureDetectorBase[]
				{
					new GrandSumoBackgroundSoundDetector(),
					new GrandSumoEndRespinFeatureDetector(new FeatureRespinDetectorCommandFactory())
				},
				ConditionMode.Or
			);
		}
	}
}
