/*
 * Answers through CanProvide whether it fits the given parameters, and builds a wall channel model
 * through Provide.
 */
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Clans.Arena.Builders.Wall.Channel
{
    public interface IClanWallChannelProvider
    {
        bool CanProvide(IClanWallChannelProviderParameters parameters);

        IWallChannelModel Provide();
    }
}
