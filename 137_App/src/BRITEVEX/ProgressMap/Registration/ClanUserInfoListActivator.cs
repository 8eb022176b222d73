// Gives the clan section of a map the member-info items registered for its skin (keyed by MapPopupKind).
using System;
using Autofac;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.ProgressMap.Registration
{
    public class ClanUserInfoListActivator
    {
        public ClanUserInfoListActivator(ILifetimeScope context)
        {
            Activator = kind => context.ResolveKeyed<IClanUserInfoResourceProvider>(kind);
        }

        public Func<MapPopupKind, IClanUserInfoResourceProvider> Activator { get; }
    }
}
