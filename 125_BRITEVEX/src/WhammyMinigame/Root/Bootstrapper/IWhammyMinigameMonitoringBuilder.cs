/*
 * Builds the monitoring presentation root from a monitoring context; unlike the game builder, this
 * root carries no result.
 */
using BRITEVEX.Viper;
using BRITEVEX.WhammyMinigame.Api.Context;

namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper
{
    public interface IWhammyMinigameMonitoringBuilder
    {
        PresentationRoot Build(IWhammyMinigameMonitoringContext context);
    }
}
