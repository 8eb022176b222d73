/*
 * Collects the string ids the pet book views search for in the scene, the state names they post to
 * node state machines, and format strings that string.Format fills with a page index, art id or
 * item index. One integer duration sits among them.
 */
namespace BRITEVEX.PetBook.View
{
    public class PetBookUIConstants
    {
        public const string FeatureId = "PetBook";

        #region States

        public const string Default = "default";
        /// <summary>
        /// Posted by both PetBookAttentionButton and PetBookPopup when disabling a button, and
        /// UpState is posted when re-enabling.
        /// </summary>
        public const string DisableState = "dis";
        public const string UpState = "up";
        public const string AnimationState = "anim";
        public const string PlayState = "play";
        public const string AnimProgressFinishState = "progress_complete";

        #endregion

        #region ArtIds

        public const string NextButtonId = "next_btn";
        public const string PrevButtonId = "prev_btn";

        public const string PagesId = "pages";
        public const string CompletionPagesId = "page_completion";

        public const string RulesId = "rules";
        /// <summary>
        /// PetBookInfoPopup.OnShow fills this with the enabled page count minus the minimum page
        /// count.
        /// </summary>
        public const string RulesPageFormat = "rules_{0}";

        public const string PagesCountId = "pages_count";
        public const string PageIndexId = "page_index";

        public const string PopUpRootId = "game";
        /// <summary>
        /// Looked up as a WidgetNode rather than a ButtonNode, because PetBookAttentionButton wraps
        /// it.
        /// </summary>
        public const string ClosePopUpButtonId = "closed_btn";
        public const string InfoButtonId = "info_btn";
        public const string PlayButtonId = "play_now";
        public const string OpenStoreButtonId = "store_btn";

        public const string CoinsTextId = "coins_txt";

        public const string AverageBetTextId = "average_bet_txt";
        #endregion

        #region MiscConstants

        public const int ProgressBarAnimationDuration = 750;
        /// <summary>
        /// Passed as the close button's attention state and posted when a completed page is opened.
        /// </summary>
        public const string ClosePopUpButtonGlowState = "up_page_completed";

        #endregion

        #region InfoPopup

        //ids
        public const string NextInfoButtonId = "next";
        public const string PrevInfoButtonId = "back";
        public const string CloseInfoButtonId = "back_to_game";

        #endregion

        #region Generic

        public const string TransitionState = "transition";
        public const string HideState = "hide";
        public const string NewItemState = "new";
        public const string NewAnimItemState = "new_anim";
        public const string DuplicateItemState = "duplicate";
        public const string DuplicateAnimItemState = "duplicate_anim";

        /// <summary>
        /// The main popup fills this with a page's ArtId, while the info popup fills it with a
        /// plain page index.
        /// </summary>
        public const string PageStateFormat = "page_{0}";
        public const string PageAppearStateFormat = "page_{0}_show";
        /// <summary>
        /// Takes two arguments: first the page, then the item.
        /// </summary>
        public const string ItemArtIdFormat = "page_{0}_item_{1}";

        public const string FreeSpinsCounterFormat = "fs_page_{0}_counter_0";
        public const string FreeSpinsNewCounterFormat = "fs_page_{0}_counter_1";
        public const string FreeSpinsStateMachineId = "free_spins_num_page_{0}";

        public const string DuplicatesMeterFormat = "progress_bar_{0}";

        public const string DuplicatesMeterFinalAnimationId = "bar_end";
        public const string DuplicatesMeterProcessAnimationId = "progress_bg_anim";

        public const string CompleteCountStateMachineFormat = "merit_page_{0}";
        public const string CompleteCountId = "txt_merit";
        public const string CompleteCountSuffixId = "txt_counter";
        /// <summary>
        /// Singular and plural suffix values for a count.
        /// </summary>
        public const string OneMeritCountSuffix = "time";
        public const string ManyMeritsCountSuffix = "times";
        /// <summary>
        /// Same string as Default, and MeritsFirstState equals AnimationState, so posting either
        /// name of a pair reaches the same state.
        /// </summary>
        public const string MeritsHideState = "default";
        public const string MeritsStaticState = "static";
        public const string MeritsFirstState = "anim";
        public const string MeritsUpdateState = "twink";

        /// <summary>
        /// PetBookPopup.OpenCompletedPage fills this with the page's ArtId and posts it to the
        /// page_completion node.
        /// </summary>
        public const string PageCompletionStateFormat = "page_completion_{0}";
        public const string PageDtoCompletedStatus = "COMPLETED";

        public const string PageCompletedGlowFormat = "glow_page_{0}";
        public const string PageCompletedGlowPlayState = "play";
        public const string FlyTwinkIdFormat = "fly_finish_{0}";
        public const string FlyTwinkState = "fly_finish_anim";

        #endregion
    }
}
