namespace BRITEVEX.SlotoCardsV2.API.SendGift
{
    /// <summary>
    /// The card the player picked to give, preselected in the send-gift popup, and the album round it is of.
    /// </summary>
    public class SelectedCardInfo
    {
        public SelectedCardInfo(int selectedCardId, int? iteration)
        {
            SelectedCardId = selectedCardId;
            Iteration = iteration;
        }

        public int SelectedCardId { get; }

        public int? Iteration { get; }
    }
}
