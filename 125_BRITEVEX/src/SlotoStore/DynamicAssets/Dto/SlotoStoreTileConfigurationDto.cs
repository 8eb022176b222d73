/*
 * One tile slot in a tab: stickiness, type, group, size name and option count, as read from the
 * template.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoStore.DynamicAssets.Dto
{
    public class SlotoStoreTileConfigurationDto : IDto
    {
        public bool sticky;
        public string type;
        public string group;
        public string size;
        public int optionsAmount;
    }
}
