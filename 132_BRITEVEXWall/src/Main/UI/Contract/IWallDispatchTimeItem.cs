/*
 * Texts for the dispatch time labels, shared by the received text and sticker items.
 */
namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallDispatchTimeItem
    {
        string DispatchTimeTxtYesterdayText { get; }
        string DispatchTimeTxtDAgoText { get; }
    }
}
