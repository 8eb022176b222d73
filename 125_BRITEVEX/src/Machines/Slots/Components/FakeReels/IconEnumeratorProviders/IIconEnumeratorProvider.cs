/*
 * Initialize takes the reels config and a data source, and the parameterless CreateIconEnumerator
 * builds an IIconEnumerator from whatever the implementation kept.
 */
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders
{
    public interface IIconEnumeratorProvider
    {
        void Initialize(IReelsConfigProvider reelsConfigProvider, ConfigDataSource configDataSource);

        IIconEnumerator CreateIconEnumerator();
    }
}
