/*
 * Holds a delegate that builds a bonus game configuration from a type string and an int;
 * BonusGameModule supplies one that matches registrations by their metadata.
 */
using BRITEVEX.BonusGame.Contracts;

namespace BRITEVEX.BonusGame.Registration
{
    public class BonusGameConfigurationActivator
    {
        public readonly System.Func<string, int, IBonusGameConfiguration> Activator;

        public BonusGameConfigurationActivator(System.Func<string, int, IBonusGameConfiguration> activator)
        {
            Activator = activator;
        }
    }
}
