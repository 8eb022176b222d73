/*
 * Answers the availability command by running the verification on the given context and storing
 * the outcome in Result as an AceChallengeProgressAvailability.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Verification;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command
{
    class CheckAvailabilityEventBusCommand : EventBusCommand<AceChallengeProgressContext>
    {
        private readonly IAceChallengeProgressVerification _aceChallengeProgressVerification;

        public CheckAvailabilityEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IAceChallengeProgressVerification aceChallengeProgressVerification) 
            : base(responseWithTopic, busService)
        {
            _aceChallengeProgressVerification = aceChallengeProgressVerification;
        }

        protected override Task ProcessCommand(AceChallengeProgressContext context)
        {
            bool result = _aceChallengeProgressVerification.VerifyAvailabilityAceChallengeProgress(context);
            // Result is set before the task is returned, so it is ready by the time the task
            // completes.
            Result = new AceChallengeProgressAvailability(result);
            
            // The work is synchronous, so an already completed task is returned.
            return Task.FromResult(Monosyne.Unit.Nothing);
        }
    }
}
