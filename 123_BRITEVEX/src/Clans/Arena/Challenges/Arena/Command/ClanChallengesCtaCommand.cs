/*
 * Forwards a challenge call-to-action to the in-app system. Execute wraps the action type and its
 * data in a UserMessageModel and sends it through the generic command proxy to HandleInAppAction
 * on InApps.
 */
using Core;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.ClansChallenges.API.Public.Command;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Model;
using XLog;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Command
{
    public class ClanChallengesCtaCommand : IClanChallengesCtaCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public ClanChallengesCtaCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public void Execute(MessageAction challengeCtaActionType, string challengeCtaActionData)
        {
            // None carries no action to perform, so it is logged as an error and nothing is sent.
            if (challengeCtaActionType == MessageAction.None)
            {
                Log.Error("Incorrect challengeCtaActionType");
                return;
            }

            // Only Data.Action and Data.ActionData are filled in; the rest of the message keeps
            // its defaults.
            var inAppMessage = new UserMessageModel {Data = new UserMessageData {Action = challengeCtaActionType, ActionData = challengeCtaActionData}};
            _commandProxy.Execute("InApps", "HandleInAppAction", inAppMessage);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengesCtaCommand");
    }
}
