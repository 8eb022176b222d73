/*
 * Forwards named events to the state machines of the wheel popup's visual nodes, with one public
 * method per node and event, so callers choose a look by calling a method instead of passing a
 * string. The first circle has nine wedges numbered 0 to 8, and each has a reward wedge node
 * taking thirteen events and a reward text node taking two. The colour rim takes three events, and
 * the second circle exposes only its wedge 1, with eleven events. Each method makes one call on
 * one field and keeps no state of its own, so the node's state machine alone decides the current
 * look and what a repeated or out-of-order event does. Most event names are inline string
 * literals. The arrow-animation, placeholder-reward and both text events come from named constants
 * of the class, so changing one of those constants changes what every wedge receives.
 */
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup, IPresenterView, ICustomizableViewItem
    {
	    #region ActionWheel
        /// <summary>
        /// Methods in this region run from wedge 8 down to wedge 0, fifteen per wedge: thirteen for
        /// the reward wedge node and two for its text node. Nine wedges times fifteen gives 135
        /// methods here. Each posts exactly one event to exactly one node, so switching wedge 8
        /// leaves the other eight wedges and the text nodes as they were. To change several nodes
        /// together, the caller has to make several calls.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_Default() {
            // The literal is passed to the node as written, so a change in spelling or case
            // changes which event the state machine receives, and it must then be made in every
            // wedge that uses the same literal.
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("default");
        }
        /// <summary>
        /// The reward-type events coins, gems and cards are posted the same way. Posting one does
        /// not reset the text node, which callers switch separately through the TxtCoins and
        /// TxtGems methods.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_Coins() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_8rewardWedge_Gems() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_8rewardWedge_Cards() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("cards");
        }
        /// <summary>
        /// The static arrow look and the arrow animation are separate events. This one sends the
        /// literal arrow, while ArrowAnim sends a class constant, so renaming one of them leaves
        /// the other as it is.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_Arrow() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("arrow");
        }
        /// <summary>
        /// Unlike its neighbours, this event name comes from a class constant rather than a
        /// literal, so every wedge on both circles that calls its ArrowAnim method receives
        /// whatever that constant holds.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_ArrowAnim() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_8rewardWedge_MinorJp() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_8rewardWedge_MajorJp() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("majorJp");
        }
        /// <summary>
        /// The placeholder event also comes from a class constant, shared by all nine first-circle
        /// wedges and by the second circle's wedge, so they always receive the same event name for
        /// this look.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_PlaceholderReward() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        /// <summary>
        /// The wolf and lion mini-game events are sent to both circles, but only first-circle
        /// wedges also have the two Ballinko events.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_WolfMiniGame() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_8rewardWedge_LionMiniGame() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        /// <summary>
        /// The Ballinko heat and classic events exist only in this region, on all nine first-circle
        /// wedges. The second circle has no matching methods.
        /// </summary>
        public void Circle_1wedge_8rewardWedge_BallinkoHeat() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_8rewardWedge_BallinkoClassic() {
            _circle_1wedge_8rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        /// <summary>
        /// The text node is a separate field from the wedge node beside it, and its own state
        /// machine receives only the two text events. Coins on the wedge and coins on the text are
        /// set by two independent calls.
        /// </summary>
        public void Circle_1wedge_8rewardTxt_TxtCoins() {
            _circle_1wedge_8rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        /// <summary>
        /// Both text events use class constants, so the text nodes of all nine wedges switch
        /// between the same two event names together if those constants change.
        /// </summary>
        public void Circle_1wedge_8rewardTxt_TxtGems() {
            _circle_1wedge_8rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 7 sends the same fifteen event names as wedge 8, in the same order, to its own two
        /// fields. A change made to one wedge has to be repeated on the others to keep all nine
        /// matching.
        /// </summary>
        public void Circle_1wedge_7rewardWedge_Default() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_7rewardWedge_Coins() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_7rewardWedge_Gems() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_7rewardWedge_Cards() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_7rewardWedge_Arrow() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_7rewardWedge_ArrowAnim() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_7rewardWedge_MinorJp() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_7rewardWedge_MajorJp() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_7rewardWedge_PlaceholderReward() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_7rewardWedge_WolfMiniGame() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_7rewardWedge_LionMiniGame() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_7rewardWedge_BallinkoHeat() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_7rewardWedge_BallinkoClassic() {
            _circle_1wedge_7rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        /// <summary>
        /// The text methods for wedge 7 again use the shared constants rather than literals,
        /// matching wedge 8 and every lower wedge.
        /// </summary>
        public void Circle_1wedge_7rewardTxt_TxtCoins() {
            _circle_1wedge_7rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_7rewardTxt_TxtGems() {
            _circle_1wedge_7rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 6 follows the same pattern. Its methods differ from wedge 7's only in the field
        /// they reach, so a call here cannot affect wedges 7 or 8.
        /// </summary>
        public void Circle_1wedge_6rewardWedge_Default() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_6rewardWedge_Coins() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_6rewardWedge_Gems() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_6rewardWedge_Cards() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_6rewardWedge_Arrow() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_6rewardWedge_ArrowAnim() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_6rewardWedge_MinorJp() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_6rewardWedge_MajorJp() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_6rewardWedge_PlaceholderReward() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_6rewardWedge_WolfMiniGame() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_6rewardWedge_LionMiniGame() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_6rewardWedge_BallinkoHeat() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_6rewardWedge_BallinkoClassic() {
            _circle_1wedge_6rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        /// <summary>
        /// The wedge 6 text node receives the two shared text constants, like the text nodes of the
        /// other wedges.
        /// </summary>
        public void Circle_1wedge_6rewardTxt_TxtCoins() {
            _circle_1wedge_6rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_6rewardTxt_TxtGems() {
            _circle_1wedge_6rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 5 begins the second half of the first circle. Its fifteen methods mirror those
        /// above, so the thirteen-plus-two split per wedge holds here as well.
        /// </summary>
        public void Circle_1wedge_5rewardWedge_Default() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_5rewardWedge_Coins() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_5rewardWedge_Gems() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_5rewardWedge_Cards() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_5rewardWedge_Arrow() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_5rewardWedge_ArrowAnim() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_5rewardWedge_MinorJp() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_5rewardWedge_MajorJp() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_5rewardWedge_PlaceholderReward() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_5rewardWedge_WolfMiniGame() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_5rewardWedge_LionMiniGame() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_5rewardWedge_BallinkoHeat() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_5rewardWedge_BallinkoClassic() {
            _circle_1wedge_5rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        public void Circle_1wedge_5rewardTxt_TxtCoins() {
            _circle_1wedge_5rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_5rewardTxt_TxtGems() {
            _circle_1wedge_5rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 4 has the same thirteen reward wedge events, eleven as literals and two as class
        /// constants, posted to its own reward wedge field.
        /// </summary>
        public void Circle_1wedge_4rewardWedge_Default() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_4rewardWedge_Coins() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_4rewardWedge_Gems() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_4rewardWedge_Cards() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_4rewardWedge_Arrow() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_4rewardWedge_ArrowAnim() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_4rewardWedge_MinorJp() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_4rewardWedge_MajorJp() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_4rewardWedge_PlaceholderReward() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_4rewardWedge_WolfMiniGame() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_4rewardWedge_LionMiniGame() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_4rewardWedge_BallinkoHeat() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_4rewardWedge_BallinkoClassic() {
            _circle_1wedge_4rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        public void Circle_1wedge_4rewardTxt_TxtCoins() {
            _circle_1wedge_4rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_4rewardTxt_TxtGems() {
            _circle_1wedge_4rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 3 reuses the event set unchanged. The wedge number appears only in the field name,
        /// which is how each method reaches one node out of the nine.
        /// </summary>
        public void Circle_1wedge_3rewardWedge_Default() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_3rewardWedge_Coins() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_3rewardWedge_Gems() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_3rewardWedge_Cards() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_3rewardWedge_Arrow() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_3rewardWedge_ArrowAnim() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_3rewardWedge_MinorJp() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_3rewardWedge_MajorJp() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_3rewardWedge_PlaceholderReward() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_3rewardWedge_WolfMiniGame() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_3rewardWedge_LionMiniGame() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_3rewardWedge_BallinkoHeat() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_3rewardWedge_BallinkoClassic() {
            _circle_1wedge_3rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        public void Circle_1wedge_3rewardTxt_TxtCoins() {
            _circle_1wedge_3rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_3rewardTxt_TxtGems() {
            _circle_1wedge_3rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 2 repeats the set. Since nothing is stored here, calling Default after any reward
        /// method simply posts default, and whether that restores the look is left to the node's
        /// state machine.
        /// </summary>
        public void Circle_1wedge_2rewardWedge_Default() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_2rewardWedge_Coins() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_2rewardWedge_Gems() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_2rewardWedge_Cards() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_2rewardWedge_Arrow() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_2rewardWedge_ArrowAnim() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_2rewardWedge_MinorJp() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_2rewardWedge_MajorJp() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_2rewardWedge_PlaceholderReward() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_2rewardWedge_WolfMiniGame() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_2rewardWedge_LionMiniGame() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_2rewardWedge_BallinkoHeat() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_2rewardWedge_BallinkoClassic() {
            _circle_1wedge_2rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        public void Circle_1wedge_2rewardTxt_TxtCoins() {
            _circle_1wedge_2rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_2rewardTxt_TxtGems() {
            _circle_1wedge_2rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 1 of the first circle has the Ballinko events, unlike wedge 1 of the second circle
        /// in the CylinderTop region, which is a different field with a smaller set.
        /// </summary>
        public void Circle_1wedge_1rewardWedge_Default() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_1rewardWedge_Coins() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_1rewardWedge_Gems() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_1rewardWedge_Cards() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_1rewardWedge_Arrow() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_1rewardWedge_ArrowAnim() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_1rewardWedge_MinorJp() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_1rewardWedge_MajorJp() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_1rewardWedge_PlaceholderReward() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_1rewardWedge_WolfMiniGame() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_1rewardWedge_LionMiniGame() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_1rewardWedge_BallinkoHeat() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_1rewardWedge_BallinkoClassic() {
            _circle_1wedge_1rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        /// <summary>
        /// The text methods for wedge 1 post the same shared constants to their own text field as
        /// the other wedges do.
        /// </summary>
        public void Circle_1wedge_1rewardTxt_TxtCoins() {
            _circle_1wedge_1rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        public void Circle_1wedge_1rewardTxt_TxtGems() {
            _circle_1wedge_1rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        /// <summary>
        /// Wedge 0 is the last of the nine, which makes the numbering zero-based: wedges 0 through
        /// 8 give the 135 methods counted at the top of this region.
        /// </summary>
        public void Circle_1wedge_0rewardWedge_Default() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_1wedge_0rewardWedge_Coins() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_1wedge_0rewardWedge_Gems() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_1wedge_0rewardWedge_Cards() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_1wedge_0rewardWedge_Arrow() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("arrow");
        }
        public void Circle_1wedge_0rewardWedge_ArrowAnim() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_1wedge_0rewardWedge_MinorJp() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_1wedge_0rewardWedge_MajorJp() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("majorJp");
        }
        public void Circle_1wedge_0rewardWedge_PlaceholderReward() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_1wedge_0rewardWedge_WolfMiniGame() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        public void Circle_1wedge_0rewardWedge_LionMiniGame() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        public void Circle_1wedge_0rewardWedge_BallinkoHeat() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        public void Circle_1wedge_0rewardWedge_BallinkoClassic() {
            _circle_1wedge_0rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        /// <summary>
        /// The text node for wedge 0 is the last of nine text fields, each driven only by the two
        /// shared text constants.
        /// </summary>
        public void Circle_1wedge_0rewardTxt_TxtCoins() {
            _circle_1wedge_0rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        /// <summary>
        /// This is the final text method of the region. No first-circle method touches the colour
        /// rim or the second circle.
        /// </summary>
        public void Circle_1wedge_0rewardTxt_TxtGems() {
            _circle_1wedge_0rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        #endregion
    	#region ColorRim
        /// <summary>
        /// The rim has its own field and three events: minor, major and grand. They are separate
        /// from the wedge events minorJp and majorJp, so the rim and a wedge are changed by
        /// separate calls.
        /// </summary>
        public void ColorRim_Minor() {
            _colorRim.PostStateMachineEvent("minor");
        }
        /// <summary>
        /// Posting major does not clear minor in any code here. Any switch between rim looks
        /// happens only inside the rim's state machine.
        /// </summary>
        public void ColorRim_Major() {
            _colorRim.PostStateMachineEvent("major");
        }
        /// <summary>
        /// Grand appears only on the rim. No wedge method on either circle posts a grand event.
        /// </summary>
        public void ColorRim_Grand() {
            _colorRim.PostStateMachineEvent("grand");
        }
        #endregion
    	#region CylinderTop
        /// <summary>
        /// The second circle exposes one wedge, number 1, with eleven events: the first circle's
        /// thirteen minus the two Ballinko events. It has no text node methods, so its reward text,
        /// if any, is not switched through this class.
        /// </summary>
        public void Circle_2wedge_1rewardWedge_Default() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("default");
        }
        public void Circle_2wedge_1rewardWedge_Coins() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("coins");
        }
        public void Circle_2wedge_1rewardWedge_Gems() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("gems");
        }
        public void Circle_2wedge_1rewardWedge_Cards() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("cards");
        }
        public void Circle_2wedge_1rewardWedge_Arrow() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("arrow");
        }
        /// <summary>
        /// This wedge uses the same arrow-animation constant as the first circle, so all ten wedge
        /// nodes that have an ArrowAnim method receive the same event name.
        /// </summary>
        public void Circle_2wedge_1rewardWedge_ArrowAnim() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        public void Circle_2wedge_1rewardWedge_MinorJp() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("minorJp");
        }
        public void Circle_2wedge_1rewardWedge_MajorJp() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("majorJp");
        }
        /// <summary>
        /// The same placeholder constant used by the first circle is posted here, so the name
        /// matches across both circles.
        /// </summary>
        public void Circle_2wedge_1rewardWedge_PlaceholderReward() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        public void Circle_2wedge_1rewardWedge_WolfMiniGame() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        /// <summary>
        /// The lion mini-game is the last event in this set, and the region ends without Ballinko
        /// methods for the second circle.
        /// </summary>
        public void Circle_2wedge_1rewardWedge_LionMiniGame() {
            _circle_2wedge_1rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        #endregion
    }
}
