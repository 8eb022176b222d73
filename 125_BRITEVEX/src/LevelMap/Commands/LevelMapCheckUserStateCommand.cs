/*
 * Asks the level map service to claim the Level Map and turns the outcome into one availability
 * flag. A false claim is logged as having no active config. Any exception from the request is
 * logged and swallowed, so Execute returns false instead of throwing.
 */
using System;
using System.Threading.Tasks;
using XLog;
using SF.Common.Logging;
using BRITEVEX.LevelMap.Service;

namespace BRITEVEX.LevelMap.Commands
{
    public class LevelMapCheckUserStateCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapCheckUserStateCommand));
        private readonly ILevelMapService _levelMapService;

        public LevelMapCheckUserStateCommand(ILevelMapService levelMapService)
        {
            _levelMapService = levelMapService;
        }

        public async Task<bool> Execute()
        {
            bool isClaimed = false;
            try
            {
                isClaimed = await _levelMapService.Claim();
                if (!isClaimed)
                {
                    Log.Info(LogCategory.Feature, "There is no active config for Level Map.");
                }
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory.Feature, "Exception during claim request.", ex);
            }

            return isClaimed;
        }
    }
}
