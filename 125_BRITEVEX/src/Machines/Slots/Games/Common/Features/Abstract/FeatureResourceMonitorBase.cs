/*
 * Releases every resource reference the core base lists and detaches each created node from its
 * parent container.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public abstract class FeatureResourceMonitorBase : FeatureResourceMonitorBaseCore
    {
        public override void Dispose()
        {
            foreach (var resourceReference in ResourceReferences)
            {
                // The instance is read before disposal so the node can still be detached
                // afterwards. A reference that was never created has a null instance and is only
                // disposed. A parent that is not a ContainerNode makes the cast throw.
                var instance = resourceReference.Instance;
                resourceReference.DisposeIfNotNull();

                if (instance != null && instance.Parent != null)
                {
                    ((ContainerNode) instance.Parent).RemoveChild(instance);
                }
            }
        }
    }
}
