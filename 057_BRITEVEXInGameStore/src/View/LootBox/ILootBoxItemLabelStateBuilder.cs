/*
 * Builds a label state string from item flags, with pageId defaulting to 0.
 */
namespace BRITEVEX.InGameStore.View.LootBox {
	public interface ILootBoxItemLabelStateBuilder
	{
		string GetLabelState(bool isExtra, bool isNew, bool isCompletePage, bool plusFreeSpin, bool isDuplicate,
			int pageId = 0);
	}
}
