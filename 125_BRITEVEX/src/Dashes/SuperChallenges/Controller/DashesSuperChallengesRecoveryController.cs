/*
 * Collects a reward left pending when the controller starts. It requests the feature info; only an
 * info that is valid and Active leads to loading the "super-dash" time challenge, otherwise the
 * Empty challenge is passed on. If the challenge is Finished, the collect command runs with it. It
 * runs once per start and keeps no subscriptions, so OnStop has nothing to release.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Api.Dto;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Command;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Controller
{
    public class DashesSuperChallengesRecoveryController : ControllerBase
    {
        private readonly IDashesSuperChallengesService _service;
        private readonly ITimeChallengesServiceWrapper _timeChallengesServiceWrapper;
        private readonly DashesSuperChallengesModelBuilder _builder;
        private readonly ICommandFactory _commandFactory;

        public DashesSuperChallengesRecoveryController(IDashesSuperChallengesService service,
                                                       ITimeChallengesServiceWrapper timeChallengesServiceWrapper,
                                                       DashesSuperChallengesModelBuilder builder,
                                                       ICommandFactory commandFactory)
        {
            _service = service;
            _timeChallengesServiceWrapper = timeChallengesServiceWrapper;
            _builder = builder;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            await Observable.FromAsync(GetFeatureState)
                            .ThenIf(IsFeatureInfoValid, GetTimeChallenge, TimeChallengeInfoModel.Empty, StopToken)
                            .Then(TryCollect, StopToken);
        }

        private Task<DashesSuperChallengesFeatureInfoModel> GetFeatureState()
        {
            return _service.GetFeatureInfo(StopToken);
        }

        private bool IsFeatureInfoValid(DashesSuperChallengesFeatureInfoModel featureInfo)
        {
            // Both conditions are needed: a valid info in any other status does not lead to a
            // collect.
            return featureInfo.IsValid && featureInfo.Status == DashesSuperChallengesStatus.Active;
        }

        private Task<TimeChallengeInfoModel> GetTimeChallenge()
        {
            return _timeChallengesServiceWrapper.Get("super-dash");
        }

        private async Task<Unit> TryCollect(TimeChallengeInfoModel timeChallenge)
        {
            // Only the Finished status is checked here; the collect command itself also requires a
            // reward before it sends anything.
            if (timeChallenge.Status == TimeChallengeStatus.Finished)
            {
                await _commandFactory.Get<DashesSuperChallengeCollectCommand>().Execute(this, _builder.Build(timeChallenge, string.Empty));
            }

            return Unit.Nothing;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
