/*
 * Turns an eligibility payload into a model, but only after checking it. The checks run in a fixed
 * order: null payload, zero points, empty clan id, then empty event id, and the first failure
 * wins. A failure logs an error and returns the shared Empty model instead of throwing. Callers
 * therefore compare the result with Empty to spot a rejected payload.
 */
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.Dto;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.Model
{
    public class ClanChestsEligibilityModelBuilder : IClanChestsEligibilityModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChestsEligibilityModelBuilder));
        
        public ClanChestsEligibilityModel Build(ClanChestsEligibilityDto dto)
        {
            if (dto == null)
            {
                Log.Error("Failed to build Model. ClanChestsEligibilityDto is null", null);
                return ClanChestsEligibilityModel.Empty;
            }

            // Only exactly zero is rejected; a negative point value passes through into the model.
            if (dto.clanEligiblePoints == 0)
            {
                Log.Error("Failed to build Model. ClanChestsEligibilityDto clanEligiblePoints is 0.", null);
                return ClanChestsEligibilityModel.Empty;
            }
            
            if (string.IsNullOrEmpty(dto.clanId))
            {
                Log.Error("Failed to build Model. ClanChestsEligibilityDto clanId IsNullOrEmpty.", null);
                return ClanChestsEligibilityModel.Empty;
            }

            if (string.IsNullOrEmpty(dto.eventId))
            {
                Log.Error("Failed to build Model. ClanChestsEligibilityDto eventId IsNullOrEmpty.", null);
                return ClanChestsEligibilityModel.Empty;
            }

            // The cycle end timestamp is not checked, so a zero value reaches the model unchanged.
            return new ClanChestsEligibilityModel(dto.clanId, dto.clanEligiblePoints, dto.cycleEndTimestampMillis, dto.eventId);
        }
    }
}
