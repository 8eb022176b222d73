/*
 * Supplies the URL of the cards selection info video.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Interactor
{
    internal interface ICardsSelectionInfoInteractor
    {
        string GetInfoVideoUrl();
    }
}
