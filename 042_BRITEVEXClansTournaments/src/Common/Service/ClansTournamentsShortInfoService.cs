/*
 * Fetches the short tournament summaries for a clan and converts them into models through the
 * short-info builder. It uses the same pattern as the full-info service: an ApiResponseException
 * is turned into a null result, and a second strategy handles recoverable exceptions, so callers
 * do not see these failures as exceptions.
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
    public class ClansTournamentsShortInfoService : IClansTournamentsShortInfoService
    {
        private readonly IClansTournamentsShortInfoApi _api;
        private readonly IClansTournamentsShortInfoModelBuilder _modelBuilder;
        private readonly IExecutionStrategies _executionStrategies;

        public ClansTournamentsShortInfoService(
            IClansTournamentsShortInfoApi api, 
            IClansTournamentsShortInfoModelBuilder modelBuilder, 
            IExecutionStrategies executionStrategies)
        {
            _api = api;
            _modelBuilder = modelBuilder;
            _executionStrategies = executionStrategies;
        }

        public async Task<ClansTournamentsShortInfoModel[]> GetTournamentsShortInfo(string clanId)
        {
            // If an ApiResponseException occurs, this await produces null rather than throwing.
            ClansTournamentsShortInfoDto[] dtos = await Exec.AsyncBlock<ClansTournamentsShortInfoDto[]>(() => _api.GetTournamentsShortInfo(clanId))
                .With(func => _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException, ClansTournamentsShortInfoDto[]>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException<ClansTournamentsShortInfoDto[]>(func))
                .Build();

            // Null or partial responses are passed straight on, and the short-info model builder
            // decides how they map to a result.
            return _modelBuilder.Build(dtos);
        }
    }
}
