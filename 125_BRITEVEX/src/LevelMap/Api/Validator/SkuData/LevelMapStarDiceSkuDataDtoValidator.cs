/*
 * Throws InvalidDataException only for a negative duration, so zero and anything above it pass.
 */
using BRITEVEX.LevelMap.Api.Dto;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator.SkuData
{
  public class LevelMapStarDiceSkuDataDtoValidator
  {
    public static void Validate(LevelMapSkuDataDto dto)
    {
      if (dto.duration < 0L)
        throw new InvalidDataException(string.Format("Star Dice duration {0} is INVALID.", (object) dto.duration));
    }
  }
}
