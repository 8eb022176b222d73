/*
 * Wires the coin grab start icon feature. Its Id is read from the GoinGrabStartIconAnimation
 * setting. It creates the detector, data builder and action source, and passes the shared
 * configuration to the last two only, because the detector needs none.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimation
{
	public class GrandSumoIconsCGFeatureSet : FeatureSetBase
	{
		private readonly ISlotComponents520Configuration _configuration;
		
		public GrandSumoIconsCGFeatureSet(ISlotComponents520Configuration configuration)
		{
			_configuration = configuration;
		}
		
		public override string Id
		{
			get { return _configuration.GoinGrabStartIconAnimation; }
		}
		
		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new GrandSumoIconsCGFeatureDetector();
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new GrandSumoIconsCGDataBuilder(_configuration);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new GrandSumoIconsCGFeatureActionSource(_configuration);
		}
	}
}
