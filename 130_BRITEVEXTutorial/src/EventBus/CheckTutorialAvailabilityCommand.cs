/*
 * Answers an event-bus query on whether a tutorial type may be shown, using the rules storage
 * availability check.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Tutorial.Controller;
using BRITEVEX.Tutorial.RulesConfig;

namespace BRITEVEX.Tutorial.EventBus
{
    internal class CheckTutorialAvailabilityCommand : EventBusCommand<string>
    {
        private readonly ITutorialRulesStorage _rulesStorage;

        public CheckTutorialAvailabilityCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
                                                ITutorialRulesStorage rulesStorage)
            : base(responseWithTopic, busService)
        {
            _rulesStorage = rulesStorage;
        }

        protected override Task ProcessCommand(string param)
        {
            // The result is set synchronously and the task is already complete, so the caller gets
            // the answer without delay.
            Result = _rulesStorage.IsAviable(param);
            return Task.CompletedTask;
        }
    }
}
