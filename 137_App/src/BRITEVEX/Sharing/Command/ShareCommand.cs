// The program's own answer to "BRITEVEX.Sharing"/"Share" (ISharingCommand.Share, sent by the jackpots, the mega bonus, the
// star dice bonus, the saga jackpot and the machines' sharing component): shares the sharing on the player's network
// through the session's sharing service and answers how the share ended.
using System.Threading.Tasks;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.Service;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Sharing.Command
{
    public class ShareCommand : EventBusCommand<ShareParams>
    {
        private readonly ISharingService _sharingService;

        public ShareCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, ISharingService sharingService)
            : base(responseWithTopic, busService)
        {
            _sharingService = sharingService;
            RaiseEventOnComplete = true;
        }

        protected override async Task ProcessCommand(ShareParams parameters)
        {
            Result = new ShareResult(await _sharingService.Share(parameters.Sharing, parameters.Token));
        }
    }
}
