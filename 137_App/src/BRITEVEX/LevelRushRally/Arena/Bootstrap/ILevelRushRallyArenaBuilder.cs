using BRITEVEX.LevelRushRally.Arena.Root.Presenter;
using BRITEVEX.Viper.Extensions.Builder;

namespace BRITEVEX.LevelRushRally.Arena.Bootstrap
{
    /// <summary>
    /// Builds the rally arena (125's LevelRushRallyArenaBuilder) for an opening context: its presentation, which ends when
    /// the arena closes.
    /// </summary>
    public interface ILevelRushRallyArenaBuilder : IViperFeatureBuilder<LevelRushRallyArenaRootPresenter, ILevelRushRallyArenaContext>
    {
    }
}
