/*
 * Supplies the detector for the reels-jackpot feature set. Its custom check returns false for
 * every response context, so this detector never reports the feature through CustomDetect.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Respin;
using BRITEVEX.Machines.Slots.Games.Common.CommandsExtensions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game480.Slot.ReelsJackpotFeature
{
	public class CashSquadReelsJackpotFeatureDetector : FeatureDetectorBase
	{
		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			return false;
		}
	}
}
