/*
 * Picks which animation assets to show for the current spin. InitializeManager stores the trigger
 * configs, the default config and the game's random source, and initializes every registered
 * detector, so it must run before GetTriggeredAssetNames. Each query runs the detector named by
 * each config and rolls that config's probability. It then keeps the highest-priority configs that
 * fired and picks one of them at random. When nothing fires, the default config gets its own
 * probability roll, and an empty array means no animation.
 */
using EventBus;
using EventBus.Ext;
using Monosyne.Dev;
using Monosyne.Scene.V3;
using NetStandard;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Detectors;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.DetectorManager
{
    public class PrecogDetectorManagerComponent : SlotComponentBase, IPrecogDetectorManager
    {
        #region Поля

        private readonly Dictionary<string, IPrecogDetector> _detectorTypeToInstanceMap;
        private readonly IEventBusService _eventBusService;
        private PrecogConfig[] _configs;
        private PrecogConfig _defaultConfig;
        private System.Random _random;

        #endregion

        #region Конструктор

        public PrecogDetectorManagerComponent(
            IEnumerable<IPrecogDetector> detectors,
            IEventBusService eventBusService)
        {
            // ToDictionary throws if two detectors report the same DetectorType, so each type can
            // be registered only once.
            _detectorTypeToInstanceMap = detectors.ToDictionary(detector => detector.DetectorType);
            _eventBusService = eventBusService;
        }

        #endregion

        #region Реализация IPrecogDetectorManager

        public void InitializeManager(PrecogConfig[] configs, PrecogConfig defaultConfig)
        {
            _configs = configs;
            _defaultConfig = defaultConfig;
            _random = GameEnvironment.RootScene.Game.Random;

            foreach (var detector in _detectorTypeToInstanceMap)
            {
                detector.Value.InitializeDetector();
            }
        }

        public string[] GetTriggeredAssetNames()
        {
            var triggerConfigs = GetActiveTriggers();

            // Выбираем конфиги с максимальным приоритетом.
            if (triggerConfigs.Any())
            {
                if (triggerConfigs.Count > 1)
                {
                    // Example: fired configs with priorities 2, 5 and 5 leave the two priority-5
                    // configs, and Next(0, 2) picks either with equal chance; a single fired
                    // config is returned without filtering.
                    var maxAvailablePriority = triggerConfigs.Max(value => value.priority);
                    var filteredByMaxPriority = triggerConfigs.Where(value => value.priority == maxAvailablePriority).ToArray();

                    var availabilityCount = filteredByMaxPriority.Count();


                    if (availabilityCount > 1)
                    {
                        return filteredByMaxPriority[_random.Next(0, availabilityCount)].assetNames;
                    }

                    return filteredByMaxPriority.First().assetNames;
                }

                return triggerConfigs.First().assetNames;
            }

            // Если активных триггеров нет, проверяем дефолтный конфиг и разыгрываем вероятность его выпадения.
            if (_defaultConfig != null && CalculateProbability(_defaultConfig.probability))
            {
                return _defaultConfig.assetNames;
            }

            return new string[0];
        }

        #endregion

        #region Закрытые методы

        private List<PrecogConfig> GetActiveTriggers()
        {
            // Собираем сработавшие конфиги.
            var triggerConfigs = new List<PrecogConfig>();

            foreach (var config in _configs)
            {
                bool isDetected = false;

                // A config whose detector type is not registered cannot fire; every query
                // publishes a PrecogError event and logs for it again.
                if (_detectorTypeToInstanceMap.TryGetValue(config.detectorType, out var detector))
                {
                    isDetected = detector.Detect(config.detectorConfig);
                }
                else
                {
                    _eventBusService.SerializeAndPublish(
                        "BRITEVEX.Machines",
                        "PrecogError",
                        new PrecogErrorDto {GameId = GameId, Message = "unknown_detector"});
                    Log.Error($"Unavailable detector for type: '{config.detectorType}'");
                }

                // The probability roll happens only after a positive detection, so random draws
                // are used only for detected configs.
                if (isDetected && CalculateProbability(config.probability))
                {
                    triggerConfigs.Add(config);
                }
            }

            return triggerConfigs;
        }

        private bool CalculateProbability(int probability)
        {
            // Next(100) yields 0 to 99, so 100 or more always passes, 0 or less never does, and 30
            // passes for draws 0 to 29, a 30 percent chance.
            return _random.Next(100) < probability;
        }

        #endregion
    }
}
