/*
 * Each public method here drives one node of the popup by handing a single fixed event name to
 * that node's PostStateMachineEvent, and does nothing else: no parameters, no return value, no
 * checks and no state kept between calls. The methods come in groups, one group per node field,
 * and a group's method suffix tells which event name it sends. Wedge fields get events such as
 * "default", "coins", "gems", "cards", "arrow", the jackpot names and the mini-game names. Text
 * fields get a two-method group that picks the coins or gems text. The circle-4 wedge gets jackpot
 * names, each paired with an animated variant, and a last method sends "up" to the button field.
 * Callers choose which method to call and in what order, so what appears depends on the state
 * machine each node carries, not on logic in this class.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Popup {
    public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup, IPresenterView, ICustomizableViewItem {
        /// <summary>
        /// This wedge field's methods send only the four mini-game names. Those same literals are
        /// sent again by every wedge group below, so renaming an event string means editing each
        /// method that sends it: "wolfMiniGame", for example, appears once per wedge field.
        /// </summary>
        public void
        Circle_2wedge_3rewardWedge_WolfMiniGame() {
            // The event name is a string literal passed as is. The node is matched by the text
            // alone, so a misspelling here still compiles.
            this._circle_2wedge_3rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_2wedge_3rewardWedge_LionMiniGame() {
            this._circle_2wedge_3rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_2wedge_3rewardWedge_BallinkoHeat() {
            this._circle_2wedge_3rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_2wedge_3rewardWedge_BallinkoClassic() {
            this._circle_2wedge_3rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text fields take their event names from class constants rather than literals. Changing
        /// TextRewardNodeCoinsActionName or TextRewardNodeGemsActionName changes what every text
        /// method in the file sends, for every circle and index at once.
        /// </summary>
        public void
        Circle_2wedge_3rewardTxt_TxtCoins() {
            // Drives only the text field. The matching wedge field is a separate node with its own
            // methods and gets no event from this call.
            this._circle_2wedge_3rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_2wedge_3rewardTxt_TxtGems() {
            this._circle_2wedge_3rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Full event set for one wedge field, thirteen methods: default, coins, gems, cards,
        /// arrow, the animated arrow, minorJp, majorJp, the placeholder and four mini-game names.
        /// Each circle-3 wedge field below repeats exactly these thirteen against its own field,
        /// plus two text methods for its paired text field.
        /// </summary>
        public void
        Circle_2wedge_2rewardWedge_Default() {
            // "default" is just another event name here. Nothing in this class sends it
            // automatically, so a wedge goes back to it only when a caller invokes this method.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_2wedge_2rewardWedge_Coins() {
            // Sends "coins" to the wedge only. Showing a coin amount's label is a separate call to
            // a TxtCoins method on the matching text field.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_2wedge_2rewardWedge_Gems() {
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_2wedge_2rewardWedge_Cards() {
            // "cards" has no text-field counterpart in this file. The text methods only choose
            // between coins and gems.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_2wedge_2rewardWedge_Arrow() {
            // The plain arrow uses a literal, while its animated form below uses a constant. The
            // two are distinct event names, so sending one does not send the other.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_2wedge_2rewardWedge_ArrowAnim() {
            // ArrowAnimationActionName is shared by every wedge group. Changing it changes the
            // animated-arrow event on all wedge fields together.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_2wedge_2rewardWedge_MinorJp() {
            // Inner wedges know only the minorJp and majorJp jackpot names. "grandJp" is sent
            // solely to the circle-4 wedge near the end of the file.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_2wedge_2rewardWedge_MajorJp() {
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_2wedge_2rewardWedge_PlaceholderReward() {
            // The placeholder event name comes from RewardPlaceHolderActionName, shared by every
            // wedge field's PlaceholderReward method.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_2wedge_2rewardWedge_WolfMiniGame() {
            // The four mini-game methods of this group send the same literals as the first group
            // in the file, but they reach a different field, _circle_2wedge_2rewardWedge.
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_2wedge_2rewardWedge_LionMiniGame() {
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_2wedge_2rewardWedge_BallinkoHeat() {
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_2wedge_2rewardWedge_BallinkoClassic() {
            this._circle_2wedge_2rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 2 of circle 2. It sends the same two constants as every other text
        /// pair, differing only in the target field.
        /// </summary>
        public void
        Circle_2wedge_2rewardTxt_TxtCoins() {
            this._circle_2wedge_2rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_2wedge_2rewardTxt_TxtGems() {
            this._circle_2wedge_2rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Circle-3 wedge fields run from index 7 down to 0. Each group touches only the field
        /// whose index is in its method name, so driving wedge 5 to gems means calling
        /// Circle_3wedge_5rewardWedge_Gems and nothing else.
        /// </summary>
        public void
        Circle_3wedge_7rewardWedge_Default() {
            // Same "default" literal as the circle-2 groups. The circle number lives only in the
            // field name, never in the event string.
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_7rewardWedge_Coins() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_7rewardWedge_Gems() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_7rewardWedge_Cards() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_7rewardWedge_Arrow() {
            // As in every group, the static and animated arrow events are two separate methods. A
            // caller wanting the animated form must call ArrowAnim rather than Arrow.
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_7rewardWedge_ArrowAnim() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_7rewardWedge_MinorJp() {
            // Same minorJp literal that the circle-4 wedge uses for its static minor jackpot. The
            // circle-4 field's animated form, "anim_minor_jp", is never sent to an inner wedge.
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_7rewardWedge_MajorJp() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_7rewardWedge_PlaceholderReward() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_7rewardWedge_WolfMiniGame() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_7rewardWedge_LionMiniGame() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_7rewardWedge_BallinkoHeat() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_7rewardWedge_BallinkoClassic() {
            this._circle_3wedge_7rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for wedge index 7. Wedge and text are driven independently, so the wedge may
        /// show gems while the text still holds the coins event unless both are called.
        /// </summary>
        public void
        Circle_3wedge_7rewardTxt_TxtCoins() {
            this._circle_3wedge_7rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_7rewardTxt_TxtGems() {
            this._circle_3wedge_7rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 6 group: same thirteen wedge events, sent to _circle_3wedge_6rewardWedge.
        /// </summary>
        public void
        Circle_3wedge_6rewardWedge_Default() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_6rewardWedge_Coins() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_6rewardWedge_Gems() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_6rewardWedge_Cards() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_6rewardWedge_Arrow() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_6rewardWedge_ArrowAnim() {
            // The animated arrow goes through the shared constant, like the other ArrowAnim
            // methods.
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_6rewardWedge_MinorJp() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_6rewardWedge_MajorJp() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_6rewardWedge_PlaceholderReward() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_6rewardWedge_WolfMiniGame() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_6rewardWedge_LionMiniGame() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_6rewardWedge_BallinkoHeat() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_6rewardWedge_BallinkoClassic() {
            this._circle_3wedge_6rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 6.
        /// </summary>
        public void
        Circle_3wedge_6rewardTxt_TxtCoins() {
            this._circle_3wedge_6rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_6rewardTxt_TxtGems() {
            this._circle_3wedge_6rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 5 group. Calling Circle_3wedge_5rewardWedge_Gems and then
        /// Circle_3wedge_5rewardTxt_TxtGems sends "gems" to the wedge field and the gems text
        /// constant to the paired text field, which are two independent events on two nodes.
        /// </summary>
        public void
        Circle_3wedge_5rewardWedge_Default() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_5rewardWedge_Coins() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_5rewardWedge_Gems() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_5rewardWedge_Cards() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_5rewardWedge_Arrow() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_5rewardWedge_ArrowAnim() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_5rewardWedge_MinorJp() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_5rewardWedge_MajorJp() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_5rewardWedge_PlaceholderReward() {
            // Placeholder through the shared constant, so all placeholder methods stay in step
            // when it changes.
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_5rewardWedge_WolfMiniGame() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_5rewardWedge_LionMiniGame() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_5rewardWedge_BallinkoHeat() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_5rewardWedge_BallinkoClassic() {
            this._circle_3wedge_5rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 5.
        /// </summary>
        public void
        Circle_3wedge_5rewardTxt_TxtCoins() {
            this._circle_3wedge_5rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_5rewardTxt_TxtGems() {
            this._circle_3wedge_5rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 4 group. Nothing in this class resets a node, so undoing an earlier event such as
        /// "coins" is left to whatever event the caller sends next, for instance this group's
        /// Default.
        /// </summary>
        public void
        Circle_3wedge_4rewardWedge_Default() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_4rewardWedge_Coins() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_4rewardWedge_Gems() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_4rewardWedge_Cards() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_4rewardWedge_Arrow() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_4rewardWedge_ArrowAnim() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        /// <summary>
        /// Jackpot events for index 4 use the same two camel-case literals as every other inner
        /// wedge.
        /// </summary>
        public void
        Circle_3wedge_4rewardWedge_MinorJp() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_4rewardWedge_MajorJp() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_4rewardWedge_PlaceholderReward() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_4rewardWedge_WolfMiniGame() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_4rewardWedge_LionMiniGame() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_4rewardWedge_BallinkoHeat() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_4rewardWedge_BallinkoClassic() {
            this._circle_3wedge_4rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 4.
        /// </summary>
        public void
        Circle_3wedge_4rewardTxt_TxtCoins() {
            this._circle_3wedge_4rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_4rewardTxt_TxtGems() {
            this._circle_3wedge_4rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 3 group, same event set. Only the field differs from the neighbouring groups, so a
        /// copy-edit that leaves an old field name in one method would send that event to the wrong
        /// wedge.
        /// </summary>
        public void
        Circle_3wedge_3rewardWedge_Default() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_3rewardWedge_Coins() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_3rewardWedge_Gems() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_3rewardWedge_Cards() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_3rewardWedge_Arrow() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_3rewardWedge_ArrowAnim() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_3rewardWedge_MinorJp() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_3rewardWedge_MajorJp() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_3rewardWedge_PlaceholderReward() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        /// <summary>
        /// Mini-game literals for index 3 match those of every other wedge group character for
        /// character.
        /// </summary>
        public void
        Circle_3wedge_3rewardWedge_WolfMiniGame() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_3rewardWedge_LionMiniGame() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_3rewardWedge_BallinkoHeat() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_3rewardWedge_BallinkoClassic() {
            this._circle_3wedge_3rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 3.
        /// </summary>
        public void
        Circle_3wedge_3rewardTxt_TxtCoins() {
            this._circle_3wedge_3rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_3rewardTxt_TxtGems() {
            this._circle_3wedge_3rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 2 of circle 3, not to be confused with Circle_2wedge_2 above, which is a different
        /// field with its own group. Each method is a one-line wrapper that keeps the event strings
        /// inside this class, so outside code picks a look by method name rather than by string.
        /// </summary>
        public void
        Circle_3wedge_2rewardWedge_Default() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_2rewardWedge_Coins() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_2rewardWedge_Gems() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_2rewardWedge_Cards() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_2rewardWedge_Arrow() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_2rewardWedge_ArrowAnim() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_2rewardWedge_MinorJp() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_2rewardWedge_MajorJp() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_2rewardWedge_PlaceholderReward() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_2rewardWedge_WolfMiniGame() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_2rewardWedge_LionMiniGame() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_2rewardWedge_BallinkoHeat() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_2rewardWedge_BallinkoClassic() {
            this._circle_3wedge_2rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 2 of circle 3.
        /// </summary>
        public void
        Circle_3wedge_2rewardTxt_TxtCoins() {
            this._circle_3wedge_2rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_2rewardTxt_TxtGems() {
            this._circle_3wedge_2rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 1 group, same thirteen wedge events plus a text pair.
        /// </summary>
        public void
        Circle_3wedge_1rewardWedge_Default() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_1rewardWedge_Coins() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_1rewardWedge_Gems() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_1rewardWedge_Cards() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_1rewardWedge_Arrow() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_1rewardWedge_ArrowAnim() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_1rewardWedge_MinorJp() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_1rewardWedge_MajorJp() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_1rewardWedge_PlaceholderReward() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_1rewardWedge_WolfMiniGame() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_1rewardWedge_LionMiniGame() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_1rewardWedge_BallinkoHeat() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_1rewardWedge_BallinkoClassic() {
            this._circle_3wedge_1rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 1.
        /// </summary>
        public void
        Circle_3wedge_1rewardTxt_TxtCoins() {
            this._circle_3wedge_1rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_1rewardTxt_TxtGems() {
            this._circle_3wedge_1rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// Index 0 group: the lowest circle-3 wedge, same event set as indices 1 to 7.
        /// </summary>
        public void
        Circle_3wedge_0rewardWedge_Default() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("default");
        }
        
        public void
        Circle_3wedge_0rewardWedge_Coins() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("coins");
        }
        
        public void
        Circle_3wedge_0rewardWedge_Gems() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("gems");
        }
        
        public void
        Circle_3wedge_0rewardWedge_Cards() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("cards");
        }
        
        public void
        Circle_3wedge_0rewardWedge_Arrow() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("arrow");
        }
        
        public void
        Circle_3wedge_0rewardWedge_ArrowAnim() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
        }
        
        public void
        Circle_3wedge_0rewardWedge_MinorJp() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_3wedge_0rewardWedge_MajorJp() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_3wedge_0rewardWedge_PlaceholderReward() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
        }
        
        public void
        Circle_3wedge_0rewardWedge_WolfMiniGame() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("wolfMiniGame");
        }
        
        public void
        Circle_3wedge_0rewardWedge_LionMiniGame() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("lionMiniGame");
        }
        
        public void
        Circle_3wedge_0rewardWedge_BallinkoHeat() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("ballinkoHeat");
        }
        
        public void
        Circle_3wedge_0rewardWedge_BallinkoClassic() {
            this._circle_3wedge_0rewardWedge.PostStateMachineEvent("ballinkoClassic");
        }
        
        /// <summary>
        /// Text pair for index 0, the last text field driven in this file.
        /// </summary>
        public void
        Circle_3wedge_0rewardTxt_TxtCoins() {
            this._circle_3wedge_0rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
        }
        
        public void
        Circle_3wedge_0rewardTxt_TxtGems() {
            this._circle_3wedge_0rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
        }
        
        /// <summary>
        /// The circle-4 wedge has its own event set of three jackpot tiers, each with a static and
        /// an animated method. Static names are camel case, as on the inner wedges, while animated
        /// names are snake case with an anim_ prefix. For example, "minorJp" and "anim_minor_jp"
        /// are separate strings, and neither method sends the other.
        /// </summary>
        public void
        Circle_4wedge_0rewardWedge_MinorJp() {
            this._circle_4wedge_0rewardWedge.PostStateMachineEvent("minorJp");
        }
        
        public void
        Circle_4wedge_0rewardWedge_AnimMinorJp() {
            // Animated minor jackpot. Its string is a literal and is not shared with any constant,
            // unlike the inner wedges' animated arrow.
            this._circle_4wedge_0rewardWedge.PostStateMachineEvent("anim_minor_jp");
        }
        
        public void
        Circle_4wedge_0rewardWedge_MajorJp() {
            this._circle_4wedge_0rewardWedge.PostStateMachineEvent("majorJp");
        }
        
        public void
        Circle_4wedge_0rewardWedge_AnimMajorJp() {
            // Animated major jackpot, sent only to this circle-4 field.
            this._circle_4wedge_0rewardWedge.PostStateMachineEvent("anim_major_jp");
        }
        
        public void
        Circle_4wedge_0rewardWedge_GrandJp() {
            // The only place "grandJp" is sent. No inner wedge group has a grand jackpot method.
            this._circle_4wedge_0rewardWedge.PostStateMachineEvent("grandJp");
        }
        
        public void
        Circle_4wedge_0rewardWedge_AnimGrandJp() {
            // Animated grand jackpot. Its naming follows the anim_ pattern of the two methods
            // above.
            this._circle_4wedge_0rewardWedge.PostStateMachineEvent("anim_grand_jp");
        }
        
        /// <summary>
        /// The button field is cast to ControlNode before the event is posted. A direct cast throws
        /// InvalidCastException at run time if the field holds any other node type, rather than
        /// skipping the event. "up" is the only button event sent in this file.
        /// </summary>
        public void
        Btn_Up() {
            ((ControlNode)this._btn).PostStateMachineEvent("up");
        }
    }
}
