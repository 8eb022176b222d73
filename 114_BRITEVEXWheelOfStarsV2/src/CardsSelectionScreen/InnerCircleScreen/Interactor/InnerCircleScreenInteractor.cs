/*
 * Exposes whether the inner-circle popup should be shown, reading the availability flag from the
 * injected settings on every access instead of storing it.
 */
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Interactor
{
    internal class InnerCircleScreenInteractor : IInnerCircleScreenInteractor
    {
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;

        public InnerCircleScreenInteractor(IInnerCircleAvailableSettings innerCircleAvailableSettings)
        {
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
        }

        public bool IsInnerCircle => _innerCircleAvailableSettings.IsAvailable;
    }
}
