/*
 * Contract for fetching a named settings group and converting it into a typed response with a
 * builder the caller supplies.
 */
using System.Threading.Tasks;
using BRITEVEX.GameSettings.Model.Builder;
using BRITEVEX.GameSettings.Model.Response;

namespace BRITEVEX.GameSettings.Api
{
  public interface IGameSettingsApi
  {
    Task<GetSettingsResponse<T>> GetSettings<T, TBuilder>(string settingsName, TBuilder modelBuilder) where TBuilder : IModelBuilderBase<T>;
  }
}
