/*
 * Requests a clan's mascot info from the API and builds the model from the response with the model
 * builder. The call is wrapped so that an ApiResponseException, or an exception the execution
 * strategies treat as recoverable, yields a null DTO instead of propagating. That null is passed
 * on to the builder like any other response.
 */
using ApiCommunication.Exceptions;
using Core.Utils;
using BRITEVEX.ClansMascot.Common.Api;
using BRITEVEX.ClansMascot.Common.Dto;
using BRITEVEX.ClansMascot.Common.ModelBuilder;
using SF.Common.Utils;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.Service
{
    internal class ClansMascotService : IClansMascotService
    {
        private readonly IClansMascotApi _api;
        private readonly IClansMascotInfoModelBuilder _modelBuilder;
        private readonly IExecutionStrategies _executionStrategies;
        
        public ClansMascotService(IClansMascotApi api, IClansMascotInfoModelBuilder modelBuilder, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _modelBuilder = modelBuilder;
            _executionStrategies = executionStrategies;
        }

        public async Task<ClansMascotInfoModel> GetMascotInfo(string clanId)
        {
            // Each With wraps the previous function, so the API-response handler wraps the raw
            // call and the recoverable-exception handler wraps that.
            var clansMascotInfo = await Exec.AsyncBlock(() => _api.GetClansMascotInfo(clanId))
                .With(func =>
                    _executionStrategies
                        .ReturnOnException<ApiResponseException, ClansMascotInfoDto>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException<ClansMascotInfoDto>(func, null))
                .Build();
            
            // The builder gets the clan id along with a DTO that may be null.
            return _modelBuilder.BuildModel(clansMascotInfo, clanId); 
        }
    }
}
