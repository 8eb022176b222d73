/*
 * Stored-reward info holding a single Guid string for wild-collection rewards.
 */
namespace BRITEVEX.PetBook.Models
{
	public class WildItemRewardInfoModel : IStoredRewardInfoModel
	{
		public string Guid;
	}
}
