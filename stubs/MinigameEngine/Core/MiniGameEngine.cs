// Stand-in written from the program's callers: MinigameEngine.Core.MiniGameEngine is used here but not held by this program.

namespace MinigameEngine.Core
{
    public partial class MiniGameEngine : global::MinigameEngine.Infrastructure.Interface.IMiniGame
    {
        public MiniGameEngine() { }
        public MiniGameEngine(global::Monosyne.Scene.V3.ContainerNode container, dynamic configuration, global::BRITEVEX.Machines.MiniGames.Infra.MinigameFadeElement arg2, global::BRITEVEX.Machines.MiniGames.Infra.MinigameCommonService minigameCommonService, global::BRITEVEX.Machines.MiniGames.Infra.MinigameResourceManager arg4) { }
    }
}
