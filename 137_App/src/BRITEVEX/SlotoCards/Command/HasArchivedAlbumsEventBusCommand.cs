using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCards.Service;

namespace BRITEVEX.SlotoCards.Command
{
    /// <summary>
    /// "BRITEVEX.SlotoCards"/"HasArchivedAlbums": whether the player has past albums in the archive (the cached archive;
    /// a failed request answers false). The payload is not read.
    /// </summary>
    public class HasArchivedAlbumsEventBusCommand : EventBusCommand<bool>
    {
        private readonly IArchiveService _archiveService;

        public HasArchivedAlbumsEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IArchiveService archiveService)
            : base(responseWithTopic, busService)
        {
            _archiveService = archiveService;
        }

        protected override async Task ProcessCommand(bool param)
        {
            var archive = await _archiveService.GetArchiveWithCacheSafe();
            Result = archive.HasAlbums;
        }
    }
}
