/*
 * String ids and state names that the pet store view posts to scene nodes and state machines, plus
 * three pet box type keys. The formats with {0} and {1} are filled by string.Format: a box index
 * fills item_{0} and box_price_{0}, so index 2 gives item_2 and box_price_2, and a count and a
 * prefix fill the two extra-state formats.
 */
namespace BRITEVEX.InGameStore.View.PetStore
{
  public class PetStoreConstants
  {
    public const string PopUpRootId = "game";
    public const string ToolTipsId = "pre_store";
    public const string ShowStorePopUpState = "show";
    public const string ClosePopUpButtonId = "closed_btn";
    public const string CoinsTextId = "coins_txt";
    public const string BoxIdFormat = "item_{0}";
    public const string BoxPriceTextIdFormat = "box_price_{0}";
    public const string BoxHideState = "hide";
    public const string BoxOpenState = "down";
    public const string BoxIdleState = "up";
    public const string BoxIdleContinueState = "up_continue";
    public const string BoxDefaultState = "default";
    public const string BoxDefaultContinueState = "default_continue";
    public const string GemsOfferDefaultState = "default";
    public const string GemsOfferShowState = "special_offer";
    public const string GemsOfferYesButtonId = "btn_yes";
    public const string GemsOfferPriceId = "price_gems";
    public const string GemsOfferNoButtonId = "btn_ill_miss_out";
    public const string NoCoinsToolTipState = "no_coins";
    /// <summary>
    /// The prefix argument {1} is printed first, so formatting 3 with plus_extra gives
    /// plus_extra_3.
    /// </summary>
    public const string BoxHaveExtraStateFormat = "{1}_{0}";
    /// <summary>
    /// Takes only the count, so 3 gives 3_items.
    /// </summary>
    public const string BoxWithoutExtraStateFormat = "{0}_items";
    public const string BoxPlusExtraPrefix = "plus_extra";
    public const string BoxMissedExtraPrefix = "missed";
    public const string ContinuePurchaseButtonId = "btn_backToGame";
    public const string StoreStateMachineId = "store";
    public const string StoreHideState = "default";
    public const string BunnyBoxType = "happy_paws_box_bunny";
    public const string CatBoxType = "happy_paws_box_cat";
    public const string DogBoxType = "happy_paws_box_dog";
    public const string CompleteTimerId = "timer";
    public const string PlayTimerState = "play";
  }
}
