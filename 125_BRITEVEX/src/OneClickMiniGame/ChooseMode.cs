/*
 * Lists two choose modes, random and manual.
 */
namespace OneClickMiniGame
{
    public enum ChooseMode
    {
        Random,
        Manual
    }
}
