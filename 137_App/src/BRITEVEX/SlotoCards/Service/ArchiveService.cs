using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.SlotoCards.API;
using BRITEVEX.SlotoCards.Model;
using BRITEVEX.SlotoCardsV2.Album.Archive.Service.Dto;

namespace BRITEVEX.SlotoCards.Service
{
    /// <summary>
    /// The legacy album archive over IArchiveApi. A recoverable failure gives the empty archive; the cached variant keeps
    /// the last request (running or done) and asks again only after a failure.
    /// </summary>
    public class ArchiveService : IArchiveService
    {
        private readonly IArchiveApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private Task<ArchiveDto> _cachedDtoTask;

        public ArchiveService(IArchiveApi api, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _executionStrategies = executionStrategies;
        }

        public Task<ArchiveModel> GetArchiveSafe()
        {
            _cachedDtoTask = _api.GetArchive();
            return BuildSafe(_cachedDtoTask);
        }

        public Task<ArchiveModel> GetArchiveWithCacheSafe()
        {
            if (_cachedDtoTask == null || _cachedDtoTask.IsFaulted || _cachedDtoTask.IsCanceled)
                _cachedDtoTask = _api.GetArchive();
            return BuildSafe(_cachedDtoTask);
        }

        private async Task<ArchiveModel> BuildSafe(Task<ArchiveDto> dtoTask)
        {
            var dto = await Exec.AsyncBlock(() => dtoTask)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(ArchiveDto)))
                .Build();
            return dto?.albums == null ? ArchiveModel.Empty : new ArchiveModel(dto.albums);
        }
    }
}
