/*
 * Checks a progress-widget DTO, throwing InvalidDataException at the first failure. The
 * nextRewardType must be non-empty and accepted by LevelMapRewardType.IsExists. The
 * nextMilestoneLevel must be at least 1 and barProgress must not be negative.
 */
using Linq.Extras;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator
{
  public static class LevelMapUserProgressDtoValidator
  {
    public static void Validate(LevelMapUserProgressDto userProgressDto)
    {
      if (userProgressDto == null)
        throw new InvalidDataException("User progress Dto is NULL.");
      if (userProgressDto.nextRewardType.IsNullOrEmpty<char>())
        throw new InvalidDataException("User progress nextRewardType is NULL or EMPTY.");
      if (!LevelMapRewardType.IsExists(userProgressDto.nextRewardType))
        throw new InvalidDataException("User progress nextRewardType \"" + userProgressDto.nextRewardType + "\" is NOT SUPPORTED.");
      if (userProgressDto.nextMilestoneLevel < 1)
        throw new InvalidDataException(string.Format("User progress nextMilestoneLevel value \"{0}\" is INVALID.", (object) userProgressDto.nextMilestoneLevel));
      // Only a lower bound applies: 0 passes and no maximum is enforced.
      if ((double) userProgressDto.barProgress < 0.0)
        throw new InvalidDataException(string.Format("User progress barProgress value \"{0}\" is INVALID.", (object) userProgressDto.barProgress));
    }
  }
}
