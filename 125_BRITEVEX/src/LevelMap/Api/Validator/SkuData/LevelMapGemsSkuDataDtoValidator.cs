/*
 * Rejects a negative gem amount with InvalidDataException; zero is allowed.
 */
using BRITEVEX.LevelMap.Api.Dto;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator.SkuData
{
  public class LevelMapGemsSkuDataDtoValidator
  {
    public static void Validate(LevelMapSkuDataDto dto)
    {
      if (dto.amount < 0.0)
        throw new InvalidDataException(string.Format("Gems amount {0} is INVALID.", (object) dto.amount));
    }
  }
}
