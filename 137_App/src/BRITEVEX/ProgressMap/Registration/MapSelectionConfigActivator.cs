// Gives a map controller the settings registered for its skin (keyed by MapPopupKind).
using System;
using Autofac;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.ProgressMap.Registration
{
    public class MapSelectionConfigActivator
    {
        public MapSelectionConfigActivator(ILifetimeScope context)
        {
            Activator = kind => context.ResolveKeyed<IMapSelectionConfigProvider>(kind);
        }

        public Func<MapPopupKind, IMapSelectionConfigProvider> Activator { get; }
    }
}
