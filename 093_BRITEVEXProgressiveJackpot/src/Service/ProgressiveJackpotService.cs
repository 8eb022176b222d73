/*
 * Fetches jackpot progress through the API, then converts it into a model with the builder, in
 * that order. The API call runs inside an execution block that is configured with a
 * recoverable-exception strategy and a null DTO as the fallback value.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.ProgressiveJackpot.API.Model;
using BRITEVEX.ProgressiveJackpot.API.Service;
using BRITEVEX.ProgressiveJackpot.Api;
using BRITEVEX.ProgressiveJackpot.Model;
using BRITEVEX.ProgressiveJackpot.Model.Dto;

namespace BRITEVEX.ProgressiveJackpot.Service
{
    public class ProgressiveJackpotService : IProgressiveJackpotService
    {
        private readonly IProgressiveJackpotApi _api;
        private readonly IProgressiveJackpotModelBuilder _builder;
        private readonly IExecutionStrategies _executionStrategies;

        public ProgressiveJackpotService(IProgressiveJackpotApi api, IProgressiveJackpotModelBuilder builder, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _builder = builder;
            _executionStrategies = executionStrategies;
        }

        public async Task<ProgressiveJackpotProgressModel> GetProgress(string jackpotId)
        {
            // If the strategy yields the null fallback, validation in the builder rejects it and
            // the builder returns ProgressiveJackpotProgressModel.Empty. Callers then get the
            // empty model rather than null.
            var jackpotsProgress = await Exec.AsyncBlock(() => _api.GetProgress(jackpotId)).With(func => _executionStrategies.ReturnOnRecoverableException(func, default(ProgressiveJackpotProgressDto))).Build();
            return _builder.Build(jackpotsProgress, jackpotId);
        }
    }
}
