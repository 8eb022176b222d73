/*
 * Rejects a negative coin amount with InvalidDataException; zero is allowed.
 */
using BRITEVEX.LevelMap.Api.Dto;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator.SkuData
{
  public class LevelMapCoinsSkuDataDtoValidator
  {
    public static void Validate(LevelMapSkuDataDto dto)
    {
      if (dto.amount < 0.0)
        throw new InvalidDataException(string.Format("Coins amount {0} is INVALID.", (object) dto.amount));
    }
  }
}
