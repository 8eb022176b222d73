/*
 * Item at a board position; a null or unmatched bundleId gives an empty bundle.
 */
namespace BRITEVEX.PickGame.Model.Dto {
	public class PickGameItemInfoDto
	{
		public int position;
		public string bundleId;
		public string type;
	}
}
