/*
 * Wires the twink icons feature. Its Id is read from the CoinsGrabTwinkIconsAnimation setting. It
 * creates the detector, data builder and action source. It also creates a SimpleResourceMonitor
 * for CoinGrabCoinsPath, the same path the action source fetches on every AnimFunc call.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;


namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.IconAnimationTwinkReelStop
{
	public class GrandSumoIconsCGTwinkFeatureSet : FeatureSetBase
	{
		private readonly ISlotComponents520Configuration _configuration;

		public GrandSumoIconsCGTwinkFeatureSet(ISlotComponents520Configuration configuration)
		{
			_configuration = configuration;
		}

		public override string Id
		{
			get { return _configuration.CoinsGrabTwinkIconsAnimation; }
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new GrandSumoIconsCGTwinkFeatureDetector();
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new GrandSumoIconsCGTwinkFeatureDataBuilder(_configuration);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new GrandSumoIconsCGTwinkFeatureActionSource(_configuration);
		}
		
		/// <summary>
		/// The monitor gets exactly one path, so this feature set watches no resource besides the
		/// coins resource.
		/// </summary>
		protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
		{
			return new SimpleResourceMonitor(new[]
			{
				_configuration.CoinGrabCoinsPath
			});
		}
	}
}
