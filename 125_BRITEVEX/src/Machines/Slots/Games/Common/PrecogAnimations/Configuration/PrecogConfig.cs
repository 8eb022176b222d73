/*
 * Describes one trigger: the detector to run with its JSON settings, the trigger's priority and
 * percent chance, and the asset names it offers when it fires.
 */
using Newtonsoft.Json.Linq;
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration
{
    /// <summary>
    /// Конфиг детектора.
    /// </summary>
    public class PrecogConfig : IDto
    {
        #region Поля

        public string detectorType;
        public JObject detectorConfig;

        public int priority;
        public int probability;

        public string[] assetNames;

        #endregion
    }
}
