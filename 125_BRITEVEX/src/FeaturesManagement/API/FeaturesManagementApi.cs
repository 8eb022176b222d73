/*
 * Fetches the active features from the server through an authenticated communicator. That
 * communicator is built once in the constructor from a configuration key. GetFeatures passes the
 * request conveyor an address, a factory for the request body and execution parameters. It returns
 * the conveyor's task for the deserialized FeaturesDto.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.FeaturesManagement.API.Dto;

namespace BRITEVEX.FeaturesManagement.API
{
	public class FeaturesManagementApi : IFeaturesManagementApi
	{
		private const string FeaturesInfoEndpoint = "active-features";

		private readonly IRequestConveyor _requestConveyor;
		private readonly IServerCommunicator _serverCommunicator;

		public FeaturesManagementApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
		{
			_requestConveyor = requestConveyor;
			_serverCommunicator = communicatorBuilder.Build("stage_data:features_management_service_path", ServerCommunicatorType.Authenticated);
		}

		public Task<FeaturesDto> GetFeatures()
		{
			var createDataFunc = CreateRequest();
			var address = new RpcAddress(_serverCommunicator, FeaturesInfoEndpoint, RequestPlacement.Body, HttpMethod.Get);
			return _requestConveyor.MakeRequest<FeaturesDto>(address, createDataFunc, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
		}

		/// <summary>
		/// Returns a factory rather than an instance, so each time the conveyor calls it a new,
		/// empty UniformRequest is created.
		/// </summary>
		private Func<object> CreateRequest()
		{
			return () => new UniformRequest();
		}
	}
}
