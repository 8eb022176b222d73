namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// The cards of one type in a pack: the type's name and how many of them the pack gives.
    /// </summary>
    public class CardTypeDto
    {
        public string typeName;
        public int totalCount;
    }
}
