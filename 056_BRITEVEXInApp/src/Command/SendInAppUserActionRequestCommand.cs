/*
 * Forwards a user's action on an in-app message, identified by message id and call-to-action id,
 * to the API service. It returns the service's task unawaited, so callers observe its completion
 * and faults directly.
 */
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.Command
{
    public class SendInAppUserActionRequestCommand : ISendInAppUserActionRequestCommand
    {
        private readonly IInAppApiService _inAppApiService;

        public SendInAppUserActionRequestCommand(IInAppApiService inAppApiService)
        {
            _inAppApiService = inAppApiService;
        }

        public Task Execute(long inAppId, long ctaId, MessageAction actionId)
        {
            return _inAppApiService.SendUserActionRequest(inAppId, ctaId, actionId);
        }
    }
}
