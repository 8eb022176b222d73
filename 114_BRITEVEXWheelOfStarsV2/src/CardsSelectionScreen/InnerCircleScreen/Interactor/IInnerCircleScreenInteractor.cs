/*
 * Exposes a single IsInnerCircle flag for the inner circle screen.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Interactor
{
    internal interface IInnerCircleScreenInteractor
    {
        bool IsInnerCircle { get; }
    }
}
