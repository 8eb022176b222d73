/*
 * Rules asset data: pages, each with a sort key and an image URL; pages defaults to empty.
 */
using BRITEVEX.Core.json;

namespace BRITEVEX.SlotoCards.Rules.Model
{
    public class RulesModel
    {
        public PageDto[] pages = Core.Utils.Array<PageDto>.Empty;
    }

    public class PageDto
    {
        public int orderId;
        public string imageUrl;
    }
}
