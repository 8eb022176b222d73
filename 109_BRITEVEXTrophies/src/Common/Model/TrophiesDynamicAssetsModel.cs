/*
 * Mutable result of one trophy asset lookup, filled field by field by the dynamic-asset loader.
 */
namespace BRITEVEX.Trophies.Common.Model
{
    public class TrophiesDynamicAssetsModel
    {
        public string ImageUrl;
        public string Title;
        public string DescriptionResource;
        public bool UseImg;
        public bool UseExpand;
    }
}
