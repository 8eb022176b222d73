// Stand-in for the mini-game engine's round configuration (MinigameEngine.Core.Configuration.RoundConfiguration): a
// round's type and the scene it is played in (the bonus preloader loads the first rounds' scenes).
namespace MinigameEngine.Core.Configuration
{
    public class RoundConfiguration
    {
        public global::BRITEVEX.GameNRE.Model.RoundType Type { get; set; }

        public string Scene { get; set; }
    }
}
