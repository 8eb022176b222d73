using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    /// <summary>
    ///     Набор фич для слота с Respin.
    /// </summary>
    internal class GrandSumoCoinGrabRespinFeatureSet :
        CashSlotRespinFeatureSet
    {
        /// <summary>
        /// Shared game configuration, passed on to the action source and the data builder.
        /// </summary>
        private readonly
            ISlotComponents520Configuration _configuration;
     

        public GrandSumoCoinGrabRespinFeatureSet(
            ISlotComponents520Configuration configuration
                ) : base(false)
        {
            _configuration = configuration;
            
        }

        /// <summary>
        ///     Создать обработчик фич.
        /// </summary>
        /// <returns> Обработчик фич. </returns>
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // The action source and data builder both get the same configuration instance.
            return new
                GrandSumoCoinsGrabRespinFeatureActionSource(_configuration);
        }

        /// <summary>
        ///     Создать строитель информации о свойствах фич.
        /// </summary>
        /// <returns> Строитель информации о свойствах фич. </returns>
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new
                GrandSumoRespinFeatureDataBuilder(_configuration);
        }

        /// <summary>
        ///     Создать детектор фич.
        /// </summary>
        /// <returns> Детектор фич. </returns>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Respin detection goes through the actual-respin command factory instead of the
            // coin-grab detector.
            return
                new RespinFeatureDetector(
                    new FeatureActualRespinDetectorCommandFactory());
        }
    }
}
