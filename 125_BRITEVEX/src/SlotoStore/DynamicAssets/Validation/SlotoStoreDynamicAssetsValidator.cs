/*
 * Checks that a grid layout is usable. The DTO must exist, have at least one tab, and each tab
 * must have at least one tile. The first failure is logged and returns false. Tile fields
 * themselves are not checked.
 */
using XLog;
using BRITEVEX.SlotoStore.DynamicAssets.Dto;
using SF.Common.Logging;
using SF.Common.Dto;
using Monosyne.Ext;

namespace BRITEVEX.SlotoStore.DynamicAssets.Validation
{
    public class SlotoStoreDynamicAssetsValidator : ISlotoStoreDynamicAssetsValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoStoreDynamicAssetsValidator));

        public bool ValidateGridConfiguration(SlotoStoreGridConfigurationDto dto)
        {
            Log.Info($"Validate grid configuration");

            if (dto == null)
            {
                Log.Error("Grid configuration -> dto is null");
                return false;
            }
           
            if(dto.tabs.IsNullOrEmpty())
            {
                Log.Error("Grid configuration -> tabs are null or empty");
                return false;
            }

            // Stops at the first empty tab. With tabs A (has tiles), B (empty) and C (empty), only
            // B is logged.
            foreach (var tab in dto.tabs)
            {
                if (tab.tiles.IsNullOrEmpty())
                {
                    Log.Error($"Grid configuration -> tiles in "+tab.tabType+" tab are null or empty");
                    return false;
                }
            }

            return true;
        }      
    }
}
