// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore is used here but not held by this program.
// One feature of a machine's feature builder: its id, and the parts it makes for itself when the builder initializes it
// (FeatureBuilderComponentBase.InitFeatureSets): the detector, data builder, action source and resource monitor the
// builder then reads for every response (a part a set does not make stays null, but for the detector). The detector and data builder are
// initialized with the data context the builder's context gives, the action source and monitor with the context itself.
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class FeatureSetBaseCore
    {
        public FeatureActionSourceBaseCore ActionSource { get; private set; }
        public FeatureDataBuilderBase DataBuilder { get; private set; }
        public FeatureDetectorBase Detector { get; private set; }
        public FeatureResourceMonitorBaseCore ResourceMonitor { get; private set; }
        public virtual string Id { get; }
        public virtual bool ShouldWriteLog => true;

        protected virtual FeatureDetectorBase CreateFeatureDetector() => null;
        protected virtual FeatureDataBuilderBase CreateFeatureDataBuilder() => null;
        protected virtual FeatureActionSourceBaseCore CreateFeatureActionSourceBase() => null;
        protected virtual FeatureResourceMonitorBaseCore CreateFeatureResourceMonitorBase() => null;

        public virtual void Initialize(IFeatureInitializeContext context)
        {
            // The builder asks every set's detector; a set that makes none (a first cut whose own classes are in no file)
            // detects no response, so its feature never plays.
            Detector = CreateFeatureDetector() ?? new InvertDetector(new DefaultFeatureDetector());
            DataBuilder = CreateFeatureDataBuilder();
            ActionSource = CreateFeatureActionSourceBase();
            ResourceMonitor = CreateFeatureResourceMonitorBase();
            var dataContext = context as IFeatureInitializeDataContext;
            Detector?.Initialize(dataContext);
            DataBuilder?.Initialize(dataContext);
            ActionSource?.Initialize(context);
            ResourceMonitor?.Initialize(context);
        }
    }
}
