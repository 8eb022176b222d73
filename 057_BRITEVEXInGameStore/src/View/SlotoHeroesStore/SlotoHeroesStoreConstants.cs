/*
 * Holds the scene node ids and state-machine event names that the store popup and its box buttons
 * use to look up nodes and drive their animations. The format strings are filled in at run time:
 * the box ids with a slot index, and the item state names with item counts and an extra-item
 * prefix. Several event names share the same value but post to different state machines. For
 * example, "default" is used by the close-button parent, the gems-offer tooltip and the store
 * items machine.
 */
namespace BRITEVEX.InGameStore.View.SlotoHeroesStore
{
    public class SlotoHeroesStoreConstants
    {
        public const string PopUpRootId = "game";
        public const string ToolTipsId = "pre_store";
        public const string ShowStorePopUpState = "show";
        public const string HideStorePopUpState = "hide";
        public const string ClosePopUpButtonId = "closed_btn";
        public const string ClosePopUpParentButtonId = "button_view";
        public const string ClosePopUpParentButtonDefaultState = "default";
        public const string ClosePopUpParentButtonCloseState = "close";
        public const string CoinsTextId = "coins_txt";
        /// <summary>
        /// Filled with the box's art slot index, so slot 2 becomes "item_2"; BoxViewIdFormat gives
        /// "box_2_view" for the same slot.
        /// </summary>
        public const string BoxIdFormat = "item_{0}";
        public const string BoxPriceTextId = "box_price";
        public const string BoxViewIdFormat = "box_{0}_view";
        public const string BuyButtonId = "btn_buy_bundle";
        /// <summary>
        /// Put in front of a box state name for coming-soon slots, so the idle state "up" becomes
        /// "box_coming_soon_up".
        /// </summary>
        public const string ComingSoonPrefix = "box_coming_soon_";

        public const string BuyButtonDownState = "buy_btn_down";
        public const string BoxViewSilverLionAnimState = "slotoheroes_silverlion_anim";
        public const string BoxViewSilverLionStaticState = "slotoheroes_silverlion";
        public const string BoxComingSoonState = "box_coming_soon";

        public const string BoxHideState = "hidden";
        public const string BoxOpenState = "down";
        public const string BoxIdleState = "up";
        public const string GemsOfferDefaultState = "default";
        public const string GemsOfferShowState = "special_offer";
        public const string GemsOfferYesButtonId = "btn_yes";
        public const string GemsOfferPriceId = "price_gems";
        public const string GemsOfferNoButtonId = "btn_ill_miss_out";
        public const string NoCoinsToolTipState = "no_coins";

        /// <summary>
        /// Argument 0 is the count of normal items and argument 1 is the extra prefix, so 3 items
        /// with a missed extra give "missed_3" and with a received extra give "plus_extra_3".
        /// </summary>
        public const string BoxHaveExtraStateFormat = "{1}_{0}";
        /// <summary>
        /// Used when the box held no extra items, for example "4_items" for four normal items.
        /// </summary>
        public const string BoxWithoutExtraStateFormat = "{0}_items";
        public const string BoxPlusExtraPrefix = "plus_extra";
        public const string BoxMissedExtraPrefix = "missed";

        public const string ContinuePurchaseButtonId = "btn_backToGame";

        public const string StoreStateMachineId = "store";
        public const string StoreHideState = "default";

        public const string CompleteTimerId = "timer";
        public const string PlayTimerState = "play";
    }
}
