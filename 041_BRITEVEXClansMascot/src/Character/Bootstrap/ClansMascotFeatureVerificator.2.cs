/*
 * Reports the mascot feature as enabled only when the provider enables both the segment and the
 * feature id, re-querying on each read and skipping the id check if the segment check fails.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansMascot.Character.Bootstrap
{
	internal class ClansMascotFeatureVerificator : IClansMascotFeatureVerificator
	{
		private readonly IFeatureProvider _featureProvider;

		public ClansMascotFeatureVerificator(IFeatureProvider featureProvider)
		{
		    this._featureProvider = featureProvider;
		}

		public bool IsFeatureEnable => this._featureProvider.IsSegmentIdEnabled(GameFeature.ClanMascotAbTest_AB_Client)
		                               && this._featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot);
	}
}
