// A progress map group's items by their type.
using System.Collections.Generic;
using BRITEVEX.ProgressMap.Dto;

namespace BRITEVEX.ProgressMap.Model
{
    public class GroupStateModel
    {
        public GroupStateModel(Dictionary<string, MapItemDto> items)
        {
            Items = items;
        }

        public Dictionary<string, MapItemDto> Items { get; }
    }
}
