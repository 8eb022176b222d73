/*
 * Handles an event-bus request to advance a tutorial. It tells the service to proceed with the
 * given type, then refreshes the tutorial list unless the request's token was cancelled.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Tutorial.Api.EventBus;
using BRITEVEX.Tutorial.Service;

namespace BRITEVEX.Tutorial.EventBus
{
    internal class ProceedTutorialCommand : EventBusCommand<ProcessTutorialParams>
    {
        private readonly ITutorialService _tutorialService;

        public ProceedTutorialCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
                                      ITutorialService tutorialService)
            : base(responseWithTopic, busService)
        {
            _tutorialService = tutorialService;
        }

        protected override async Task ProcessCommand(ProcessTutorialParams param)
        {
            await _tutorialService.Proceed(param.TutorialType);
            // Cancellation is checked only after Proceed; a cancelled request still advances the
            // tutorial but skips the refresh.
            if (!param.Token.IsCancellationRequested)
            {
                await _tutorialService.RetrieveTutorials();
            }
        }
    }
}
