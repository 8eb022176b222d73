/*
 * One board's id and final bundle id; a null id gives an empty bundle.
 */
namespace BRITEVEX.PickGame.Model.Dto {
	
	public class PickGameBoardShortInfoDto
	{
		public int id;
		public string finalBundleId;
	}
}
