// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.SimpleResourceMonitor is used here but not held by this program.
// A feature's resource monitor for a fixed list of scene objects: it references each path given and loads them all
// (as the machines' own monitors, e.g. the jackpot one, do for theirs).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public partial class SimpleResourceMonitor : FeatureResourceMonitorBase
    {
        private readonly string[] _resourcePaths;

        public SimpleResourceMonitor(params string[] resourcePaths)
        {
            _resourcePaths = resourcePaths;
        }

        protected override string[] GetResourcesForLoad(IFeatureModelDto featureModelDto) => _resourcePaths;

        protected override List<ResourceReference> CollectResourceReferences(IFeatureInitializeContext featureInitializeContext)
        {
            return _resourcePaths
                .Select(path => new ResourceReference(new SceneObjectResourceSource(featureInitializeContext.SceneFactory, path)))
                .ToList();
        }
    }
}
