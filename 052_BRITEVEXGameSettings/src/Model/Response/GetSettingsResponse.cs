/*
 * Carries the outcome status and model of a settings fetch; on Fail the model is the type's
 * default.
 */
namespace BRITEVEX.GameSettings.Model.Response
{
  public enum SettingsResponseStatus
  {
    Success,
    Fail,
    ValidationError
  }

  public class GetSettingsResponse<T>
  {
    public readonly SettingsResponseStatus Status;

    public readonly T Model;

    public GetSettingsResponse(SettingsResponseStatus status, T model)
    {
      Status = status;
      Model = model;
    }
  }
}
