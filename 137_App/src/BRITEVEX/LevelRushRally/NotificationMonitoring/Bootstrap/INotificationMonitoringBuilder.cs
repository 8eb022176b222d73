using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Bootstrap
{
    /// <summary>
    /// Builds the rally's notification monitoring (125's NotificationMonitoringBuilder) in a view context.
    /// </summary>
    public interface INotificationMonitoringBuilder : IViperFeatureBuilder<NotificationMonitoringPresenter, ILevelRushRallyArenaContext>
    {
    }
}
