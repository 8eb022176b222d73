/*
 * Lists the two inner views of the adventures map, intro and map.
 */
namespace BRITEVEX.Adventures.View
{
    public enum AdventuresMapInnerViewType
    {
        Intro,
        Map
    }
}
