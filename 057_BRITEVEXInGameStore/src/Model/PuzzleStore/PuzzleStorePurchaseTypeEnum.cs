/*
 * Puzzle store box kinds, numbered 0, 1 and 2 in declared order.
 */
namespace BRITEVEX.InGameStore.Model.PuzzleStore {
	public enum PuzzleStorePurchaseTypeEnum
	{
		PuzzleStorePandaBox,
		PuzzleStoreKoalaBox,
		PuzzleStoreTigerBox
	}
}
