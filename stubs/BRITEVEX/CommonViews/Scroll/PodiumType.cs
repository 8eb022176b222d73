// Stand-in for the framework's podium kinds of a scroll item (BRITEVEX.CommonViews.Scroll.PodiumType): a usual podium,
// or the last one's (Sigillum, which some views call Last).
namespace BRITEVEX.CommonViews.Scroll
{
    public enum PodiumType
    {
        Usual,
        Sigillum,
        Last = Sigillum
    }
}
