/*
 * Scene node ids and state names for the puzzle store popup and its three box buttons, plus the
 * box type keys that PuzzleStorePopup.GetPurchaseTypeBoxType matches. The id formats take a box
 * index, so index 2 gives item_2, box_price_2 and box_price_old_2.
 */
namespace BRITEVEX.InGameStore.View.PuzzleStore
{
  public class PuzzleStoreConstants
  {
    public const string PopUpRootId = "game";
    public const string ToolTipsId = "pre_store";
    public const string ShowStorePopUpState = "show";
    public const string ClosePopUpButtonId = "closed_btn";
    public const string CoinsTextId = "coins_txt";
    public const string BoxIdFormat = "item_{0}";
    public const string BoxPriceTextIdFormat = "box_price_{0}";
    public const string BoxOldPriceTextIdFormat = "box_price_old_{0}";
    /// <summary>
    /// Each box state name has a {0} slot that GetBoxStateName fills with _discount or an empty
    /// string. An active discounted box therefore gets up_discount, and a plain one gets up.
    /// </summary>
    public const string BoxHideState = "hide{0}";
    public const string BoxOpenState = "down{0}";
    public const string BoxIdleState = "up{0}";
    public const string BoxIdleContinueState = "up_continue{0}";
    public const string BoxDefaultState = "default{0}";
    public const string BoxDefaultContinueState = "default_continue{0}";
    public const string GemsOfferDefaultState = "default";
    public const string GemsOfferShowState = "special_offer";
    public const string GemsOfferYesButtonId = "btn_yes";
    public const string GemsOfferPriceId = "price_gems";
    public const string GemsOfferNoButtonId = "btn_ill_miss_out";
    public const string NoCoinsToolTipState = "no_coins";
    /// <summary>
    /// The arguments are the count and then the prefix, but the prefix prints first: 3 and missed
    /// give missed_3.
    /// </summary>
    public const string BoxHaveExtraStateFormat = "{1}_{0}";
    public const string BoxWithoutExtraStateFormat = "{0}_items";
    public const string BoxPlusExtraPrefix = "plus_extra";
    public const string BoxMissedExtraPrefix = "missed";
    public const string ContinuePurchaseButtonId = "btn_backToGame";
    public const string StoreStateMachineId = "store";
    public const string StoreHideState = "default";
    public const string Box0Type = "cubs_and_joeys_box_panda";
    public const string Box1Type = "cubs_and_joeys_box_koala";
    public const string Box2Type = "cubs_and_joeys_box_tiger";
    public const string CompleteTimerId = "timer";
    public const string PlayTimerState = "play";
  }
}
