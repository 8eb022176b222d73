/*
 * Checks a collected-reward DTO in order: the object itself, a non-empty rewardId, a non-null and
 * non-empty rewards array, then each reward through LevelMapRewardDtoValidator. The first failing
 * check throws InvalidDataException, so once one reward fails, the rewards after it are not
 * examined.
 */
using Linq.Extras;
using BRITEVEX.LevelMap.Api.Dto;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator
{
  public static class LevelMapCollectedRewardDtoValidator
  {
    public static void Validate(LevelMapCollectedRewardDto collectedRewardDto)
    {
      if (collectedRewardDto == null)
        throw new InvalidDataException("Collected reward Dto is NULL.");
      if (collectedRewardDto.rewardId.IsNullOrEmpty<char>())
        throw new InvalidDataException("Collected rewardId is NULL or EMPTY.");
      if (collectedRewardDto.rewards.IsNullOrEmpty<LevelMapRewardDto>())
        throw new InvalidDataException("Collected rewards list is NULL or EMPTY.");
      foreach (LevelMapRewardDto reward in collectedRewardDto.rewards)
        LevelMapRewardDtoValidator.Validate(reward);
    }
  }
}
