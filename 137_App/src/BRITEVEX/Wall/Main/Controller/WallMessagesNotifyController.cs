// Hands each live wall post to the notification processors that follow it (a challenge's state, a member's status, the
// mascot's points), for the other features.
using System.Collections.Generic;
using System.Linq;
using SF.Common.Controllers.Infra;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Service;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallMessagesNotifyController : ControllerBase
    {
        private readonly IReceivingWallMessagesService _receivingService;
        private readonly IWallMessageNotifyProcessor[] _processors;

        public WallMessagesNotifyController(IReceivingWallMessagesService receivingService, IEnumerable<IWallMessageNotifyProcessor> processors)
        {
            _receivingService = receivingService;
            _processors = processors.ToArray();
        }

        protected override void OnStart()
        {
            _receivingService.MessagesReceived += OnMessagesReceived;
        }

        private async void OnMessagesReceived(GettingWallMessagesResponseModel messages)
        {
            foreach (var message in messages.Messages)
                foreach (var processor in _processors.Where(processor => processor.CanProcess(message)))
                    await processor.Process(message, messages.WallId);
        }

        protected override void OnStop()
        {
            _receivingService.MessagesReceived -= OnMessagesReceived;
        }
    }
}
