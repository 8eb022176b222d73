/*
 * Builds the minigame's presentation root from its context; the root carries a boolean result.
 */
using BRITEVEX.Viper;
using BRITEVEX.WhammyMinigame.Api.Context;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper
{
    public interface IWhammyMinigameBuilder
    {
        PresentationRootWithResult<bool> Build(IWhammyMinigameContext context);
    }
}
