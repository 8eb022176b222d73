namespace BRITEVEX.PetBook.Models
{
    /// <summary>The info payload of a reward the server stored for the book, one model per reward type.</summary>
    public interface IStoredRewardInfoModel
    {
    }
}
