// The program's base of the fake-reel icon enumerator providers
// (BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders.IconEnumeratorProviderBase), written from the
// machines' providers that derive from it: keeps the reel config and the config data Initialize hands it, which the
// providers read when they create their icon enumerator.
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders
{
    public abstract class IconEnumeratorProviderBase : IIconEnumeratorProvider
    {
        protected IReelsConfigProvider ReelsConfigProvider { get; private set; }

        protected ConfigDataSource ConfigDataSource { get; private set; }

        public virtual void Initialize(IReelsConfigProvider reelsConfigProvider, ConfigDataSource configDataSource)
        {
            ReelsConfigProvider = reelsConfigProvider;
            ConfigDataSource = configDataSource;
        }

        public abstract IIconEnumerator CreateIconEnumerator();
    }
}
