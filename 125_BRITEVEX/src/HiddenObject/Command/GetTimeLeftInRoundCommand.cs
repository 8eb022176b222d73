/*
 * Answers an event-bus command with the time left in the current hidden-object round. It awaits
 * the round model from the hidden-object service and stores its GetTimeLeft value as the command's
 * Result. The incoming parameter is ignored.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.HiddenObject.Service;

namespace BRITEVEX.HiddenObject.Command
{
    public class GetTimeLeftInRoundCommand : EventBusCommand<object>
    {
        private readonly IHiddenObjectService _hiddenObjectService;

        public GetTimeLeftInRoundCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IHiddenObjectService hiddenObjectService) : base(
            responseWithTopic, busService)
        {
            _hiddenObjectService = hiddenObjectService;
        }

        protected override async Task ProcessCommand(object param)
        {
            var model = await _hiddenObjectService.GetRoundModel();
            Result = model.GetTimeLeft();
        }
    }
}
