/*
 * Describes one animation asset: the name that detector configs refer to, the provider type that
 * loads it, the holder node id and provider-specific JSON settings.
 */
using Newtonsoft.Json.Linq;
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration
{
    /// <summary>
    /// Конфиг объекта анимации.
    /// </summary>
    public class PrecogAssetConfig : IDto
    {
        #region Поля

        public string assetsName;
        public string assetsType;
        public string resourceHolderId;
        public JObject assetConfig;

        #endregion
    }
}
