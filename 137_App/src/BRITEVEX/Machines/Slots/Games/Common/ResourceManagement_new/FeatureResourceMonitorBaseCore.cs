// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.FeatureResourceMonitorBaseCore is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new
{
    public partial class FeatureResourceMonitorBaseCore
    {
        protected virtual global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference> CollectResourceReferences(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) => default;
        public virtual void Dispose() { }
        protected virtual string[] GetResourcesForLoad(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => default;
        public virtual dynamic ResourceReferences { get; set; }
    }
}
