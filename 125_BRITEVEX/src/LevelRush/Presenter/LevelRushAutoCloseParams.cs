/*
 * Carries the auto-close timeout in seconds, which the auto-close presenter multiplies by 1000 for
 * its one-shot timer.
 */
namespace BRITEVEX.LevelRush.Presenter
{
    public class LevelRushAutoCloseParams
    {
        public readonly int AutoCloseTimeoutSeconds;

        public LevelRushAutoCloseParams(int autoCloseTimeoutSeconds)
        {
            AutoCloseTimeoutSeconds = autoCloseTimeoutSeconds;
        }
    }
}
