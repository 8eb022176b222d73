/*
 * Holds the untyped values payload deserialized from the settings service response.
 */
using SF.Common.Dto;

namespace BRITEVEX.GameSettings.Model.Response
{
  public class ValuesModel : IDto
  {
    public object values;
  }
}
