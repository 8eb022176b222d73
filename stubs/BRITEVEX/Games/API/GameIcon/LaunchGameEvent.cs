// Stand-in for the framework's launch-a-game request (BRITEVEX.Games.API.GameIcon.LaunchGameEvent): a bubbling controller
// event asking the lobby to launch the game of the icon, from the given source.
using BRITEVEX.Games.API.Model;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Games.API.GameIcon
{
    public class LaunchGameEvent : IEvent
    {
        public LaunchGameEvent(GameIconViewModel gameIcon, GameLaunchSource source)
        {
            GameIcon = gameIcon;
            Source = source;
        }

        public GameIconViewModel GameIcon { get; }

        public GameLaunchSource Source { get; }
    }
}
