/*
 * Turns untyped settings data into the container DTO by converting it to a JObject and mapping
 * that onto CasinoGuardSettingsContainerDto.
 */
using Newtonsoft.Json.Linq;
using BRITEVEX.CasinoGuard.Dto.Settings;
using BRITEVEX.GameSettings.Model.Builder;

namespace BRITEVEX.CasinoGuard.Model.Builder
{
    public class CasinoGuardSettingsBuilder : IModelBuilderBase<CasinoGuardSettingsContainerDto>
    {
        public CasinoGuardSettingsContainerDto Build(object data)
        {
            return JObject.FromObject(data).ToObject<CasinoGuardSettingsContainerDto>();
        }
    }
}
