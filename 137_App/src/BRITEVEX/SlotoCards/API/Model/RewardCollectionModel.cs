namespace BRITEVEX.SlotoCards.API.Model
{
    /// <summary>
    /// A reward of a legacy album, set or collection as the gallery models hold it.
    /// </summary>
    public class RewardCollectionModel
    {
    }
}
