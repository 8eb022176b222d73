/*
 * Sends the extra-picks rewards request to the server and returns the reply as an
 * ExtraPicksRewardsDto. GetPaymentRewards turns the page type into a string and passes the work to
 * GetExtraPicksRewardsInfo inside an Exec.AsyncBlock. That method builds the request fields from
 * the page type, the option ids and the current GameSession user and session ids, and sends them
 * through the IRequestConveyor to the pickRewards address.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using BRITEVEX.ExtraPicksIndication.Model.Dto;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.ExtraPicksIndication.Api
{
    public class ExtraPicksIndicationApi : IExtraPicksIndicationApi
    {
        /// <summary>
        /// Shared by every request: the pickRewards endpoint on the ExtraPicks communicator, with
        /// the fields placed in the query.
        /// </summary>
        private static readonly RpcAddress GetExtraPicksRpc = new RpcAddress(global::SF.Common.Dal.Communicators.ServerCommunicator.ExtraPicks, "pickRewards", RequestPlacement.Query);

        private readonly IRequestConveyor _requestConveyor;
        private readonly GameSession _gameSession;

        public ExtraPicksIndicationApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;

            _requestConveyor = requestConveyor;
        }

        public Task<ExtraPicksRewardsDto> GetPaymentRewards(int paymentPageType, int[] optionIds)
        {
            return Exec.AsyncBlock(() => GetExtraPicksRewardsInfo(paymentPageType.ToString(), optionIds)).Build();
        }

        private Task<ExtraPicksRewardsDto> GetExtraPicksRewardsInfo(string paymentPageType, int[] optionIds)
        {
            // Passed to the conveyor as a delegate, so the fields, including the session's user
            // and session ids, are built only when the conveyor calls it.
            object GetFields()
            {
                // Option ids go in as one string array formatted with the invariant culture, so
                // [3, 12] becomes ["3", "12"].
                return new global::SF.Common.Dal.Model.UniformRequest.UniformRequest()
                        .WithField("paymentPageType", paymentPageType)
                        .WithUserIdCamelCase(_gameSession.Session.UserId)
                        .WithSessionIdCamelCase(_gameSession.Session.SessionId)
                        .WithField("optionId", optionIds.Select(p => p.ToString(CultureInfo.InvariantCulture)).ToArray())
                        .Fields;
            }

            // The body is declared as form-urlencoded, and the reply is parsed as
            // ExtraPicksRewardsDto.
            return _requestConveyor.MakeRequest<ExtraPicksRewardsDto>(GetExtraPicksRpc, GetFields, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
    }
}
