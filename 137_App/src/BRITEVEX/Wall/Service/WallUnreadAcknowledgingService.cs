// Marks a wall's channels read on the wall server; a lost connection leaves them unread.
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Wall.WallApi;

namespace BRITEVEX.Wall.Service
{
    public class WallUnreadAcknowledgingService : IWallUnreadAcknowledgingService
    {
        private readonly IWallUnreadAcknowledgingApi _api;
        private readonly IExecutionStrategies _executionStrategies;

        public WallUnreadAcknowledgingService(IWallUnreadAcknowledgingApi api, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _executionStrategies = executionStrategies;
        }

        public Task Acknowledge(string wallId, string[] channels)
        {
            if (string.IsNullOrEmpty(wallId) || channels == null || channels.Length == 0)
                return Task.CompletedTask;
            return Exec.AsyncBlock(() => _api.Acknowledge(wallId, channels))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
        }
    }
}
