/*
 * Builds a map tooltip that lists up to three rewards, in a pay station, chest or jackpot layout.
 * After construction a caller may switch to the chest holders and states (AsChestTooltip) or post
 * the jackpot state and turn on sound (AsJackPotTooltip), then calls WithRewards. WithRewards
 * drops unsupported rewards, posts a one, two or three prize state, fills each reward's texts and
 * moves its prize node into the next item holder, centred. ShowAnimation and HideAnimation then
 * post the show and hide states of the animation container, plus the sound states when sound is
 * on. The layout methods replace the state actions and holder array that WithRewards reads, so
 * they must run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;
using ContainerNode = Monosyne.Scene.V3.ContainerNode;
using ControlNode = Monosyne.Scene.V3.ControlNode;

namespace BRITEVEX.Adventures.View.Map {
	/// <summary>
	/// Tooltip bound to the scene file named in the attribute; the node fields below are looked up
	/// by id in InitializeComponents and are moved and shown by WithRewards.
	/// </summary>
	[SceneResource("Adventures/Map/scenePayStationTooltip.object")]
	public class AdventuresPayStationTooltip : UIControlV3 {
		/// <summary>
		/// Matches the three item holders of each layout and caps the prize-state index in
		/// WithRewards at 2.
		/// </summary>
		private const int MaxRewardsAmount = 3;
		/// <summary>
		/// Set only by AsJackPotTooltip; when false, ShowAnimation and HideAnimation post no sound
		/// states.
		/// </summary>
		private bool _shouldPlaySound;
		/// <summary>
		/// Maps each supported reward kind to its prize node; both slot card kinds share
		/// _slotoCardsItem.
		/// </summary>
		private readonly Dictionary<AdventuresRewardSkuIdType, ContainerNode> _prizeNodes;
		/// <summary>
		/// Index i shows i + 1 prizes; chosen by layout (pay station in the constructor, chest in
		/// AsChestTooltip).
		/// </summary>
		private Action[] _tooltipAmountStates;
		/// <summary>
		/// A card's stars by its rareness (the star states this tooltip's stars nodes take below).
		/// </summary>
		private static readonly string[] StarStates = { "one_star", "two_stars", "three_stars", "four_stars", "five_stars" };
		/// <summary>
		/// The rewards the tooltip has a prize node for (PreparePrizeNodes).
		/// </summary>
		private static readonly AdventuresRewardSkuIdType[] SupportedRewardSkuIdTypes = {
			AdventuresRewardSkuIdType.Coins,
			AdventuresRewardSkuIdType.StarDice,
			AdventuresRewardSkuIdType.LevelBoom,
			AdventuresRewardSkuIdType.MegaBonanza,
			AdventuresRewardSkuIdType.MiniSlotMachineCard,
			AdventuresRewardSkuIdType.ActivityPointsSlotoCardsMiniGame,
			AdventuresRewardSkuIdType.SicBo,
			AdventuresRewardSkuIdType.JackpotWheelChips,
		};
		/// <summary>
		/// Holders that prize nodes are moved into, one per reward slot in order; replaced by
		/// AsChestTooltip.
		/// </summary>
		private ContainerNode[] _prizeContainers;
		/// <summary>
		/// Posts the show state first, then the sound state only for a jackpot tooltip.
		/// </summary>
		public void ShowAnimation() {
			TooltipAnimContainer_ShowAnim();
			if (_shouldPlaySound) {
				SoundContainer_SoundShow();
			}
		}

		/// <summary>
		/// Posts the sound hide state, if sound is on, before starting the hide state; the returned
		/// task comes from the async post, so callers can await the hide.
		/// </summary>
		public Task HideAnimation() {
			if (_shouldPlaySound) {
				SoundContainer_SoundHide();
			}
			return _tooltipAnimContainer.PostStateMachineEventAsync("hideAnim");
		}

		/// <summary>
		/// The body reads node fields that InitializeComponents fills, then sets up the pay station
		/// layout and hides every prize node and card part, so only nodes that WithRewards later
		/// shows become visible.
		/// </summary>
		public AdventuresPayStationTooltip(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) {
			_tooltipAmountStates = InitPaystationAmountSates();
			_prizeContainers = InitPayStationContainers();
			_prizeNodes = PreparePrizeNodes();
			HideElements(_prizeNodes.Values);
			HideCardsElements();
		}

		/// <summary>
		/// Card nodes are hidden here as well, since the golden and ace items are not values in
		/// _prizeNodes and so are not hidden by HideElements.
		/// </summary>
		private void HideCardsElements() {
			_aceCardsItem.Hidden = true;
			_aceCardsItemstars.Hidden = true;
			_goldenCardsItem.Hidden = true;
			_goldenCardsItemstars.Hidden = true;
			_slotoCardsItem.Hidden = true;
			_slotoCardsItemstars.Hidden = true;
			_slotoCardsItemtextRarity.Hidden = true;
			_slotoCardsItemcardsAmount.Hidden = true;
			_goldenCardsItemcardsAmount.Hidden = true;
			_aceCardsItemcardsAmount.Hidden = true;
		}

		private ContainerNode[] InitPayStationContainers() {
			return new[] { _tooltipitemHolder0, _tooltipitemHolder1, _tooltipitemHolder2 };
		}

		private ContainerNode[] InitChestContainers() {
			return new[] {_itemHolder0, _itemHolder1, _itemHolder2};
		}

		private Action[] InitPaystationAmountSates() {
			return new Action[] { Tooltip_OnePrize, Tooltip_TwoPrizes, Tooltip_ThreePrizes };
		}
		private Action[] InitChestAmountSates() {
			return new Action[] { ChestTooltip_OnePrize, ChestTooltip_TwoPrizes, ChestTooltip_ThreePrizes };
		}

		/// <summary>
		/// Every entry of SupportedRewardSkuIdTypes needs a key here: WithRewards keeps only those
		/// kinds and then indexes this dictionary, which throws KeyNotFoundException on a missing
		/// key.
		/// </summary>
		private Dictionary<AdventuresRewardSkuIdType, ContainerNode> PreparePrizeNodes() {
			return new Dictionary<AdventuresRewardSkuIdType, ContainerNode> {
				{ AdventuresRewardSkuIdType.Coins, _coinsItem },
				{ AdventuresRewardSkuIdType.StarDice, _starDiceItem },
				{ AdventuresRewardSkuIdType.LevelBoom, _levelBoomItem },
				{ AdventuresRewardSkuIdType.MegaBonanza, _megaBonanzaItem },
				{ AdventuresRewardSkuIdType.MiniSlotMachineCard, _slotoCardsItem },
				{ AdventuresRewardSkuIdType.ActivityPointsSlotoCardsMiniGame, _slotoCardsItem },
				{ AdventuresRewardSkuIdType.SicBo, _sicBOItem },
				{ AdventuresRewardSkuIdType.JackpotWheelChips, _wheelItem }
			};
		}

		/// <summary>
		/// Swaps in the chest states and the holders under the chest tooltip; WithRewards reads
		/// these fields, so call this before it.
		/// </summary>
		public AdventuresPayStationTooltip AsChestTooltip() {
			_tooltipAmountStates = InitChestAmountSates();
			_prizeContainers = InitChestContainers();
			return this;
		}

		/// <summary>
		/// Posts the jackpot state on the pay station tooltip at once and enables the sound states
		/// used by the show and hide animations.
		/// </summary>
		public AdventuresPayStationTooltip AsJackPotTooltip()
		{
			Tooltip_JackPot();
			_shouldPlaySound = true;
			return this;
		}
		public AdventuresPayStationTooltip WithRewards(RewardModel[] allRewards) {
			// Keeps only rewards whose SkuId is in SupportedRewardSkuIdTypes, in their original
			// order.
			var rewards = allRewards.Where(reward => SupportedRewardSkuIdTypes.Any(sku => sku == reward.SkuId)).ToArray();
			// Clamps rewards.Length - 1 into 0..2: zero or one reward gives 0 (one prize state),
			// two gives 1, five gives 2 (three prize state).
			var index = Math.Max(0, Math.Min(MaxRewardsAmount - 1, rewards.Length - 1));
			_tooltipAmountStates[index]();
			// Fills at most as many slots as there are holders, so rewards beyond the third are
			// not shown.
			for (int i = 0; i < Math.Min(rewards.Length, _prizeContainers.Length); i++) {
				var reward = rewards[i];
				ContainerNode rewardNode;
				// Slot card rewards pick their node by card type: Gold and JackpotGold use the
				// golden item, Ace the ace item, any other type the node in _prizeNodes.
				if (reward.SkuId == AdventuresRewardSkuIdType.MiniSlotMachineCard) {
					switch (((SlotoCardsRewardModel)reward).CardType) {
						case SlotoCardType.Gold:
						case SlotoCardType.JackpotGold:
							rewardNode = _goldenCardsItem;
							break;
						case SlotoCardType.Ace:
							rewardNode = _aceCardsItem;
							break;
						default:
							rewardNode = _prizeNodes[reward.SkuId];
							break;
					}
				}
				else {
					rewardNode = _prizeNodes[reward.SkuId];
				}

				// The kind checks run in this order and at most one applies; each fills the texts
				// of the chosen node before the node is moved.
				if (RewardModel.IsBoosterReward(reward.SkuId)) {
					SetupBoosterIndication(rewardNode, (BoosterRewardModel)reward);
				}
				else if (RewardModel.IsCoinsReward(reward.SkuId)) {
					SetupCoinsIndication(rewardNode, (CoinsRewardModel)reward);
				}
				else if (RewardModel.IsSlotoCardsReward(reward.SkuId)) {
					SetupCardsIndication((SlotoCardsRewardModel)reward);
				}
				else if (RewardModel.IsMiniGameReward(reward.SkuId)) {
					SetupMiniGameIndication();
				}
				else if (RewardModel.IsSicBoReward(reward.SkuId)) {
					SetupSicBoIndication((SicBoRewardModel)reward);
				}
				else if (RewardModel.IsJackpotWheelReward(reward.SkuId)) {
					_wheelItem.Visible = false;
				}
				// Reward i goes into holder i, whatever kind it is.
				SetupPrizeIndication(rewardNode, _prizeContainers[i]);
			}
			return this;
		}

		/// <summary>
		/// Each card type fills its own item's rarity, stars, amount and name nodes; for Diamond no
		/// texts or stars are set here.
		/// </summary>
		private void SetupCardsIndication(SlotoCardsRewardModel reward) {
			switch (reward.CardType) {
				case SlotoCardType.SlotoCard:
					ShowCardsIndication(reward, _slotoCardsItemtextRarity, _slotoCardsItem, _slotoCardsItemstars, _slotoCardsItemcardsAmount, _slotoCardsItemcardName);
					break;
				case SlotoCardType.Gold:
				case SlotoCardType.JackpotGold:
					ShowCardsIndication(reward, _goldenCardsItemtextRarity, _goldenCardsItem, _goldenCardsItemstars, _goldenCardsItemcardsAmount, _goldenCardsItemcardName);
					break;
				case SlotoCardType.Ace:
					ShowCardsIndication(reward, _aceCardsItemtextRarity, _aceCardsItem, _aceCardsItemstars, _aceCardsItemcardsAmount, _aceCardsItemcardName);
					break;
				case SlotoCardType.Diamond:
					// don't show anything for diamond cards
					break;
			}
		}

		private void SetupMiniGameIndication() {
			_slotoCardsItem.Hidden = false;
		}

		/// <summary>
		/// Fills both chip texts from the reward through formatted text resources.
		/// </summary>
		private void SetupSicBoIndication(SicBoRewardModel reward) {
			_sicBOItem.Hidden = false;
			_sicBOItemchipsAmount.TextRenderer.Text = string.Format(AppResources.Adventures_Tooltip_Sic_Bo_ChipsAmount, reward.ChipsAmount);
			_sicBOItemchipsValue.TextRenderer.Text = string.Format(AppResources.Adventures_Tooltip_Sic_Bo_ChipsValue, reward.ChipsValue);
		}

		/// <summary>
		/// Rareness 1 to 5 maps to StarStates[Rareness - 1], for example 3 to three_stars; any
		/// other value posts nothing, so the stars keep their current state.
		/// </summary>
		private static void SetStarState(SlotoCardsRewardModel cardModel, ControlNode starsNode) {
			if (cardModel.Rareness >= 1 && cardModel.Rareness - 1 < StarStates.Length) {
				starsNode.PostStateMachineEvent(StarStates[cardModel.Rareness - 1]);
			}
		}

		/// <summary>
		/// Types other than the three named fall back to the slot card name; GetCardsNamePlural
		/// does the same.
		/// </summary>
		private static string GetCardsNameSingular(SlotoCardType cardType) {
			switch (cardType) {
				case SlotoCardType.SlotoCard:
					return AppResources.Adventures_Tooltip_SlotoCard;
				case SlotoCardType.Gold:
				case SlotoCardType.JackpotGold:
					return AppResources.Adventures_Tooltip_GoldCard;
				case SlotoCardType.Ace:
					return AppResources.Adventures_Tooltip_AceCard;
				default:
					return AppResources.Adventures_Tooltip_SlotoCard;
			}
		}

		private static string GetCardsNamePlural(SlotoCardType cardType) {
			switch (cardType) {
				case SlotoCardType.SlotoCard:
					return AppResources.Adventures_Tooltip_SlotoCards;
				case SlotoCardType.Gold:
				case SlotoCardType.JackpotGold:
					return AppResources.Adventures_Tooltip_GoldCards;
				case SlotoCardType.Ace:
					return AppResources.Adventures_Tooltip_AceCards;
				default:
					return AppResources.Adventures_Tooltip_SlotoCards;
			}
		}

		/// <summary>
		/// The amount line is shown only for more than one card; the rarity text set by
		/// HideCardsAmount is always replaced by the lines below it.
		/// </summary>
		private void ShowCardsIndication(SlotoCardsRewardModel reward, BitmapTextNode rarityNode, ControlNode cardsItemNode, ControlNode starsNode, BitmapTextNode cardsAmount, BitmapTextNode cardsName) {
			rarityNode.Hidden = false;
			cardsItemNode.Hidden = false;
			starsNode.Hidden = false;

			if (reward.TotalCount > 1) {
				ShowCardsAmount(reward, cardsAmount, cardsName);
			}
			else {
				HideCardsAmount(reward, rarityNode, cardsAmount, cardsName);
			}

			// Example: Count 2 of TotalCount 5, not max rareness, gives the Min_X_of text
			// formatted with 2; Count equal to TotalCount gives Min_of, or the plain of text when
			// the rareness is also max.
			if (reward.IsMaxRareness && reward.IsCountEqualsTotalCount) {
				rarityNode.TextLineRenderer.Text = AppResources.Adventures_Tooltip_of;
			}
			else {
				rarityNode.TextLineRenderer.Text = reward.TotalCount == reward.Count ? AppResources.Adventures_Tooltip_Min_of : string.Format(AppResources.Adventures_Tooltip_Min_X_of, reward.Count);
			}
			SetStarState(reward, starsNode);
		}

		private static void HideCardsAmount(SlotoCardsRewardModel reward, BitmapTextNode rarityNode, BitmapTextNode cardsAmount, BitmapTextNode cardsName) {
			cardsAmount.Hidden = true;
			rarityNode.TextLineRenderer.Text = AppResources.Adventures_Tooltip_Min_of;
			cardsName.TextLineRenderer.Text = GetCardsNameSingular(reward.CardType);
		}

		/// <summary>
		/// Shows the total as a number with the plural card name, for example 5 with the gold cards
		/// name.
		/// </summary>
		private static void ShowCardsAmount(SlotoCardsRewardModel reward, BitmapTextNode cardsAmount, BitmapTextNode cardsName) {
			cardsAmount.Hidden = false;
			cardsAmount.TextLineRenderer.Text = reward.TotalCount.ToString();
			cardsName.TextLineRenderer.Text = GetCardsNamePlural(reward.CardType);
		}

		/// <summary>
		/// Writes into the first BitmapTextNode found under the node; First throws
		/// InvalidOperationException if there is none.
		/// </summary>
		private static void SetupCoinsIndication(AbstractNode coinsNode, CoinsRewardModel reward) {
			coinsNode.FindByType<BitmapTextNode>().First().TextLineRenderer.Text = string.Format(BRITEVEX.TextResources.AppResources.Adventures_Tooltip_Coins, reward.CoinsLabel);
		}

		/// <summary>
		/// Same first text node rule as SetupCoinsIndication, filled with the reward's duration
		/// string.
		/// </summary>
		private static void SetupBoosterIndication(AbstractNode boosterNode, BoosterRewardModel reward) {
			boosterNode.FindByType<BitmapTextNode>().First().TextLineRenderer.Text = string.Format(BRITEVEX.TextResources.AppResources.Adventures_Prize_Time, reward.GetDurationString());
		}

		/// <summary>
		/// Detaches the node from its current parent before adding it to the holder; the cast
		/// throws InvalidCastException if that parent is not a ContainerNode.
		/// </summary>
		private static void SetupPrizeIndication(AbstractNode prizeNode, ContainerNode prizeNodeContainer) {
			((ContainerNode)prizeNode.Parent).RemoveChild(prizeNode);
			prizeNodeContainer.AddChild(prizeNode);
			// Centring uses the node's current bounds, so the texts must be set before this call,
			// as WithRewards does.
			CenterToNode(prizeNode, prizeNodeContainer);
			prizeNode.Hidden = false;
		}

		private static void CenterToNode(AbstractNode node, AbstractNode refNode) {
			var nodeWidth = node.BoundingRect.Width;
			// Example: holder width 300 and node width 200 give PositionX 50; a node wider than
			// its holder gets a negative offset.
			var p = (refNode.BoundingRect.Width - nodeWidth)/2;
			node.TransformModel.PositionX = p;
		}

		private static void HideElements(IEnumerable<AbstractNode> nodes) {
			foreach (var item in nodes) {
				item.Hidden = true;
			}
		}

		/// <summary>
		/// The methods below each post one fixed event name to one scene node; the names must match
		/// the states defined in the scene file exactly.
		/// </summary>
		public void ChestTooltip_Default() {
			_chestTooltip.PostStateMachineEvent("default");
		}
		public void ChestTooltip_OnePrize() {
			_chestTooltip.PostStateMachineEvent("onePrize");
		}
		public void ChestTooltip_TwoPrizes() {
			_chestTooltip.PostStateMachineEvent("twoPrizes");
		}
		public void ChestTooltip_ThreePrizes() {
			_chestTooltip.PostStateMachineEvent("three_prizes");
		}
		public void SlotoCardsItemstars_OneStar() {
			_slotoCardsItemstars.PostStateMachineEvent("one_star");
		}
		public void SlotoCardsItemstars_TwoStars() {
			_slotoCardsItemstars.PostStateMachineEvent("two_stars");
		}
		public void SlotoCardsItemstars_ThreeStars() {
			_slotoCardsItemstars.PostStateMachineEvent("three_stars");
		}
		public void SlotoCardsItemstars_FourStars() {
			_slotoCardsItemstars.PostStateMachineEvent("four_stars");
		}
		public void SlotoCardsItemstars_FiveStars() {
			_slotoCardsItemstars.PostStateMachineEvent("five_stars");
		}
		public void GoldenCardsItemstars_OneStar() {
			_goldenCardsItemstars.PostStateMachineEvent("one_star");
		}
		public void GoldenCardsItemstars_TwoStars() {
			_goldenCardsItemstars.PostStateMachineEvent("two_stars");
		}
		public void GoldenCardsItemstars_ThreeStars() {
			_goldenCardsItemstars.PostStateMachineEvent("three_stars");
		}
		public void GoldenCardsItemstars_FourStars() {
			_goldenCardsItemstars.PostStateMachineEvent("four_stars");
		}
		public void GoldenCardsItemstars_FiveStars() {
			_goldenCardsItemstars.PostStateMachineEvent("five_stars");
		}
		public void AceCardsItemstars_OneStar() {
			_aceCardsItemstars.PostStateMachineEvent("one_star");
		}
		public void AceCardsItemstars_TwoStars() {
			_aceCardsItemstars.PostStateMachineEvent("two_stars");
		}
		public void AceCardsItemstars_ThreeStars() {
			_aceCardsItemstars.PostStateMachineEvent("three_stars");
		}
		public void AceCardsItemstars_FourStars() {
			_aceCardsItemstars.PostStateMachineEvent("four_stars");
		}
		public void AceCardsItemstars_FiveStars() {
			_aceCardsItemstars.PostStateMachineEvent("five_stars");
		}
		public void TooltipAnimContainer_Default() {
			_tooltipAnimContainer.PostStateMachineEvent("default");
		}
		public void TooltipAnimContainer_ShowAnim() {
			_tooltipAnimContainer.PostStateMachineEvent("showAnim");
		}
		public void TooltipAnimContainer_HideAnim() {
			_tooltipAnimContainer.PostStateMachineEvent("hideAnim");
		}
		public void Tooltip_Default() {
			_tooltip.PostStateMachineEvent("default");
		}
		public void Tooltip_JackPot() {
			_tooltip.PostStateMachineEvent("JackPot");
		}

		public void Tooltip_OnePrize() {
			_tooltip.PostStateMachineEvent("onePrize");
		}
		public void Tooltip_TwoPrizes() {
			_tooltip.PostStateMachineEvent("twoPrizes");
		}
		public void Tooltip_ThreePrizes() {
			_tooltip.PostStateMachineEvent("three_prizes");
		}
		public void SoundContainer_Default() {
			_soundContainer.PostStateMachineEvent("default");
		}
		public void SoundContainer_SoundShow() {
			_soundContainer.PostStateMachineEvent("soundShow");
		}
		public void SoundContainer_SoundHide() {
			_soundContainer.PostStateMachineEvent("soundHide");
		}
		/// <summary>
		/// Public node fields filled by InitializeComponents; none of the code here reads mapIcon
		/// or the timer, chip, coin amount and level boom or mega bonanza name fields.
		/// </summary>
		public ContainerNode mapIcon;
		public ControlNode _chestTooltip;
		public ControlNode _coinsItem;
		public ControlNode _slotoCardsItem;
		public ControlNode _starDiceItem;
		public ControlNode _levelBoomItem;
		public ControlNode _megaBonanzaItem;
		public ControlNode _goldenCardsItem;
		public ControlNode _sicBOItem;
		public ControlNode _wheelItem;
		public ControlNode _aceCardsItem;
		public ControlNode _tooltipAnimContainer;
		public ControlNode _soundContainer;
		public ContainerNode _itemHolder0;
		public ContainerNode _itemHolder1;
		public ContainerNode _itemHolder2;
		public BitmapTextNode _coinsAmount;
		public ControlNode _tooltip;
		public ControlNode _slotoCardsItemstars;
		public ControlNode _goldenCardsItemstars;
		public ControlNode _aceCardsItemstars;
		public BitmapTextNode _slotoCardsItemtextRarity;
		public BitmapTextNode _goldenCardsItemtextRarity;
		public BitmapTextNode _aceCardsItemtextRarity;
		public BitmapTextNode _slotoCardsItemcardsAmount;
		public BitmapTextNode _goldenCardsItemcardsAmount;
		public BitmapTextNode _aceCardsItemcardsAmount;
		public BitmapTextNode _slotoCardsItemcardName;
		public BitmapTextNode _levelBoomItemcardName;
		public BitmapTextNode _megaBonanzaItemcardName;
		public BitmapTextNode _goldenCardsItemcardName;
		public BitmapTextNode _aceCardsItemcardName;
		public BitmapTextNode _starDiceItemtimer;
		public BitmapTextNode _levelBoomItemtimer;
		public BitmapTextNode _megaBonanzaItemtimer;
		public BitmapTextNode _sicBOItemchipsAmount;
		public BitmapTextNode _wheelItemchipsAmount;
		public BitmapTextNode _sicBOItemchipsValue;
		public BitmapTextNode _wheelItemchipsValue;
		public ContainerNode _tooltipitemHolder0;
		public ContainerNode _tooltipitemHolder1;
		public ContainerNode _tooltipitemHolder2;

		/// <summary>
		/// Child ids such as itemHolder0, stars, textRarity, cardsAmount and cardName repeat under
		/// several parents, so each is looked up under its own parent node, which must already be
		/// found; the base initialization runs last.
		/// </summary>
		protected override void InitializeComponents() {
			_chestTooltip = _sceneObject.FindById<ControlNode>("chestTooltip");
			_coinsItem = _sceneObject.FindById<ControlNode>("coinsItem");
			_slotoCardsItem = _sceneObject.FindById<ControlNode>("slotoCardsItem");
			_starDiceItem = _sceneObject.FindById<ControlNode>("starDiceItem");
			_levelBoomItem = _sceneObject.FindById<ControlNode>("levelBoomItem");
			_megaBonanzaItem = _sceneObject.FindById<ControlNode>("megaBonanzaItem");
			_goldenCardsItem = _sceneObject.FindById<ControlNode>("goldenCardsItem");
			_sicBOItem = _sceneObject.FindById<ControlNode>("sicBOItem");
			_wheelItem = _sceneObject.FindById<ControlNode>("wheelItem");
			_aceCardsItem = _sceneObject.FindById<ControlNode>("aceCardsItem");
			_tooltipAnimContainer = _sceneObject.FindById<ControlNode>("TooltipAnimContainer");
			_soundContainer = _sceneObject.FindById<ControlNode>("soundContainer");
			// These holders belong to the chest layout; the pay station ones with the same ids are
			// found under _tooltip below.
			_itemHolder0 = _chestTooltip.FindById<ContainerNode>("itemHolder0");
			_itemHolder1 = _chestTooltip.FindById<ContainerNode>("itemHolder1");
			_itemHolder2 = _chestTooltip.FindById<ContainerNode>("itemHolder2");
			_coinsAmount = _coinsItem.FindById<BitmapTextNode>("coinsAmount");
			_tooltip = _tooltipAnimContainer.FindById<ControlNode>("tooltip");
			_slotoCardsItemstars = _slotoCardsItem.FindById<ControlNode>("stars");
			_goldenCardsItemstars = _goldenCardsItem.FindById<ControlNode>("stars");
			_aceCardsItemstars = _aceCardsItem.FindById<ControlNode>("stars");
			_slotoCardsItemtextRarity = _slotoCardsItem.FindById<BitmapTextNode>("textRarity");
			_goldenCardsItemtextRarity = _goldenCardsItem.FindById<BitmapTextNode>("textRarity");
			_aceCardsItemtextRarity = _aceCardsItem.FindById<BitmapTextNode>("textRarity");
			_slotoCardsItemcardsAmount = _slotoCardsItem.FindById<BitmapTextNode>("cardsAmount");
			_goldenCardsItemcardsAmount = _goldenCardsItem.FindById<BitmapTextNode>("cardsAmount");
			_aceCardsItemcardsAmount = _aceCardsItem.FindById<BitmapTextNode>("cardsAmount");
			_slotoCardsItemcardName = _slotoCardsItem.FindById<BitmapTextNode>("cardName");
			_levelBoomItemcardName = _levelBoomItem.FindById<BitmapTextNode>("cardName");
			_megaBonanzaItemcardName = _megaBonanzaItem.FindById<BitmapTextNode>("cardName");
			_goldenCardsItemcardName = _goldenCardsItem.FindById<BitmapTextNode>("cardName");
			_aceCardsItemcardName = _aceCardsItem.FindById<BitmapTextNode>("cardName");
			_starDiceItemtimer = _starDiceItem.FindById<BitmapTextNode>("timer");
			_levelBoomItemtimer = _levelBoomItem.FindById<BitmapTextNode>("timer");
			_megaBonanzaItemtimer = _megaBonanzaItem.FindById<BitmapTextNode>("timer");
			_sicBOItemchipsAmount = _sicBOItem.FindById<BitmapTextNode>("chipsAmount");
			_wheelItemchipsAmount = _wheelItem.FindById<BitmapTextNode>("chipsAmount");
			_sicBOItemchipsValue = _sicBOItem.FindById<BitmapTextNode>("chipsValue");
			_wheelItemchipsValue = _wheelItem.FindById<BitmapTextNode>("chipsValue");
			// Pay station holders, used by default and replaced by AsChestTooltip.
			_tooltipitemHolder0 = _tooltip.FindById<ContainerNode>("itemHolder0");
			_tooltipitemHolder1 = _tooltip.FindById<ContainerNode>("itemHolder1");
			_tooltipitemHolder2 = _tooltip.FindById<ContainerNode>("itemHolder2");
			base.InitializeComponents();
		}
	}
}
