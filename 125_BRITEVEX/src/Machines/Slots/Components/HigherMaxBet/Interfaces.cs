/*
 * Three getter-only interfaces, one each for a Navigator aliased from BRITEVEX.Arena, an
 * IRemoteAssetsHandler and a ResourceAvailable flag.
 */
using BRITEVEX.CommonViews.Items;
using BRITEVEX.CommonViews.Values;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Contracts;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public interface INavigatorAware
    {
        Navigator Navigator { get; }
    }

    public interface IRemoteAssetsHandlerAware
    {
        IRemoteAssetsHandler RemoteAssetsHandler { get; }
    }

    public interface IResourceTracker
    {
        bool ResourceAvailable { get; }
    }
}
