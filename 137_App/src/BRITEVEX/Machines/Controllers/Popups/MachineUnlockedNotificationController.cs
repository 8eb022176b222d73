// Written from the program's callers (125's LevelUpPopupComponent, 064's SlotBootstrapper):
// BRITEVEX.Machines.Controllers.Popups.MachineUnlockedNotificationController is used there but not held by this program.
// The machines a level-up unlocked, shown while the level-up goes on (the caller does not wait for it): the unlocked
// popup of the games given in its parameters.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using BRITEVEX.RemoteResourcesExtensions;
using SF.Common.View;

namespace BRITEVEX.Machines.Controllers.Popups
{
    public class MachineUnlockedNotificationController : MachineUnlockedPopupController
    {
        public MachineUnlockedNotificationController(Parameters parameters, UIFactory uiFactory,
            RemoteResourceManagerStrategy remoteResourceManagerStrategy, IGameIconProvider gameIconProvider,
            IGameIconViewModelBuilder gameIconViewModelBuilder, LaunchGameProxy launchGameProxy)
            : base(uiFactory, remoteResourceManagerStrategy, gameIconProvider, gameIconViewModelBuilder, launchGameProxy)
        {
            Games = parameters.Games;
        }

        public class Parameters : IControllerParameters<MachineUnlockedNotificationController>
        {
            public Parameters(GameModel[] games)
            {
                Games = games;
            }

            public GameModel[] Games { get; }
        }
    }
}
