// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.FeatureResourceMonitorBaseCore is used here but not held by this program.
// A feature's scene objects: the references its subclass collects when the feature set is initialized, and, for a
// detected feature, those the subclass names for the feature's model, loaded (FeatureBuilderComponentBase hands them to
// the feature's animations by path).
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new
{
    public partial class FeatureResourceMonitorBaseCore : IDisposable
    {
        protected virtual List<ResourceReference> CollectResourceReferences(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) => new List<ResourceReference>();
        public virtual void Dispose() { }
        protected virtual string[] GetResourcesForLoad(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => new string[0];
        public List<ResourceReference> ResourceReferences { get; private set; } = new List<ResourceReference>();

        public void Initialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) =>
            ResourceReferences = CollectResourceReferences(featureInitializeContext) ?? new List<ResourceReference>();

        public List<ResourceReference> GetLoadedResources(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto)
        {
            var paths = GetResourcesForLoad(featureModelDto) ?? new string[0];
            var loaded = ResourceReferences.Where(r => paths.Contains(r.ResourceSource.ScenePath)).ToList();
            loaded.ForEach(r => r.Create());
            return loaded;
        }
    }
}
