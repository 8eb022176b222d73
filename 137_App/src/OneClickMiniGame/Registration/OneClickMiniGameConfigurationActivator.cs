using OneClickMiniGame.Contracts;

namespace OneClickMiniGame.Registration
{
    /// <summary>
    /// Picks a one-click mini-game configuration by the game's type and skin id (as the bonus game host's
    /// BonusGameConfigurationActivator); null when none is registered for them.
    /// </summary>
    public class OneClickMiniGameConfigurationActivator
    {
        public readonly System.Func<string, int, IOneClickMiniGameConfiguration> Activator;

        public OneClickMiniGameConfigurationActivator(System.Func<string, int, IOneClickMiniGameConfiguration> activator)
        {
            Activator = activator;
        }
    }
}
