// Counts a wall's unread posts from the wall server (the channels' sum); none when the server cannot be reached.
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.WallApi;

namespace BRITEVEX.Wall.Service
{
    public class WallUnreadGettingService : IWallUnreadGettingService
    {
        private readonly IWallUnreadGettingApi _api;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly WallUnreadMessagesBuilder _builder;

        public WallUnreadGettingService(IWallUnreadGettingApi api, IExecutionStrategies executionStrategies, WallUnreadMessagesBuilder builder)
        {
            _api = api;
            _executionStrategies = executionStrategies;
            _builder = builder;
        }

        public async Task<int> GetUnreadCount(string wallId, string[] channels)
        {
            WallUnreadDto dto = await Exec.AsyncBlock(() => _api.GetUnread(wallId, channels))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
            return _builder.Build(dto).Where(pair => channels.Contains(pair.Key)).Sum(pair => pair.Value);
        }
    }
}
