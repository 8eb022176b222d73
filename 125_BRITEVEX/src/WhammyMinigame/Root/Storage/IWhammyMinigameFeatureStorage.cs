/*
 * Keeps the minigame's presentation root, which carries a boolean result, so other code can read
 * or replace it.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.WhammyMinigame.Root.Storage
{
    public interface IWhammyMinigameFeatureStorage
    {
        PresentationRootWithResult<bool> Feature { get; set; }
    }
}
