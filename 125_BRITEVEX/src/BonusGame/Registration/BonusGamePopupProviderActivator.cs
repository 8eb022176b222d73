/*
 * Holds a delegate that returns a popup provider for an id and a type string; BonusGameModule
 * supplies it.
 */
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.BonusGame.Registration
{
    public class BonusGamePopupProviderActivator
    {
        public readonly System.Func<string, string, IBonusGamePopupProvider> Activator;

        public BonusGamePopupProviderActivator(System.Func<string, string, IBonusGamePopupProvider> activator)
        {
            Activator = activator;
        }
    }
}
