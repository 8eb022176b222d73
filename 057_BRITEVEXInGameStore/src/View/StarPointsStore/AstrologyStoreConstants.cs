/*
 * Holds the string IDs the astrology popup uses: scene node IDs for buttons, dialogs, tooltips and
 * text, plus two animation state names. The values must match node names in the scene resource,
 * since the popup finds nodes and maps resources by them. The FT IDs belong to the left dialog and
 * the GM IDs to the right.
 */
namespace BRITEVEX.InGameStore.View.StarPointsStore
{
    public class AstrologyStoreConstants
    {
        /// <summary>
        /// These states are passed to WaitState and ChangeState; the popup writes up, hide and
        /// default as literals instead.
        /// </summary>
        public const string ShowState = "show";
        public const string DisabledState = "dis";

        public const string StoreTopBarBalance = "txt_topBar";

        public const string BlondeGirlStarCoinsToolTipNodeId = "toolTip_activated";
        public const string ActivateGMToolTipNodeId = "toolTip_activatedGM";
        public const string RedGirlToolTipNodeId = "toolTip_girlCalendarActivated";
        public const string ActivateWeekGMToolTipNodeId = "toolTip_girlCalendarActivatedGM";

        public const string GirlsGemsPromoDialogueButtonId = "btn_FT_dialog";
        public const string GameManiaGemsPromoDialogueButtonId = "btn_GM_dialog";

        public const string GirlsGemsButtonId = "btn_funTime";
        public const string GameManiaGemsButtonId = "btn_GMTime";

        public const string LeftExtraPromoXButton = "btn_close_dialogue_FT";
        public const string RightExtraPromoXButton = "btn_close_dialogue_GM"; 

        public const string GirlsConfirmGemsDialogue = "astrology_dialogue_FT";
        public const string GameManiaConfirmGemsDialogue = "astrology_dialogue_GM";

        public const string DialogPlusBtn = "btn_plus";
        public const string DialogMinusBtn = "btn_minus";

        public const string Plus_Minus_Btn_Text = "txt_add";
        /// <summary>
        /// Both dialogs use this same ID, so the popup finds it inside each dialog node.
        /// </summary>
        public const string Plus_Minus_Node = "plus_minus";

        public const string LeftPromo_Minus_Btn = "btn_minus_FT";
        public const string LeftPromo_Plus_Btn = "btn_plus_FT";

        public const string RightPromo_Minus_Btn = "btn_minus_GM";
        public const string RightPromo_Plus_Btn = "btn_plus_GM";
    }
}
