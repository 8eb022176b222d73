/*
 * Lets the container resolve ILevelRushRallyArenaIntroView as LevelRushRallyArenaIntroView through
 * the generic ViewProvider, passing along the Autofac component context.
 */
namespace BRITEVEX.LevelRushRally.View.Arena
{
    using Autofac;
    using JetBrains.Annotations;
    using BRITEVEX.LevelRushRally.API.ViewContracts;
    using BRITEVEX.Viper.Extensions;

    [UsedImplicitly]
    public class LevelRushRallyArenaIntroViewProvider : ViewProvider<ILevelRushRallyArenaIntroView, LevelRushRallyArenaIntroView>, ILevelRushRallyArenaIntroViewProvider
    {
        public LevelRushRallyArenaIntroViewProvider(IComponentContext context)
            : base(context) { }
    }
}
