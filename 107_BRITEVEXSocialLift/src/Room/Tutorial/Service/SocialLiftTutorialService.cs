/*
 * Adapts the general tutorial API for the room: availability is asked through an
 * IIsTutorialAvailableCommand fetched from the command factory on each call, and finishing a
 * tutorial forwards its name to the proxy's ProcessStep and returns that task.
 */
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.Tutorial.Api.Command;

namespace BRITEVEX.SocialLift.Room.Tutorial.Service
{
    public class SocialLiftTutorialService : ISocialLiftTutorialService
    {
        private readonly ITutorialServiceProxy _tutorialService;
        private readonly ICommandFactory _commandFactory;

        public SocialLiftTutorialService(ICommandFactory commandFactory, ITutorialServiceProxy tutorialService)
        {
            _commandFactory = commandFactory;
            _tutorialService = tutorialService;
        }

        public bool IsTutorialAvailable(string tutorialName)
        {
            return _commandFactory.Get<IIsTutorialAvailableCommand>().Execute(tutorialName);
        }

        public Task Finish(string tutorialType)
        {
            // The name passed in is the same key used for the availability check.
            return _tutorialService.ProcessStep(tutorialType);
        }
    }
}
