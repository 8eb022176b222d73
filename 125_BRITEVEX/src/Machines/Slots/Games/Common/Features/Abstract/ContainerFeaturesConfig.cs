/*
 * Assembles a feature set from four parts handed in ready-made: a resource monitor, an action
 * source, a detector and a data builder. Each Create override returns the instance given to the
 * constructor, so the same object comes back on every call and nothing is built here. The Id
 * override returns the constructor's id unchanged.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Core;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class ContainerFeaturesConfig : FeatureSetBase
    {
        private readonly string _id;
        private readonly FeatureResourceMonitorBase _resourceMonitor;
        private readonly FeatureActionSourceBase _actionSource;
        /// <summary>
        /// Unlike the other three parts, the detector and data builder fields are public and not
        /// readonly, so outside code can swap them after construction. CreateFeatureDetector and
        /// CreateFeatureDataBuilder return whatever these fields hold at the moment they are
        /// called.
        /// </summary>
        public FeatureDetectorBase _detectorBase;
        public FeatureDataBuilderBase _featureDataBuilder;
        public override string Id
        {
            get { return _id; }
        }

        public ContainerFeaturesConfig(string id,
                                       FeatureResourceMonitorBase resourceMonitor,
                                       FeatureActionSourceBase actionSource,
                                       FeatureDetectorBase detectorBase,
                                       FeatureDataBuilderBase featureDataBuilder)
        {
            _id = id;
            _actionSource = actionSource;
            _resourceMonitor = resourceMonitor;
            _detectorBase = detectorBase;
            _featureDataBuilder = featureDataBuilder;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return _detectorBase;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return _featureDataBuilder;
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return _actionSource;
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return _resourceMonitor;
        }
    }
}
