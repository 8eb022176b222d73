/*
 * Reports whether the dash momentum feature is on by asking the injected feature provider each
 * time IsFeatureEnabled is read.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Dashes.Momentum {
	public class DashesMomentumSettings {
		readonly IFeatureProvider _featureProvider;

		public DashesMomentumSettings(IFeatureProvider featureProvider) {
			this._featureProvider = featureProvider;
		}

		public bool IsFeatureEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.DashMomentum);
	}
}
