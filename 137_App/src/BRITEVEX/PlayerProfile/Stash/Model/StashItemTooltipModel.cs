namespace BRITEVEX.PlayerProfile.Stash.Model
{
    /// <summary>
    /// The cards of one kind a starter kit gives, as its tooltip shows them: the kind's name in lower case (its
    /// artwork is "card_" and the name) and how many.
    /// </summary>
    public class StashItemTooltipModel
    {
        public StashItemTooltipModel(string cardName, int count)
        {
            CardName = cardName;
            Count = count;
        }

        public string CardName { get; }

        public int Count { get; }
    }
}
