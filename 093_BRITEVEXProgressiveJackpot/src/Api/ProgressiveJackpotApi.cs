/*
 * Posts a jackpot id to a regional HTTP endpoint and returns the request conveyor's result typed
 * as a progress DTO. The constructor builds the communicator and RPC address once, so every
 * GetProgress call reuses the same target. Each call only supplies a request-body producer and
 * hands it to the conveyor.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.ProgressiveJackpot.Model.Dto;

namespace BRITEVEX.ProgressiveJackpot.Api
{
    public class ProgressiveJackpotApi : IProgressiveJackpotApi
    {
        private const string ProgressiveJackpotEndpoint = "progress";
        private readonly IRequestConveyor _requestConveyor;
        private readonly RpcAddress _address;

        public ProgressiveJackpotApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder serverCommunicatorBuilder)
        {
            _requestConveyor = requestConveyor;

            var communicator = serverCommunicatorBuilder.Build("stage_data:progressive_jackpot_path", ServerCommunicatorType.HttpRegional);
            // The address pairs the communicator with the "progress" endpoint, POST and body
            // placement, which fits the body-encoded request built in GetProgress.
            _address = new RpcAddress(communicator, ProgressiveJackpotEndpoint, RequestPlacement.Body, HttpMethod.POST);
        }

        public async Task<ProgressiveJackpotProgressDto> GetProgress(string jackpotId)
        {
            // Because the fields are built inside a lambda, a field set holding only jackpotId is
            // created each time the conveyor invokes it, not when GetProgress starts.
            Func<object> uniformRequestProducer = () => new UniformRequest()
                                                                .WithField("jackpotId", jackpotId)
                                                                .Fields;

            // The jackpot id is sent as a form-encoded POST body, not a query string. No query
            // writer is passed. ConfigureAwait(false) keeps the continuation off the caller's
            // context.
            return await _requestConveyor.MakeRequest<ProgressiveJackpotProgressDto>(
                                                _address,
                                                uniformRequestProducer,
                                                new RequestExecutionParams(true),
                                                createQuery: null,
                                                contentType: "application/x-www-form-urlencoded"
            ).ConfigureAwait(false);
        }
    }
}
