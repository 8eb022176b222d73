/*
 * Requires a booster duration strictly above zero, so 0 is rejected, unlike the Star Dice check,
 * which allows it.
 */
using BRITEVEX.LevelMap.Api.Dto;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator.SkuData
{
  public class LevelMapLevelBoomSkuDataDtoValidator
  {
    public static void Validate(LevelMapSkuDataDto dto)
    {
      long duration = dto.duration;
      if (duration <= 0L)
        throw new InvalidDataException(string.Format("Booster duration {0} is INVALID.", (object) duration));
    }
  }
}
