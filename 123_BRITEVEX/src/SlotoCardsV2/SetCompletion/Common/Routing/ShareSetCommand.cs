/*
 * Shares a completed set by wrapping its id, name and coin reward in a SetCompletionSharing
 * payload. It passes that payload, the view context, the stop token and the Sharing
 * registration-reminder trigger to the generic command proxy as the BRITEVEX.Sharing "Share"
 * command.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Sharing;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Routing
{
    internal class ShareSetCommand : IShareSetCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public ShareSetCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public async Task<Unit> Execute(SetCompletionInfo setInfo, IViewContext viewContext, CancellationToken stopToken)
        {
            // The coin reward is turned into text with ToCommaSeparatedString here, so the shared
            // set_reward parameter carries that formatted string rather than the raw double.
            var sharing = new SetCompletionSharing(setInfo.SetId, setInfo.SetName, setInfo.CoinsReward.ToCommaSeparatedString());
            await _commandProxy.Execute("BRITEVEX.Sharing", "Share", new ShareParams(sharing, viewContext, stopToken, RegistrationReminderTriggers.Sharing));
            // Reached only after the share command finishes; an exception from the proxy
            // propagates to the caller.
            return Unit.Nothing;
        }
    }
}
