/*
 * Respin feature set that keeps the cash-slot base but swaps in the CashSquad action source. It
 * also supplies a respin detector built on the actual-respin detector command factory.
 */
using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;

namespace BRITEVEX.Machines.Games.Game480.Slot.RespinFeature
{
	class CashSquadRespinFeatureSet : CashSlotRespinFeatureSet
	{
		/// <summary>
		/// The flag is passed unchanged to the base constructor.
		/// </summary>
		public CashSquadRespinFeatureSet ( bool playRandomSoundIfWinNewStickyIcons ) : base ( playRandomSoundIfWinNewStickyIcons ) { }

		/// <summary>
		/// Added (the machine's slot components make it with no flag): the base's own default.
		/// </summary>
		public CashSquadRespinFeatureSet () { }

		protected override FeatureActionSourceBase CreateFeatureActionSource ()
		{
			return new CashSquadRespinFeatureActionSource();
		}

		protected override FeatureDetectorBase CreateFeatureDetector ()
		{
			// Each call creates a new detector together with a new command factory.
			return new RespinFeatureDetector(new FeatureActualRespinDetectorCommandFactory());
		}
	}
}
