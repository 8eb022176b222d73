/*
 * Holds an item's server id and the settings parsed from its info JSON.
 */
namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Models
{
	public class GameItem
	{
		public GameItem(int id, GameItemInfo info)
		{
			Id = id;
			Info = info;
		}

		public int Id
		{
			get;
		}

		public GameItemInfo Info
		{
			get;
		}
	}
}
