/*
 * Checks single reward DTOs, either one at a time or lazily across a sequence.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using System;
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator
{
  public static class LevelMapRewardDtoValidator
  {
    public static void Validate(LevelMapRewardDto rewardDto)
    {
      if (rewardDto == null)
        throw new InvalidDataException("Reward Dto is NULL.");
      // Unknown is a named enum member, so IsDefined below would pass it and it needs its own
      // test. IsDefined then rejects numeric values with no named member.
      if (rewardDto.skuId == LevelMapSkuId.Unknown)
        throw new InvalidDataException("SkuId is UNKNOWN.");
      if (!Enum.IsDefined(typeof (LevelMapSkuId), (object) rewardDto.skuId))
        throw new InvalidDataException(string.Format("SkuId \"{0}\" is NOT SUPPORTED.", (object) rewardDto.skuId));
      // Only the presence of skuData is checked here, not its contents.
      if (rewardDto.skuData == null)
        throw new InvalidDataException("Reward skuData is NULL.");
    }

    public static IEnumerable<LevelMapRewardDto> ValidateEachReward(
      this IEnumerable<LevelMapRewardDto> list)
    {
      // Lazy: nothing is validated until the result is enumerated, and rewards before a bad one
      // have already been yielded when it throws.
      foreach (LevelMapRewardDto reward in list)
      {
        LevelMapRewardDtoValidator.Validate(reward);
        yield return reward;
      }
    }
  }
}
