// The progress maps of the player's machines, from the progress map server (IProgressMapApi). Each skin's last map is
// kept, so a new map is read against the one before (what levelled up, what just finished); a server call that fails
// gives MapModel.Empty. A selection names the item by its group and type: the item's id is taken from the skin's map.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.ProgressMap.API;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.ProgressMap.Service
{
    /// <summary>
    /// Its _cache belongs to this instance; the module registers one such service per authenticated
    /// scope, so each session keeps its own maps.
    /// </summary>
    public class ProgressMapService : IProgressMapService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ProgressMapService));

        private readonly IProgressMapApi _api;
        /// <summary>
        /// The last map read for each skin id; only Read writes it, after a reply that has items,
        /// and only CleanCache removes an entry.
        /// </summary>
        private readonly Dictionary<int, MapDto> _cache = new Dictionary<int, MapDto>();

        public ProgressMapService(IProgressMapApi api)
        {
            _api = api;
        }

        public Task<MapModel> GetMapState(int skinId) => Read(skinId, () => _api.GetMapState(skinId));

        public Task<MapModel> SelectProgress(int skinId, int groupId, string type)
        {
            // Needs a map already read for the skin: with none cached (no earlier read, or after
            // CleanCache) no item is found, Empty is returned and the server is not called.
            _cache.TryGetValue(skinId, out var map);
            // Takes the first item that matches both values; e.g. cached items {id 7, group 1,
            // type a} and {id 9, group 2, type a} with groupId 2 and type a send id 9.
            var item = map?.items?.FirstOrDefault(i => i.groupId == groupId && i.type == type);
            if (item == null)
            {
                Log.Error($"ProgressMap {skinId}: no item of group {groupId} and type {type} to select");
                return Task.FromResult(MapModel.Empty);
            }
            return Read(skinId, () => _api.SelectProgress(skinId, item.id));
        }

        public Task<MapModel> GetReward(int skinId, string type) => Read(skinId, () => _api.GetReward(skinId, type));

        /// <summary>
        /// Reply rows are matched to clan users by comparing UserId with
        /// progress.userId.ToString(), and rows with no clan user are dropped. Members are grouped
        /// by progress in reply order: rows (A,3), (B,3), (C,5) give {3: [A, B], 5: [C]}. Any
        /// exception, including a null clan or a null users list, gives Empty.
        /// </summary>
        public async Task<MapClanModel> GetClanInfo(CompactClanModel compactClanModel, int skinId, string item, int groupId)
        {
            try
            {
                var users = compactClanModel.Users;
                var progresses = await _api.GetUsersInfo(skinId, users.Select(u => u.UserId).ToArray(), item, groupId);
                var members = new Dictionary<int, List<ClanMemberModel>>();
                foreach (var progress in progresses ?? new MapUserDto[0])
                {
                    var user = users.FirstOrDefault(u => u.UserId == progress.userId.ToString());
                    if (user == null)
                        continue;
                    if (!members.TryGetValue(progress.progress, out var list))
                        members[progress.progress] = list = new List<ClanMemberModel>();
                    list.Add(new ClanMemberModel(user.UserId, user.Name, user.AvatarUrl, progress.progress));
                }
                return new MapClanModel(compactClanModel.Name, compactClanModel.LogoUrl, members);
            }
            catch (Exception e)
            {
                Log.Error($"ProgressMap {skinId}: clan progress not read: {e.Message}");
                return MapClanModel.Empty;
            }
        }

        public void CleanCache(int skinId)
        {
            _cache.Remove(skinId);
        }

        /// <summary>
        /// A failed request, or a reply with no items list, returns Empty and leaves the cache as
        /// it was. The old entry is read before it is overwritten, so MapModel gets the previous
        /// map (null on a skin's first read) and not the new one twice.
        /// </summary>
        private async Task<MapModel> Read(int skinId, Func<Task<MapDto>> request)
        {
            MapDto dto;
            try
            {
                dto = await request();
            }
            catch (Exception e)
            {
                Log.Error($"ProgressMap {skinId}: {e.Message}");
                return MapModel.Empty;
            }
            if (dto?.items == null)
                return MapModel.Empty;
            // A missing actions list is replaced by an empty array before the dto is cached and
            // wrapped.
            dto.actions = dto.actions ?? new MapActionDto[0];
            _cache.TryGetValue(skinId, out var cached);
            _cache[skinId] = dto;
            return new MapModel(dto, cached);
        }
    }
}
