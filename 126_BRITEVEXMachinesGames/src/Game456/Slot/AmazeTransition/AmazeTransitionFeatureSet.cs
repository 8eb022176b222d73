/*
 * Wires the transition feature together by passing each configuration mapping to the part that
 * uses it. The detector gets the reel mapping, the data builder gets the reel and low icon
 * mappings, and the action source gets the mode mapping. Its resource monitor watches the FlyIcon
 * and Shadow scene objects that the action source loads.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game456.Slot.AmazeTransition
{
    public class AmazeTransitionFeatureSet : FeatureSetBase
    {
        private readonly Dictionary<int, string> _fsModeMapping;
        private readonly Dictionary<int, List<int>> _lowIconsByAmazeIconsMapping; 
        private readonly Dictionary<int,List<int>> _amazeIconsByReelMapping  ;

        public override string Id => "AmazeTransitionFeature" ;

        public AmazeTransitionFeatureSet(Dictionary<int, string> fsModeMapping, Dictionary<int, List<int>> lowIconsByAmazeIconsMapping, Dictionary<int, List<int>> amazeIconsByReelMapping)
        {
            _fsModeMapping = fsModeMapping;
            _lowIconsByAmazeIconsMapping = lowIconsByAmazeIconsMapping;
            _amazeIconsByReelMapping = amazeIconsByReelMapping;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new AmazeTransitionFeatureDetector(_amazeIconsByReelMapping);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new AmazeTransitionFeatureDataBuilder(_lowIconsByAmazeIconsMapping, _amazeIconsByReelMapping);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new AmazeTransitionActionSource(_fsModeMapping);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // These are the same two paths the action source resolves with
            // GetResourceReferenceByPath.
            return new SimpleResourceMonitor("slot/popups/FlyIcon/scene.object", "slot/popups/Shadow/scene.object");
        }
    }
}
