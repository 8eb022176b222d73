/*
 * Info control kinds: an exact page, left or right; ExactPage is 0.
 */
namespace BRITEVEX.Auctions.View.Popup.Info
{
    public enum AuctionsInfoControlType
    {
        ExactPage,
        Left,
        Right
    }
}
