/*
 * Configures the fly-coin feature: detection by icon ids together with free-spin modes, data
 * building, monitoring of the popup scene resource, and the action source, all from one
 * configuration. The id list given to the detector and the data builder is the main icons followed
 * by the additional icons, so additional icons also count for detection and appear in the feature
 * data.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using Core.Extensions;

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon
{
    internal class PrinceFlyIconFeatureSet : FeatureSetBase
    {
        private readonly Dictionary<int, int> _multiplierMap;
        private readonly string _multiplierPattern;
        private readonly int[] _freeSpinModes;
        private readonly int[] _additionalIcons;
        private readonly int[] _alternativeSoundIcons;
        private readonly int[] _icons;

        public PrinceFlyIconFeatureSet(
            int[] icons, 
            int[] freeSpinModes, 
            Dictionary<int, int> multiplierMap, 
            string multiplierPattern = "{0}",
            int[] additionalIcons = null,
            int[] alternativeSoundIcons = null)
        {
            _multiplierMap = multiplierMap;
            _multiplierPattern = multiplierPattern;
            _freeSpinModes = freeSpinModes;
            
            // Null optional arrays become empty, so the later Concat here and the Contains calls
            // in the action source need no null checks.
            _additionalIcons = additionalIcons ?? Array<int>.Empty;
            _alternativeSoundIcons = alternativeSoundIcons ?? Array<int>.Empty;
            
            _icons = icons.Concat(_additionalIcons).ToArray();
        }
        
        /// <summary>
        /// Feature id; the animation builder looks up the feature and its action sets under this
        /// key.
        /// </summary>
        public const string FlyCoinFeature = "FlyCoinFeature";

        public override string Id => FlyCoinFeature;

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(
                new ReelsIconIndexFeatureDetector(_icons),
                new FreeSpinModeDetector(_freeSpinModes));
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new PrinceFlyIconDataBuilder(_icons, new CustomReelLinePositionIconInfoProvider());
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(PrinceFlyIconActionSource.FlyIconScenePath);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // The multiplier map is passed on by reference, and the action source writes
            // multiplier 1 into it for each additional icon.
            return new PrinceFlyIconActionSource(_multiplierMap, _additionalIcons, _alternativeSoundIcons, _multiplierPattern);
        }
    }
}
