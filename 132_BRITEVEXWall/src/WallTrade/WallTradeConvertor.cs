/*
 * Maps wall trade features to their provider names and back, using parallel arrays built once from
 * the providers passed to the constructor. Index i of _featureNames belongs to index i of
 * _supportedFeatures, and the enabled subset is recorded at construction. A later change to a
 * provider's IsEnable result is not seen.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;

namespace BRITEVEX.Wall.WallTrade
{
    public class WallTradeConvertor: IWallTradeConvertor, IWallTradeFeatureChecker
    {
        private string[] _featureNames;
        private GameFeature[] _supportedFeatures;
        private GameFeature[] _enabledFeatures;

        public GameFeature[] EnabledFeatures => _enabledFeatures;

        public WallTradeConvertor(IEnumerable<IWallTradeSupportFeatureProvider> supportedFeatureProviders)
        {
            InitSupportedAndEnabledFeatures(supportedFeatureProviders);
        }

        private void InitSupportedAndEnabledFeatures(IEnumerable<IWallTradeSupportFeatureProvider> supportedFeatureProviders)
        {
            List<string> featureNames = new List<string>();
            List<GameFeature> supportedFeatures = new List<GameFeature>();
            List<GameFeature> enabledFeatures = new List<GameFeature>();

            // Providers are kept in enumeration order, and a duplicate feature or name is added
            // again. Lookups use the first match, so for providers (X, "a") and (X, "b"),
            // TryParseFeature(X) yields "a".
            foreach (var featureProvider in supportedFeatureProviders)
            {
                featureNames.Add(featureProvider.Name);
                supportedFeatures.Add(featureProvider.Feature);
                if (featureProvider.IsEnable())
                {
                    enabledFeatures.Add(featureProvider.Feature);
                }
            }

            _featureNames = featureNames.ToArray();
            _supportedFeatures = supportedFeatures.ToArray();
            _enabledFeatures = enabledFeatures.ToArray();
        }

        /// <summary>
        /// Both membership checks scan their array linearly.
        /// </summary>
        public bool IsSupported(GameFeature feature)
        {
            return _supportedFeatures.Contains(feature);
        }

        public bool IsEnabled(GameFeature feature)
        {
            return _enabledFeatures.IndexOf(feature) >= 0;
        }

        public bool TryParseFeature(GameFeature feature, out string name)
        {
            var index = _supportedFeatures.IndexOf(feature);
            if (index >= 0)
            {
                name = _featureNames[index];
                return true;
            }
            // On failure the name is String.Empty rather than null.
            name = String.Empty;
            return false;
        }

        public bool TryParseName(string name, out GameFeature feature)
        {
            // Reverse lookup: the name's position in _featureNames selects the feature at the same
            // position.
            var index = _featureNames.IndexOf(name);
            if (index >= 0)
            {
                feature = _supportedFeatures[index];
                return true;
            }
            // The out value is only the type's default on failure, so callers must check the
            // return value.
            feature = default(GameFeature);
            return false;
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(WallTradeConvertor));
    }
}
