// Gives a map controller the popup resources registered for its skin (keyed by MapPopupKind).
using System;
using Autofac;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.ProgressMap.Registration
{
    public class MapSelectionPopupActivator
    {
        public MapSelectionPopupActivator(ILifetimeScope context)
        {
            Activator = kind => context.ResolveKeyed<IMapSelectionResourceProvider>(kind);
        }

        public Func<MapPopupKind, IMapSelectionResourceProvider> Activator { get; }
    }
}
