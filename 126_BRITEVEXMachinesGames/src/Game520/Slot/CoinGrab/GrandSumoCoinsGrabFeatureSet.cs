using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    /// <summary>
    ///     Набор фич для слота с CoinsGrab.
    /// </summary>
    internal class GrandSumoCoinsGrabFeatureSet :
        DelayPersonalJackpotsCoinsGrabFeatureSet
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoCoinsGrabFeatureSet(
            ISlotComponents520Configuration configuration)
            : base(configuration.PersonalJackpotKeysByMachineId)
        {
            _configuration = configuration;
        }

        /// <summary>
        ///     Создать обработчик фич.
        /// </summary>
        /// <returns> Обработчик фич. </returns>
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // Passes false to the action source.
            return new
                GrandSumoCoinGrabFeatureActionSource(_configuration,false);
        }

        /// <summary>
        ///     Создать строитель информации о свойствах фич.
        /// </summary>
        /// <returns> Строитель информации о свойствах фич. </returns>
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return
                new GrandSumoCoinsGrabFeatureDataBuilder(_configuration,
                    _configuration.IconIndexFastCashJackpots, Config);
        }

        /// <summary>
        ///     Создать детектор фич.
        /// </summary>
        /// <returns> Детектор фич. </returns>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
         
           // The feature fires if any one of these detectors fires: base game trigger, respin in
           // progress or last respin, or end of respin.
           return new CompositeFeatureDetector(ConditionMode.Or,  new CoinsGrabBaseGameFeatureDetector(),
                    new GrandSumoCoinGrabFeatureDetector(),
                    new CoinsGrabEndRespinFeatureDetector());
        }

        /// <summary>
        ///     Создать обработчик ресурсов фич.
        /// </summary>
        /// <returns> Обработчик ресурсов фич. </returns>
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // The tally resource path comes from the configuration, and the finish popup scene is
            // a fixed path.
            return
                new SimpleResourceMonitor(_configuration.CoinGrabTallyPath,
                    "slot/popups/coinGrabFinish/scene.object");
        }
    }
}
