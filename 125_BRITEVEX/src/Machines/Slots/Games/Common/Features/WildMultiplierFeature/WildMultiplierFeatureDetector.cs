/*
 * Triggers the multiplier feature when at least one combination in the response contains an icon
 * with the configured id.
 */
using System.Linq;
using SM.Family.Networking.Slot;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildMultiplierFeature
{
	public class WildMultiplierFeatureDetector: FeatureDetectorBase
	{
		private readonly int _wildIds;

		public WildMultiplierFeatureDetector(int wildIds)
		{
			_wildIds = wildIds;
		}

		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			// Any() stops at the first matching icon, so the combinations are not fully scanned.
			return featureContext.CurrentResponse.Combination.GetAll().ByIconIds(_wildIds).Any();
		}
	}
}
