/*
 * Wraps the tutorial server calls. The constructor builds two communicators from one config key,
 * one of the default type and one of the V2 type, and binds six RPC addresses to them. Each public
 * method hands an address, a body factory and execution params to the request conveyor and returns
 * the conveyor's task unchanged. Every body carries the session's user id and session id.
 * Type-specific calls add a "type" field, and the state call adds a comma-joined "types" field.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Tutorial.Api.Dto;

namespace BRITEVEX.Tutorial.Api
{
	internal class TutorialApi : ITutorialApi
	{
		/// <summary>
		/// Public so other code can refer to the same V2 endpoint paths that the constructor binds
		/// below.
		/// </summary>
		public const string GetTutorialsStateEndpoint = "public/tutorials/step";
		public const string ProceedEndpoint = "public/v2/proceed";

		/// <summary>
		/// The first four addresses go through the default communicator; the last two go through
		/// the V2 communicator.
		/// </summary>
		private readonly RpcAddress _getTutorialsRpc;
		private readonly RpcAddress _getTutorialStepsRpc;
		private readonly RpcAddress _getTutorialStepRpc;
		private readonly RpcAddress _skipTutorialRpc;
		private readonly RpcAddress _getTutorialsStateRpc;
		private readonly RpcAddress _proceedTutorialRpc;

		private readonly IGameSession _gameSession;
		private readonly IRequestConveyor _requestConveyor;

		public TutorialApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder serverCommunicatorBuilder)
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;

			// Both builds use the same configuration key and differ only in communicator type.
			var serverCommunicator = serverCommunicatorBuilder.Build("stage_data:tutorial_server_path", ServerCommunicatorType.Default);
			_getTutorialsRpc = new RpcAddress(serverCommunicator, "tutorials");
			_getTutorialStepsRpc = new RpcAddress(serverCommunicator, "tutorial/steps");
			_getTutorialStepRpc = new RpcAddress(serverCommunicator, "tutorial/step");
			// Skip is a POST with its fields in the body; the three addresses above use
			// RpcAddress's own defaults for placement and method.
			_skipTutorialRpc = new RpcAddress(serverCommunicator, "skip", RequestPlacement.Body, HttpMethod.POST);

			var serverCommunicatorV2 = serverCommunicatorBuilder.Build("stage_data:tutorial_server_path", ServerCommunicatorType.V2);
			_getTutorialsStateRpc = new RpcAddress(serverCommunicatorV2, GetTutorialsStateEndpoint);
			_proceedTutorialRpc = new RpcAddress(serverCommunicatorV2, ProceedEndpoint, RequestPlacement.Body, HttpMethod.POST);
		}
			
		/// <summary>
		/// The body is a local function passed as a delegate, so the ids are read from the session
		/// when the delegate runs, not when GetTutorials is called.
		/// </summary>
		public Task<TutorialsDto> GetTutorials()
		{
			object GetBodyParameters() => 
				new UniformRequest()
			    .WithUserIdCamelCase(_gameSession.UserId)
			    .WithSessionIdCamelCase(_gameSession.SessionId);

			// Reads pass true to RequestExecutionParams, while the two POST calls, Skip and
			// Proceed, pass false.
			return _requestConveyor.MakeRequest<TutorialsDto>(_getTutorialsRpc, GetBodyParameters, new RequestExecutionParams(true));
		}

		public Task<TutorialStepDto[]> GetSteps(string tutorialType)
		{
			return _requestConveyor.MakeRequest<TutorialStepDto[]>(_getTutorialStepsRpc, GetRequestConfigByType(tutorialType),
				new RequestExecutionParams(true));
		}

		public Task<TutorialStepDto> GetStep(string tutorialType)
		{
			return _requestConveyor.MakeRequest<TutorialStepDto>(_getTutorialStepRpc,
				GetRequestConfigByType(tutorialType), new RequestExecutionParams(true));
		}

		public Task<object> Skip(string tutorialType)
		{
			return _requestConveyor.MakeRequest<object>(_skipTutorialRpc,
				GetRequestConfigByType(tutorialType), new RequestExecutionParams(false));
		}

		public Task<TutorialsStateDto> GetTutorialsState(string[] types)
		{
			object GetBodyParameters() => 
				new UniformRequest()
					.WithUserIdCamelCase(_gameSession.UserId)
					.WithSessionIdCamelCase(_gameSession.SessionId)
					.WithField("types", string.Join(",", types));

			return _requestConveyor.MakeRequest<TutorialsStateDto>(_getTutorialsStateRpc, GetBodyParameters, new RequestExecutionParams(true));
		}

		public Task<TutorialProceedDto> Proceed(string tutorialType)
		{
			return _requestConveyor.MakeRequest<TutorialProceedDto>(_proceedTutorialRpc,
				GetRequestConfigByType(tutorialType), new RequestExecutionParams(false));
		}

		/// <summary>
		/// Returns a factory rather than a finished request, so each invocation builds a fresh
		/// UniformRequest with the current ids. GetSteps, GetStep, Skip and Proceed share it.
		/// </summary>
		private Func<object> GetRequestConfigByType(string tutorialType)
		{
			return () => new UniformRequest()
				.WithUserIdCamelCase(_gameSession.UserId)
				.WithSessionIdCamelCase(_gameSession.SessionId)
				.WithField("type", tutorialType);
		}
	}
}
