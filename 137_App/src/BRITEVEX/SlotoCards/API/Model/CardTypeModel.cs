namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// One kind of card in a pack: its kind and its rareness.
    /// </summary>
    public class CardTypeModel
    {
        public CardTypeModel(SlotoCardType type, int rareness)
        {
            Type = type;
            Rareness = rareness;
        }

        public SlotoCardType Type { get; }

        public int Rareness { get; }
    }
}
