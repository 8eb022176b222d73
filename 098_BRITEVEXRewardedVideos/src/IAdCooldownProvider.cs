/*
 * Supplies the cooldown, in seconds, to apply before the next ad.
 */
using DynamicConfig;
using XLog;

namespace BRITEVEX.RewardedVideos
{
    public interface IAdCooldownProvider
    {
        int GetNextCooldownSec();
    }
}
