using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using EventBus;

namespace BRITEVEX.Machines.EventBus
{
    /// <summary>
    /// The launch that the machines' launch commands and the game launch controller share: the game's launch source becomes
    /// this launch (with its additional id, where the launch has one), over the one it had, and "BRITEVEX.Shared:Games"/"SwitchGame" asks for the game (played in no contest); the lobby's machines host loads it.
    /// </summary>
    public static class MachineLaunch
    {
        public static void Switch(IEventBusService busService, GameModel model, GameLaunchSource source, string originId,
            string additionalId = null)
        {
            model.LaunchSource = ExtensionLaunchGameSource.Create(model.LaunchSource, 0, source, additionalId, originId);
            busService.Publish("BRITEVEX.Shared:Games", "SwitchGame", new SwitchGameEvent(model, 0));
        }
    }
}
