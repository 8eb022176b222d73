// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class FeatureSetBaseCore
    {
        public virtual dynamic ActionSource { get; set; }
        public virtual dynamic DataBuilder { get; set; }
        public virtual dynamic Detector { get; set; }
        public virtual string Id { get; set; }
        public virtual void Initialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext context) { }
        public virtual dynamic ResourceMonitor { get; set; }
        public virtual bool ShouldWriteLog { get; set; }
    }
}
