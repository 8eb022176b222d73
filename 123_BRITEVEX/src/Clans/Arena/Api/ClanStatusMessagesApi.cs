/*
 * Confirms one clan status message on the clans server. The message id is appended to a fixed
 * path, and the call is posted through the request conveyor with an empty uniform request.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Clans.Arena.Interfaces.Api;

namespace BRITEVEX.Clans.Arena.Api
{
    /// <inheritdoc/>
    public class ClanStatusMessagesApi : IClanStatusMessagesApi
    {
        private readonly IRequestConveyor _requestConveyor;

        public ClanStatusMessagesApi(IRequestConveyor requestConveyor) => _requestConveyor = requestConveyor;

        /// <inheritdoc />
        public Task ConfirmMessage(string uniqueId)
        {
            var rpcMethodName = "user/confirmMessage/" + uniqueId;
            // The address is marked to expect no data in the reply and to bypass caching.
            var rpcAddress = new RpcAddress(ServerCommunicator.Clans, rpcMethodName, httpMethod: HttpMethod.Post)
                                 .WithExpectNullData()
                                 .WithNoCache();
            return _requestConveyor.MakeRequest<object>(rpcAddress, () => new UniformRequest());
        }
    }
}
