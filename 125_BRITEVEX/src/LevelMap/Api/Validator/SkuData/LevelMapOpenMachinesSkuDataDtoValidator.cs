/*
 * Requires a non-null, non-empty machines list; the individual machine numbers are not checked.
 */
using Monosyne.Ext;
using BRITEVEX.LevelMap.Api.Dto;
using System.IO;

namespace BRITEVEX.LevelMap.Api.Validator.SkuData
{
  public class LevelMapOpenMachinesSkuDataDtoValidator
  {
    public static void Validate(LevelMapSkuDataDto dto)
    {
      if (dto.machines.IsNullOrEmpty<int>())
        throw new InvalidDataException("Machines list is null or empty!");
    }
  }
}
