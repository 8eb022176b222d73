/*
 * Validates an item message payload and converts it into a model. Each of the five ids is checked
 * in a fixed order, and the first null or empty one is logged and makes Build return null, so
 * callers must treat null as a rejected message.
 */
using XLog;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model.Dto;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Model
{
    public class MascotItemMessagingModelBuilder : IMascotItemMessagingModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotItemMessagingModelBuilder");

        /// <inheritdoc />
        public MascotItemMessagingModel Build(MascotItemMessagingDto dto)
        {
            // Checking stops at the first failure; for example, a dto with an empty itemId and an
            // empty clanId logs only the itemId error.
            if (string.IsNullOrEmpty(dto.challengeId))
            {
                Log.Error($"Can not build model. dto.challengeId IsNullOrEmpty");
                return null;
            }
            
            if (string.IsNullOrEmpty(dto.itemId))
            {
                Log.Error($"Can not build model. dto.itemId IsNullOrEmpty");
                return null;
            }

            if (string.IsNullOrEmpty(dto.rewardId))
            {
                Log.Error($"Can not build model. dto.rewardId IsNullOrEmpty");
                return null;
            }
            
            if (string.IsNullOrEmpty(dto.bundleId))
            {
                Log.Error($"Can not build model. dto.bundleId IsNullOrEmpty");
                return null;
            }
            
            if (string.IsNullOrEmpty(dto.clanId))
            {
                Log.Error($"Can not build model. dto.clanId IsNullOrEmpty");
                return null;
            }

            return new MascotItemMessagingModel(dto.challengeId, dto.itemId, dto.rewardId, dto.bundleId, dto.clanId);
        }
    }
}
