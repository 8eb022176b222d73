/*
 * A bonus preloader result that also carries the holder of the mini-game configuration for the
 * bonus.
 */
using BRITEVEX.Machines.Controllers.PreloaderStrategy;

namespace BRITEVEX.Machines.Controllers.PreloaderResults
{
    public class BonusPreloaderResult : BonusPreloaderResultBase
    {
        public MiniGameConfigurationHolder ConfigurationHolder;
    }
}
