/*
 * Checks a progress DTO before it becomes a model. It stops at the first rule that fails, logs an
 * error and returns false. The top-level check rejects a null DTO, a null or empty jackpot array,
 * and more than four entries, then runs the per-item check on the entries. Each item needs a
 * non-negative index and amount, a current count from 0 to 4, and a maximum count from 1 to 4.
 */
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.ProgressiveJackpot.Model.Dto;
using XLog;

namespace BRITEVEX.ProgressiveJackpot.Model
{
    public static class ProgressiveJackpotDataValidator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ProgressiveJackpotDataValidator));
        private const int MaxSupportedItemsCount = 4;
        private const int MinSupportedItemsCount = 1;
        private const int MaxSupportedJackpotsAmount = 4;

        public static bool ValidateJackpotsProgress(ProgressiveJackpotProgressDto dto)
        {
            if (dto == null)
            {
                Log.Error("Failed to validate dto. Dto is null.");
                return false;
            }

            if (dto.jackpots.IsNullOrEmpty())
            {
                Log.Error("Failed to validate dto. Jackpots is null or empty.");
                return false;
            }

            if (dto.jackpots.Length > MaxSupportedItemsCount)
            {
                Log.Error($"Failed to validate {nameof(dto)}. CurrentItemsCount has not supported value : {dto.jackpots.Length}.");
                return false;
            }

            // All stops at the first invalid item, so only that item's specific error is logged
            // before this general one.
            if (!dto.jackpots.All(ValidateJackpotItemDto))
            {
                Log.Error("Failed to validate dto. Items is not valid.");
                return false;
            }

            return true;
        }

        private static bool ValidateJackpotItemDto(ProgressiveJackpotDto dto)
        {
            if (dto.index < 0)
            {
                Log.Error("Failed to validate dto. Jackpot index is less than 0.");
                return false;
            }

            if (dto.amount < 0)
            {
                Log.Error($"Failed to validate {nameof(dto)}. Jackpot prize has not supported value : {dto.amount}.");
                return false;
            }

            if (dto.currentItemsCount < 0 || dto.currentItemsCount > MaxSupportedItemsCount)
            {
                Log.Error($"Failed to validate {nameof(dto)}. CurrentItemsCount has not supported value : {dto.currentItemsCount}.");
                return false;
            }

            // Unlike the current count, a maximum of 0 is rejected. For example, current 0 with
            // maximum 1 passes, but current 0 with maximum 0 fails.
            if (dto.maxItemsCount < MinSupportedItemsCount || dto.maxItemsCount > MaxSupportedItemsCount)
            {
                Log.Error($"Failed to validate {nameof(dto)}. MaxItemsCount has not supported value : {dto.maxItemsCount}.");
                return false;
            }

            return true;
        }
    }
}
