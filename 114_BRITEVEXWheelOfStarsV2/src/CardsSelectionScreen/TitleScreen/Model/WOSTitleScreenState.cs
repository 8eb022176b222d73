/*
 * Title screen states; the title view has setters only for Enough and NotEnough.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Model
{
    public enum WOSTitleScreenState
    {
        Empty,
        Enough,
        NotEnough
    }
}
