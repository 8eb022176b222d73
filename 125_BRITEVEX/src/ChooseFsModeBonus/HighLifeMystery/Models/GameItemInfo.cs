/*
 * Immutable flags parsed from an item's info JSON; a FeatureId below zero leaves the item out of
 * the preview.
 */
namespace BRITEVEX.ChooseFsModeBonus.HighLifeMystery.Models
{
	public class GameItemInfo
	{
		public GameItemInfo(bool active, int feature, bool selected)
		{
			Active = active;
			FeatureId = feature;
			Selected = selected;
		}

		public bool Active 
		{
			get;
		}

		public int FeatureId 
		{
			get;
		}

		public bool Selected 
		{
			get;
		}
	}
}
