/*
 * Sets what each circle 2 wedge shows by posting a named event to that wedge's scene nodes, with
 * one public method per wedge and event. Each wedge has two nodes held in fields. The rewardWedge
 * node takes events named for a reward kind, such as coins, gems, cards, arrow, minorJp, majorJp,
 * wolfMiniGame or ballinkoHeat. The rewardTxt node takes only a coin event and a gem event. Every
 * method posts one event to one node and does nothing else, keeps no state and returns nothing, so
 * a caller must update a wedge node and its text node with separate calls. No call order is
 * enforced here; what a posted event does is decided by the node's state machine.
 */
namespace BRITEVEX.SagaJackpot.View.Popup
{
	using ContentSystem.Scenes;

	using Monosyne;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;

	using SF.Common.UI;

	using BRITEVEX.Localization.API;
	using BRITEVEX.SagaJackpot.View.Interface;


	using XLog;

	public partial class SagaJackpotWheelMiniGamePopup : SagaJackpotPopupBase, ISagaJackpotWheelMiniGamePopup
	{
		/// <summary>
		/// Changes only _circle_2wedge_1rewardWedge. It leaves wedge 1's text node and every other
		/// wedge untouched.
		/// </summary>
		public void Circle_2wedge_1rewardWedge_BallinkoHeat()
		{
			// The event name is a string literal, so the compiler never checks it against the
			// state machine. It must stay spelled exactly as the node's state machine expects.
			_circle_2wedge_1rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		/// <summary>
		/// Posts to the same node as BallinkoHeat. Which state wins after calling both is decided
		/// by the state machine's transitions, not by this class.
		/// </summary>
		public void Circle_2wedge_1rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_1rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		/// <summary>
		/// Targets the text node, not the wedge node. It passes the shared
		/// TextRewardNodeCoinsActionName constant instead of a literal, so every rewardTxt coin
		/// method stays in step when that value changes.
		/// </summary>
		public void Circle_2wedge_1rewardTxt_TxtCoins()
		{
			_circle_2wedge_1rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		/// <summary>
		/// Only the event name is passed. No amount or value goes with it, so this call just
		/// selects a state on the text node.
		/// </summary>
		public void Circle_2wedge_1rewardTxt_TxtGems()
		{
			_circle_2wedge_1rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Starts wedge 0's methods. For example, to show wedge 0 as a gem reward with gem text, a
		/// caller posts Circle_2wedge_0rewardWedge_Gems() and then
		/// Circle_2wedge_0rewardTxt_TxtGems(). Each call changes only its own field's node.
		/// </summary>
		public void Circle_2wedge_0rewardWedge_Default()
		{
			// "default" is just one event among the rest. Whether it undoes earlier events depends
			// on the state machine's transitions.
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_0rewardWedge_Coins()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_0rewardWedge_Gems()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_0rewardWedge_Cards()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("cards");
		}
		/// <summary>
		/// "arrow" and the ArrowAnim event below are separate event names posted to the same node.
		/// Posting one does not imply the other.
		/// </summary>
		public void Circle_2wedge_0rewardWedge_Arrow()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_0rewardWedge_ArrowAnim()
		{
			// Uses the ArrowAnimationActionName constant, not a literal. Every wedge's ArrowAnim
			// method posts that same value, so changing the constant changes all of them at once.
			_circle_2wedge_0rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		/// <summary>
		/// minorJp and majorJp are distinct events on the same node, so a caller picks the tier by
		/// choosing the method.
		/// </summary>
		public void Circle_2wedge_0rewardWedge_MinorJp()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_0rewardWedge_MajorJp()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("majorJp");
		}
		/// <summary>
		/// Posts RewardPlaceHolderActionName, the constant that every PlaceholderReward method in
		/// this class shares.
		/// </summary>
		public void Circle_2wedge_0rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		/// <summary>
		/// The mini game events only change the node's state. Nothing here starts or tracks a mini
		/// game.
		/// </summary>
		public void Circle_2wedge_0rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_0rewardWedge_LionMiniGame()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_0rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_0rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_0rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		/// <summary>
		/// Wedge 0's text node is a separate field from its wedge node. Posting coins to the wedge
		/// node leaves this node's state as it was.
		/// </summary>
		public void Circle_2wedge_0rewardTxt_TxtCoins()
		{
			_circle_2wedge_0rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_0rewardTxt_TxtGems()
		{
			_circle_2wedge_0rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// After wedge 0 the methods run from wedge 11 downward. The number in the method name and
		/// its field pick the node, not the method's position here.
		/// </summary>
		public void Circle_2wedge_11rewardWedge_Default()
		{
			// Posts to _circle_2wedge_11rewardWedge. When a block is copied for another wedge, the
			// method name and the field must both be changed. A mismatched pair still compiles but
			// posts to the wrong node.
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_11rewardWedge_Coins()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_11rewardWedge_Gems()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_11rewardWedge_Cards()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_11rewardWedge_Arrow()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_11rewardWedge_ArrowAnim()
		{
			// Posts the same shared constant as wedge 0's ArrowAnim, so both wedges receive an
			// identical event name.
			_circle_2wedge_11rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_11rewardWedge_MinorJp()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_11rewardWedge_MajorJp()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_11rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_11rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_11rewardWedge_LionMiniGame()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_11rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_11rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_11rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		/// <summary>
		/// Posts to wedge 11's text node through the shared coin constant. It changes no wedge
		/// node.
		/// </summary>
		public void Circle_2wedge_11rewardTxt_TxtCoins()
		{
			_circle_2wedge_11rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_11rewardTxt_TxtGems()
		{
			_circle_2wedge_11rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 10's wedge-node methods take the same thirteen events as wedges 0 and 4 to 11:
		/// default, coins, gems, cards, arrow, ArrowAnim, minorJp, majorJp, PlaceholderReward,
		/// wolfMiniGame, lionMiniGame, ballinkoHeat and ballinkoClassic.
		/// </summary>
		public void Circle_2wedge_10rewardWedge_Default()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_10rewardWedge_Coins()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_10rewardWedge_Gems()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_10rewardWedge_Cards()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_10rewardWedge_Arrow()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_10rewardWedge_ArrowAnim()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_10rewardWedge_MinorJp()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_10rewardWedge_MajorJp()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_10rewardWedge_PlaceholderReward()
		{
			// Adding a new placeholder behaviour means changing RewardPlaceHolderActionName, not
			// this method. The method only forwards the constant.
			_circle_2wedge_10rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_10rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_10rewardWedge_LionMiniGame()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_10rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_10rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_10rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		public void Circle_2wedge_10rewardTxt_TxtCoins()
		{
			_circle_2wedge_10rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		/// <summary>
		/// Gem text for wedge 10 uses TextRewardNodeGemsActionName, the same constant used for
		/// every other wedge's gem text.
		/// </summary>
		public void Circle_2wedge_10rewardTxt_TxtGems()
		{
			_circle_2wedge_10rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 9 block. Each method maps one-to-one onto an event on _circle_2wedge_9rewardWedge,
		/// so the public surface grows by one method per new event.
		/// </summary>
		public void Circle_2wedge_9rewardWedge_Default()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_9rewardWedge_Coins()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_9rewardWedge_Gems()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_9rewardWedge_Cards()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_9rewardWedge_Arrow()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_9rewardWedge_ArrowAnim()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_9rewardWedge_MinorJp()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_9rewardWedge_MajorJp()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_9rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_9rewardWedge_WolfMiniGame()
		{
			// Posts the literal "wolfMiniGame", which matches the literal posted by the other
			// wedges' WolfMiniGame methods. A state machine renaming that event needs every such
			// literal updated.
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_9rewardWedge_LionMiniGame()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_9rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_9rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_9rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		/// <summary>
		/// Wedge 9's text node takes only the coin and gem events, unlike its wedge node.
		/// </summary>
		public void Circle_2wedge_9rewardTxt_TxtCoins()
		{
			_circle_2wedge_9rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_9rewardTxt_TxtGems()
		{
			_circle_2wedge_9rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 8 block. Two calls in a row, such as Coins then Cards, post two events in that
		/// order, and the resulting state follows the state machine's transitions from the first.
		/// </summary>
		public void Circle_2wedge_8rewardWedge_Default()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_8rewardWedge_Coins()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_8rewardWedge_Gems()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_8rewardWedge_Cards()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_8rewardWedge_Arrow()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_8rewardWedge_ArrowAnim()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_8rewardWedge_MinorJp()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_8rewardWedge_MajorJp()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_8rewardWedge_PlaceholderReward()
		{
			// The placeholder event goes through the constant, while most other wedge events here
			// are literals. Both kinds reach the node in the same way.
			_circle_2wedge_8rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_8rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_8rewardWedge_LionMiniGame()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_8rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_8rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_8rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		public void Circle_2wedge_8rewardTxt_TxtCoins()
		{
			_circle_2wedge_8rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_8rewardTxt_TxtGems()
		{
			_circle_2wedge_8rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 7 block, posting to _circle_2wedge_7rewardWedge and _circle_2wedge_7rewardTxt
		/// only.
		/// </summary>
		public void Circle_2wedge_7rewardWedge_Default()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_7rewardWedge_Coins()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_7rewardWedge_Gems()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_7rewardWedge_Cards()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_7rewardWedge_Arrow()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_7rewardWedge_ArrowAnim()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_7rewardWedge_MinorJp()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_7rewardWedge_MajorJp()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_7rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_7rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_7rewardWedge_LionMiniGame()
		{
			// "lionMiniGame" and "wolfMiniGame" are separate literals, so choosing between them is
			// up to the caller.
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_7rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_7rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_7rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		public void Circle_2wedge_7rewardTxt_TxtCoins()
		{
			_circle_2wedge_7rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_7rewardTxt_TxtGems()
		{
			_circle_2wedge_7rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 6 block. Its wedge node and text node are set independently, so a coin wedge
		/// paired with gem text is possible if callers post that pair.
		/// </summary>
		public void Circle_2wedge_6rewardWedge_Default()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_6rewardWedge_Coins()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_6rewardWedge_Gems()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_6rewardWedge_Cards()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_6rewardWedge_Arrow()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_6rewardWedge_ArrowAnim()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_6rewardWedge_MinorJp()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_6rewardWedge_MajorJp()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_6rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_6rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_6rewardWedge_LionMiniGame()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_6rewardWedge_BallinkoHeat()
		{
			// The two ballinko events are distinct names on the same node, and the method chosen
			// decides which one is posted.
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_6rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_6rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		public void Circle_2wedge_6rewardTxt_TxtCoins()
		{
			_circle_2wedge_6rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_6rewardTxt_TxtGems()
		{
			_circle_2wedge_6rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 5 block, posting to _circle_2wedge_5rewardWedge and _circle_2wedge_5rewardTxt.
		/// </summary>
		public void Circle_2wedge_5rewardWedge_Default()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_5rewardWedge_Coins()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_5rewardWedge_Gems()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_5rewardWedge_Cards()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_5rewardWedge_Arrow()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_5rewardWedge_ArrowAnim()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_5rewardWedge_MinorJp()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_5rewardWedge_MajorJp()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("majorJp");
		}
		public void Circle_2wedge_5rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_5rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_5rewardWedge_LionMiniGame()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_5rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_5rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_5rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		/// <summary>
		/// Coin text for wedge 5, sharing the coin constant with every other wedge's TxtCoins
		/// method.
		/// </summary>
		public void Circle_2wedge_5rewardTxt_TxtCoins()
		{
			_circle_2wedge_5rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_5rewardTxt_TxtGems()
		{
			_circle_2wedge_5rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 4 block. Like the others, each method is a fixed event post with no parameters or
		/// checks.
		/// </summary>
		public void Circle_2wedge_4rewardWedge_Default()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_4rewardWedge_Coins()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_4rewardWedge_Gems()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_4rewardWedge_Cards()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_4rewardWedge_Arrow()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_4rewardWedge_ArrowAnim()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_4rewardWedge_MinorJp()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_4rewardWedge_MajorJp()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("majorJp");
		}
		/// <summary>
		/// Forwards the shared placeholder constant to wedge 4's wedge node.
		/// </summary>
		public void Circle_2wedge_4rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
		public void Circle_2wedge_4rewardWedge_WolfMiniGame()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("wolfMiniGame");
		}
		public void Circle_2wedge_4rewardWedge_LionMiniGame()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("lionMiniGame");
		}
		public void Circle_2wedge_4rewardWedge_BallinkoHeat()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("ballinkoHeat");
		}
		public void Circle_2wedge_4rewardWedge_BallinkoClassic()
		{
			_circle_2wedge_4rewardWedge.PostStateMachineEvent("ballinkoClassic");
		}
		public void Circle_2wedge_4rewardTxt_TxtCoins()
		{
			_circle_2wedge_4rewardTxt.PostStateMachineEvent(TextRewardNodeCoinsActionName);
		}
		public void Circle_2wedge_4rewardTxt_TxtGems()
		{
			_circle_2wedge_4rewardTxt.PostStateMachineEvent(TextRewardNodeGemsActionName);
		}
		/// <summary>
		/// Wedge 3 block, posting to _circle_2wedge_3rewardWedge.
		/// </summary>
		public void Circle_2wedge_3rewardWedge_Default()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("default");
		}
		public void Circle_2wedge_3rewardWedge_Coins()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("coins");
		}
		public void Circle_2wedge_3rewardWedge_Gems()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("gems");
		}
		public void Circle_2wedge_3rewardWedge_Cards()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("cards");
		}
		public void Circle_2wedge_3rewardWedge_Arrow()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("arrow");
		}
		public void Circle_2wedge_3rewardWedge_ArrowAnim()
		{
			// Uses the shared ArrowAnimationActionName, so wedge 3 gets the same arrow animation
			// event as every other wedge's ArrowAnim method.
			_circle_2wedge_3rewardWedge.PostStateMachineEvent(ArrowAnimationActionName);
		}
		public void Circle_2wedge_3rewardWedge_MinorJp()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("minorJp");
		}
		public void Circle_2wedge_3rewardWedge_MajorJp()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent("majorJp");
		}
		/// <summary>
		/// Posts the shared placeholder constant to wedge 3. It changes no other node.
		/// </summary>
		public void Circle_2wedge_3rewardWedge_PlaceholderReward()
		{
			_circle_2wedge_3rewardWedge.PostStateMachineEvent(RewardPlaceHolderActionName);
		}
	}
}
