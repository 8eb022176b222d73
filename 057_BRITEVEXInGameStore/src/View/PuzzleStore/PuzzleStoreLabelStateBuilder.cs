/*
 * Chooses the label state for one puzzle store item. Extra items always get extra_item. Other
 * items join new with a page tag, where plusFreeSpin replaces PageCompleted, and get default when
 * neither applies.
 */
using BRITEVEX.InGameStore.View.LootBox;

namespace BRITEVEX.InGameStore.View.PuzzleStore
{
  public class PuzzleStoreLabelStateBuilder : ILootBoxItemLabelStateBuilder
  {
    public string GetLabelState(bool isExtra, bool isNew, bool isCompletePage, bool plusFreeSpin, bool isDuplicate, int pageId = 0)
    {
      if(isExtra)
      {
        return "extra_item";
      }
      string isNewState = isNew ? "new" : string.Empty;
      string completePageState = isCompletePage ? "PageCompleted" : string.Empty;
      completePageState = plusFreeSpin ? "plusFreeSpin" : completePageState;
      string goToCompleteBoxState = isNewState + completePageState;
      if (goToCompleteBoxState.Length == 0)
      {
        goToCompleteBoxState = "default";
      }
      return goToCompleteBoxState;
    }
  }
}
