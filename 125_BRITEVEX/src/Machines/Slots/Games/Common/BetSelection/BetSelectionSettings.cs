/*
 * Holds one read-only button animation delay, which is 1300 when the constructor gets no argument.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection
{
    public class BetSelectionSettings
    {
        public BetSelectionSettings(int buttonAnimationDelay = 1300)
        {
            ButtonAnimationDelay = buttonAnimationDelay;
        }

        public readonly int ButtonAnimationDelay;
    }
}
