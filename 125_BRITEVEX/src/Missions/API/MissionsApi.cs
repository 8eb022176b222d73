/*
 * Fetches one milestone's progress from the missions server over HTTP GET. The constructor builds
 * a communicator for the missions settings section once. Each call puts the milestone id into the
 * URL path, appends the mission and feature ids as URL parameters, and passes the address to the
 * request conveyor along with a factory that stamps the session's user and session ids into the
 * request.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Melretix.Missions.Dtos.Milestones;
using Melretix.Missions.Statuses;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using Monosyne.Ext;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Missions.Dto;

namespace BRITEVEX.Missions.API
{
	public sealed class MissionsApi : IMissionsApi
	{
		/// <summary>
		/// The {0} slot takes the milestone id, e.g. "m7" gives
		/// "missions/milestone/m7?all_tasks=1"; the mission and feature ids are appended later as
		/// URL parameters.
		/// </summary>
		private const string MilestoneProgressPath = "missions/milestone/{0}?all_tasks=1";

		private readonly IGameSession _gameSession;
		private readonly IServerCommunicator _communicator;
		private readonly IRequestConveyor _requestConveyor;

		public MissionsApi(IGameSession gameSession, IServerCommunicatorBuilder serverCommunicatorBuilder,
		                   IRequestConveyor requestConveyor)
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;
			_communicator = serverCommunicatorBuilder.Build(SettingsSections.MissionsSection, ServerCommunicatorType.StageData);
		}


		public async Task<MilestoneProgressDto> GetMilestoneProgress
			(string featureId, string missionId, string milestoneId)
		{
			var address = new RpcAddress(_communicator, string.Format(MilestoneProgressPath, milestoneId), RequestPlacement.Url, HttpMethod.Get);
			// Passed as a factory, so the user and session ids are read from the session when the
			// conveyor invokes it, not when the address is built.
			System.Func<UniformRequest> makeUniformRequestFunc = () => new UniformRequest()
				.WithUserId
				(_gameSession.UserId)
				.WithSessionId(_gameSession.SessionId);
			return await _requestConveyor.MakeRequest<MilestoneProgressDto>(
				address.AppendUrlParameter(lptvars.id, missionId).AppendUrlParameter(lptvars.feature, featureId),
				makeUniformRequestFunc);
		}
	}
}
