/*
 * Fetches tradables info from the cards API and builds a model from it, wrapping the API call in
 * an execution strategy.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.SlotoCards.API;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.Model;
using BRITEVEX.SlotoCards.Model.Cacher;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Service.Dto;

namespace BRITEVEX.SlotoCards.Service
{
    public class SlotoCardsTradablesService : ISlotoCardsTradablesService
    {
        private readonly ISlotoCardsTradablesApi _api;
        private readonly SlotoCardsTradablesModelBuilder _builder;
        private readonly IExecutionStrategies _executionStrategies;

        public SlotoCardsTradablesService(ISlotoCardsTradablesApi api, SlotoCardsTradablesModelBuilder builder, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _builder = builder;
            _executionStrategies = executionStrategies;
        }

        public async Task<SlotoCardsTradablesModel> GetTradablesInfo()
        {
            // On a recoverable exception the strategy returns the DTO type's default instead of
            // failing, so the builder must accept that default as input.
            SlotoCardsTradablesDto tradablesDto = await Exec.AsyncBlock<SlotoCardsTradablesDto>(_api.TradablesInfo)
                                                     .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(SlotoCardsTradablesDto)))
                                                     .Build();

            return _builder.Build(tradablesDto);
        }
    }
}
