/*
 * Info component initialized with a dispose token; it signals when the info video should show and
 * when it has been shown.
 */
using System;
using System.Threading;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Component
{
    public interface ICardsSelectionInfoComponent
    {
        void Initialize(CancellationToken disposeToken);
        event Action OnVideoShouldBeShown;
        event Action OnVideoWasShown;
    }
}
