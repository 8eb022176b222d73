/*
 * Sends level-map requests through a request conveyor to one server communicator built in the
 * constructor. Each public method pairs an RpcAddress (that communicator plus a path) with a
 * factory that builds the request body. It returns the conveyor's task, typed to the DTO it
 * expects. Every body starts from RequestFactory, so all five calls carry the session id and user
 * id. CollectReward is the only call that adds a field and the only one that asks for POST.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.LevelMap.Api.Dto;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.LevelMap.Api
{
  public class LevelMapApi : ILevelMapApi
  {
    private const string GetMapEndpoint = "map";
    private const string ClaimEndpoint = "map/claim";
    private const string GetMilestoneEndpoint = "map/milestone/";
    private const string CollectEndpoint = "map/milestone/collect";
    private const string GetUsersProgressEndpoint = "widget/progress";
    private readonly IRequestConveyor _requestConveyor;
    private readonly IGameSession _gameSession;
    /// <summary>
    /// Built once and shared by all five calls, so every path is resolved against the same
    /// communicator.
    /// </summary>
    private readonly IServerCommunicator _levelMapServerCommunicator;

    public LevelMapApi(
      IServerCommunicatorBuilder communicatorBuilder,
      IRequestConveyor requestConveyor,
      IGameSession gameSession)
    {
      this._requestConveyor = requestConveyor;
      this._gameSession = gameSession;
      this._levelMapServerCommunicator = communicatorBuilder.Build("stage_data:level_map_service_path", ServerCommunicatorType.Standard);
    }

    public Task<LevelMapClaimDto> Claim()
    {
      // The factory is passed as a delegate, not as a built request, so the session values are
      // read when the conveyor invokes it rather than when Claim is called.
      return this._requestConveyor.MakeRequest<LevelMapClaimDto>(new RpcAddress(this._levelMapServerCommunicator, "map/claim"), new Func<object>(this.RequestFactory), new RequestExecutionParams(true));
    }

    public Task<LevelMapDto> GetMap()
    {
      return this._requestConveyor.MakeRequest<LevelMapDto>(new RpcAddress(this._levelMapServerCommunicator, "map"), new Func<object>(this.RequestFactory), new RequestExecutionParams(true));
    }

    public Task<LevelMapMilestoneWithRewardDto> GetMilestone(int level)
    {
      // The level is appended to the path, so level 5 requests "map/milestone/5".
      return this._requestConveyor.MakeRequest<LevelMapMilestoneWithRewardDto>(new RpcAddress(this._levelMapServerCommunicator, "map/milestone/" + level.ToString()), new Func<object>(this.RequestFactory), new RequestExecutionParams(true));
    }

    public Task<LevelMapCollectedRewardDto> CollectReward(string rewardId)
    {
      // The lambda captures rewardId and adds it as a "rewardId" field on top of the session and
      // user fields.
      return this._requestConveyor.MakeRequest<LevelMapCollectedRewardDto>(new RpcAddress(this._levelMapServerCommunicator, "map/milestone/collect", method: HttpMethod.POST), new Func<object>(() => this.RequestFactory().WithField("rewardId", rewardId)), new RequestExecutionParams(true));
    }

    public Task<LevelMapUserProgressDto> GetUserProgress()
    {
      return this._requestConveyor.MakeRequest<LevelMapUserProgressDto>(new RpcAddress(this._levelMapServerCommunicator, "widget/progress"), new Func<object>(this.RequestFactory), new RequestExecutionParams(true));
    }

    private UniformRequest RequestFactory()
    {
      return new UniformRequest().WithSessionIdCamelCase(this._gameSession.SessionId).WithUserIdCamelCase(this._gameSession.UserId);
    }
  }
}
