using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCards.Service;

namespace BRITEVEX.SlotoCards.Command
{
    /// <summary>
    /// "BRITEVEX.SlotoCards"/"PreloadArchivedAlbums": asks the archive afresh so later cached reads have it; answers
    /// whether the player has archived albums.
    /// </summary>
    public class PreloadArchivedAlbumsEventBusCommand : EventBusCommand<CancellationToken>
    {
        private readonly IArchiveService _archiveService;

        public PreloadArchivedAlbumsEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IArchiveService archiveService)
            : base(responseWithTopic, busService)
        {
            _archiveService = archiveService;
        }

        protected override async Task ProcessCommand(CancellationToken param)
        {
            var archive = await _archiveService.GetArchiveSafe();
            Result = archive.HasAlbums;
        }
    }
}
