/*
 * Builds a label state for a loot box item by joining optional tags: new, then a page tag, then
 * Horizontally. When no tag applies, the result falls back to default.
 */
using BRITEVEX.InGameStore.View.LootBox;

namespace BRITEVEX.InGameStore.View.PetStore
{
  public class PetStoreLabelStateBuilder : ILootBoxItemLabelStateBuilder
  {
    public string GetLabelState(bool isExtra, bool isNew, bool isCompletePage, bool plusFreeSpin, bool isDuplicate, int pageId = 0)
    {
      var isNewState = isNew ? "new" : string.Empty;
      var completePageState = isCompletePage ? "PageCompleted" : string.Empty;
      completePageState = plusFreeSpin ? "plusFreeSpin" : completePageState;
      // Horizontally needs both a page tag and an extra item. For example, a new extra item on a
      // completed page gives newPageCompletedHorizontally, and plusFreeSpin would replace
      // PageCompleted in that name.
      var horizontally = completePageState.Length > 0 && isExtra ? "Horizontally" : string.Empty;

      var goToCompleteBoxState = isNewState + completePageState + horizontally;
      if (goToCompleteBoxState.Length == 0)
      {
        goToCompleteBoxState = "default";
      }
      return goToCompleteBoxState;
    }
  }
}
