/*
 * Detects the end of a coin-grab respin sequence by scanning the current response's feature
 * triggers. It replaces the base class's own detection with that check, while the command factory
 * still goes to the base constructor.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game520.Slot.Sound
{
	public class GrandSumoEndRespinFeatureDetector : CoinsGrabEndRespinFeatureDetector 
	{
		public GrandSumoEndRespinFeatureDetector(IRespinDetectorCommandFactory respinDetectorCommandFactory) : base(respinDetectorCommandFactory)
		{
		}

		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			return IsCoingGrabFinished(featureContext);
		}

		private bool IsCoingGrabFinished(IResponseFeatureContext featureContext)
		{
			// Keeps only triggers aimed at respins. The result is true only if at least one of
			// them has the NexteraSpecial win type, so an empty trigger list gives false.
			NreFeaturesTrigger[] respinFeatures = featureContext.CurrentResponse.FeaturesTrigger.Where(x => x.TargetType == "RESPIN").ToArray();
			if (respinFeatures.Length > 0)
			{
				NreFeaturesTrigger winFeature = respinFeatures.Where(feature => feature.WinType == FeaturesType.NexteraSpecial).FirstOrDefault();
				if (winFeature != null)
				{
					return true;
				}
			}

			return false;
		}
	}
}
