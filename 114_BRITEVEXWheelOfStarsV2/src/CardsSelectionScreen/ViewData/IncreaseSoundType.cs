/*
 * The three increase sounds that the sound selector picks from.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public enum IncreaseSoundType
    {
        First = 0,
        Second = 1,
        Third = 2
    }
}
