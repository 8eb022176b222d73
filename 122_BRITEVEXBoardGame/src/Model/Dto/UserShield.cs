/*
 * Shield status string plus a flag for whether a shield offer applies.
 */
namespace BRITEVEX.BoardGame.Model.Dto
{
	public class UserShield
	{
		public string status;
		public bool offer;
	}
}
