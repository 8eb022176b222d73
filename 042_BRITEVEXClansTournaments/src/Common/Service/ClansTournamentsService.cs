/*
 * Fetches full tournament info for a clan from the API and turns it into models. The API call is
 * wrapped in execution strategies so that failures do not propagate as exceptions. An
 * ApiResponseException yields null, and the model builder turns null into an empty array after
 * logging. A second strategy handles exceptions that it treats as recoverable.
 */
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.ClansTournaments.Common.Api;
using BRITEVEX.ClansTournaments.Common.Dto;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.ModelBuilder;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.Common.Service
{
    public class ClansTournamentsService : IClansTournamentsService
    {
        private readonly IClansTournamentsApi _api;
        private readonly IClansTournamentInfoModelBuilder _modelBuilder;
        private readonly IExecutionStrategies _executionStrategies;

        public ClansTournamentsService(
            IClansTournamentsApi api, 
            IClansTournamentInfoModelBuilder modelBuilder, 
            IExecutionStrategies executionStrategies)
        {
            _api = api;
            _modelBuilder = modelBuilder;
            _executionStrategies = executionStrategies;
        }
    
        public async Task<ClansTournamentInfoModel[]> GetTournamentsInfo(string clanId)
        {
            // The delegate is wrapped by each With strategy and assembled by Build. An
            // ApiResponseException makes this await produce null instead of throwing.
            ClansTournamentInfoDto[] dtos = await Exec.AsyncBlock<ClansTournamentInfoDto[]>(() => _api.GetTournamentsInfo(clanId))
                .With(func => _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException, ClansTournamentInfoDto[]>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException<ClansTournamentInfoDto[]>(func))
                .Build();

            // Invalid tournaments are filtered out here, so the returned array can be shorter than
            // the server response.
            return _modelBuilder.BuildModels(dtos);
        }
    }
}
