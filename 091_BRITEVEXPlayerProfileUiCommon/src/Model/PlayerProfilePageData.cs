/*
 * Indexes source DTOs by their source string for typed lookup and keeps the original list for
 * GetDataArray. The index is built once, so later changes to the passed list reach GetDataArray
 * but not GetData.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.UiCommon.Model
{
    public class PlayerProfilePageData
    {
        private readonly List<PlayerProfileDetailsDataSourceDto> _data;
        private readonly Dictionary<string, object> _aggregatedData;

        public PlayerProfilePageData(List<PlayerProfileDetailsDataSourceDto> data)
        {
            _data = data;
            _aggregatedData = new Dictionary<string, object>();

            foreach (var dataSource in data)
            {
                // Dictionary.Add throws on a duplicate or null source, so each entry needs a
                // distinct, non-null source.
                _aggregatedData.Add(dataSource.source, dataSource.data);
            }
        }

        public T GetData<T>(string source) where T : class
        {
            // Null keys, empty keys, unknown keys and data of another type all give null, because
            // as does not throw; asking for a string under a key holding a list returns null.
            if(!string.IsNullOrEmpty(source) && _aggregatedData.TryGetValue(source, out var data))
            {
                return data as T;
            }

            return null;
        }

        public PlayerProfileDetailsDataSourceDto[] GetDataArray()
        {
            return _data.ToArray();
        }
    }
}
