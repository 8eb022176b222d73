/*
 * Checks one milestone DTO field by field and throws InvalidDataException at the first failure.
 * The level must be at least 1 and the status non-empty and listed in LevelMapLevelStatus. The
 * rewardId must be non-empty, and the rewardType non-empty and accepted by
 * LevelMapRewardType.IsExists.
 */
using Linq.Extras;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator
{
  public static class LevelMapMilestoneDtoValidator
  {
    public static void Validate(LevelMapMilestoneDto milestoneDto)
    {
      if (milestoneDto == null)
        throw new InvalidDataException("Milestone DTO is NULL.");
      if (milestoneDto.level < 1)
        throw new InvalidDataException(string.Format("Milestone's level {0} is NOT CORRECT.", (object) milestoneDto.level));
      string status = milestoneDto.status;
      // Emptiness is tested before membership, so a missing status gets its own message.
      if (status.IsNullOrEmpty<char>())
        throw new InvalidDataException("Milestone's status is NULL or EMPTY.");
      if (!LevelMapLevelStatus.IsExists(status))
      {
        IReadOnlyList<string> statusesList = LevelMapLevelStatus.StatusesList;
        // The message lists every supported status joined with ", ": locked, active, collected.
        throw new InvalidDataException("Milestone status \"" + status + "\" is NOT SUPPORTED. Supported types: " + string.Join(", ", (IEnumerable<string>) statusesList));
      }
      if (milestoneDto.rewardId.IsNullOrEmpty<char>())
        throw new InvalidDataException("Milestone's rewardId is NULL or EMPTY.");
      if (milestoneDto.rewardType.IsNullOrEmpty<char>())
        throw new InvalidDataException("Milestone's rewardType is NULL or EMPTY.");
      if (!LevelMapRewardType.IsExists(milestoneDto.rewardType))
      {
        IReadOnlyList<string> rewardTypesList = LevelMapRewardType.RewardTypesList;
        // Follows the same pattern for reward types, listing RewardTypesList.
        throw new InvalidDataException("Milestone's rewardType " + milestoneDto.rewardType + " is NOT SUPPORTED. Supported types: " + string.Join(", ", (IEnumerable<string>) rewardTypesList));
      }
    }
  }
}
