using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;

namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.View
{
    /// <summary>
    /// Chooses which show-over popup scene to use from the saved game state.
    /// </summary>
    internal class ElevatorShowOverViewResolver : ViewProvider<IElevatorShowOverPopup, ElevatorShowOverPopup>, IElevatorShowOverViewResolver
    {
        private readonly IElevatorMiniGameStorage _storage;

        public ElevatorShowOverViewResolver(IComponentContext context, IElevatorMiniGameStorage storage) : base(context)
        {
            _storage = storage;
        }

        public IElevatorShowOverPopup Resolve()
        {
            // Reaching the last level selects the applause (complete) scene; otherwise the shows-over
            // scene is used.
            var type = _storage.GameState.Info.LastLevelReached ? ElevatorShowOverPopups.Applause : ElevatorShowOverPopups.ShowOver;
            // The enum value is the scene index passed to the view provider: the view names two
            // scenes, complete (0) and shows-over (1).
            return GetView(default(ContainerNode), (int)type);
        }
    }
}
