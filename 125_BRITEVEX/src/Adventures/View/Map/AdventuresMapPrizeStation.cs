/*
 * Drives a prize-chest step on the adventures map. SetModel closes the chest and lets the base
 * apply the step state: current shows the call-to-action, locked keeps the chest closed and
 * completed opens it. It then toggles the reward icons and rebuilds the plate. The plate rebuild
 * hides both boards' sprites and collects the supported reward classes into
 * _activeRewardsIndicators. It then picks a zero-, one- or two-board layout by their count and
 * hands one class to each board in priority order. A custom image arriving under the CYP_icon key
 * goes onto the first board's choose-your-promo node when a reward carries the CYP sku.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.Adventures.View.Map
{
    [SceneResource("Adventures/Map/scenePrize.object", ScreenConstructor.Auto, SceneVersion.Current)]
    public class AdventuresMapPrizeStation : AdventuresMapStation, ICustomizableViewItem
    {
        /// <summary>
        /// Two rows, one per plate board, each holding the choose-your-promo, card and booster
        /// nodes in that order; ProcessStaticBoardRewards picks nodes by these indexes.
        /// </summary>
        private AbstractNode[][] _rewardNodes;
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;

        /// <summary>
        /// Handlers are keyed by asset name; CYP_icon is the only graphic key registered, and the
        /// text handlers start empty.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        /// <summary>
        /// Reads Model, so it works only after SetModel has stored one.
        /// </summary>
        private bool AreRewardsContainCYP => Model.Rewards.Any(reward => reward.SkuId == AdventuresRewardSkuIdType.CYP);

        /// <summary>
        /// Reward classes that can get a plate board; this order sets the order they are collected
        /// in, not the order in which boards receive them.
        /// </summary>
        private readonly List<RewardClassSet> _supportedRewardsClasSets = new List<RewardClassSet>
        {
            RewardClassSet.RewardGoldCard,
            RewardClassSet.Booster,
            RewardClassSet.CardSet,
        };

        /// <summary>
        /// Refilled by PrepareRewardsSkuIds and drained by ProcessStaticBoardRewards, one entry per
        /// board.
        /// </summary>
        private readonly List<RewardClassSet> _activeRewardsIndicators = new List<RewardClassSet>();

        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        public global::Monosyne.Scene.V3.Widgets.WidgetNode _chestMoov;
	public global::Monosyne.Scene.V3.Widgets.ButtonNode _chestBtn;
	public global::Monosyne.Scene.V3.Widgets.WidgetNode _chest;
	public global::Monosyne.Scene.V3.ControlNode _plate;
	public global::Monosyne.Scene.V3.ContainerNode _card;
	public global::Monosyne.Scene.V3.ContainerNode _ace;
	public global::Monosyne.Scene.V3.ContainerNode _goldCards;
	public global::Monosyne.Scene.V3.ContainerNode _booster;
	public global::Monosyne.Scene.V3.ContainerNode _board_0;
	public global::Monosyne.Scene.V3.ContainerNode _board_1;
	public global::Monosyne.Scene.V3.SpriteNode _board_0card;
	public global::Monosyne.Scene.V3.SpriteNode _board_1card;
	public global::Monosyne.Scene.V3.SpriteNode _board_0booster;
	public global::Monosyne.Scene.V3.SpriteNode _board_1booster;
	public global::Monosyne.Scene.V3.ContainerNode _board_0chooseYourPromo;
	public global::Monosyne.Scene.V3.ContainerNode _board_1chooseYourPromo;
	public AdventuresMapPrizeStation(ContainerNode rootNode, IHierarchicContentManager contentManager)
        : base(rootNode, contentManager)
        {
            // Relies on the chest button already being resolved when the constructor body runs.
            _chestBtn.Clicked += OnStationClick;
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>> {
                { "CYP_icon", SetCYPIndication }
            };
        }
        public override void SetModel(StepModel model)
        {
            // Posting closed before the base applies the state means the state event that follows
            // starts from a closed chest.
            Chest_Closed();
            base.SetModel(model);

            _booster.Hidden = !model.HasRewardClass(RewardClassSet.Booster);
            _card.Hidden = !(model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.CommonCard)
                || model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.PhotoCard)
                || model.HasRewardClass(RewardClassSet.GuestPhotoCard));
            _goldCards.Hidden = !(model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.GoldCard)
                || model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.GoldTourCard));
            _ace.Hidden = !(model.HasCardsClass(SlotoCards.API.Model.SlotoCardType.Ace));

            // Runs last because the plate reads Model, which base.SetModel stores.
            InitPlate();
        }

        public override void InitAnimation()
        {
            ChestMoov_StaticChest();
        }
        public override void ShowStatic()
        {
            ChestMoov_StaticChest();
        }

        private void InitPlate()
        {
            // The order is required. Nodes are gathered and hidden, then the list is filled and
            // counted for the layout, and only then drained by the boards. Draining first would
            // leave the count at zero.
            PrepareRewardsIndicators();
            HandleIndicationBoardsAmount();
            HandleIndicationBoardStaticContent();
        }

        protected override void OnCurrentStepStationClick()
        {
            // Disabling the button before raising the click keeps a second tap on the chest from
            // raising ClickMapStation again.
            _chestBtn.Disabled = true;
            base.OnCurrentStepStationClick();
        }

        private void HandleIndicationBoardStaticContent()
        {
            foreach (var indicationElements in _rewardNodes)
            {
                ProcessStaticBoardRewards(indicationElements);
            }
        }

        private void HandleIndicationBoardsAmount()
        {
            PrepareRewardsSkuIds();
            // Example: a step with Booster and CardSet gives two entries and the two-board plate.
            // Three entries also get Plate_Two, because there are only two boards.
            switch (_activeRewardsIndicators.Count)
            {
                case 0:
                    Plate_Default();
                    break;
                case 1:
                    Plate_One();
                    break;
                default:
                    Plate_Two();
                    break;
            }
        }

        /// <summary>
        /// Collects the supported reward classes this step holds. The list is cleared first, so
        /// entries left from a previous model do not carry over.
        /// </summary>
        public void PrepareRewardsSkuIds()
        {
            _activeRewardsIndicators.Clear();
            foreach (var currentRewardIndicator in _supportedRewardsClasSets)
            {
                if (!Model.HasRewardClass(currentRewardIndicator))
                {
                    continue;
                }

                // Both branches add the class, so every supported class the step holds is kept, in
                // the order of _supportedRewardsClasSets.
                switch (currentRewardIndicator)
                {
                    case RewardClassSet.CardSet:
                    case RewardClassSet.Booster:
                        _activeRewardsIndicators.Add(currentRewardIndicator);
                        break;
                    case RewardClassSet.RewardGoldCard:
                        _activeRewardsIndicators.Add(currentRewardIndicator);
                        break;
                }
            }
        }

        private void PrepareRewardsIndicators()
        {
            // Rebuilt on each model. Every element is hidden, so only the nodes picked by
            // ProcessStaticBoardRewards become visible.
            _rewardNodes = new[]
            {
          new AbstractNode[] { _board_0chooseYourPromo, _board_0card, _board_0booster },
          new AbstractNode[] { _board_1chooseYourPromo, _board_1card, _board_1booster }
         };

            foreach (var indicationElements in _rewardNodes)
            {
                foreach (var indicationElement in indicationElements)
                {
                    indicationElement.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Shows one node on this board for the highest-priority class left and removes that class,
        /// so the next board gets the next one. Priority is gold card (shown on the
        /// choose-your-promo node), then card set, then booster. Example: with all three present,
        /// board 0 shows choose-your-promo, board 1 shows card, and booster gets no board. An empty
        /// list leaves the board hidden.
        /// </summary>
        private void ProcessStaticBoardRewards(AbstractNode[] indicationElements)
        {
            if (_activeRewardsIndicators.Contains(RewardClassSet.RewardGoldCard))
            {
                indicationElements[0].Hidden = false;
                _activeRewardsIndicators.Remove(RewardClassSet.RewardGoldCard);
                return;
            }

            if (_activeRewardsIndicators.Contains(RewardClassSet.CardSet))
            {
                indicationElements[1].Hidden = false;
                _activeRewardsIndicators.Remove(RewardClassSet.CardSet);
                return;
            }

            if (_activeRewardsIndicators.Contains(RewardClassSet.Booster))
            {
                indicationElements[2].Hidden = false;
                _activeRewardsIndicators.Remove(RewardClassSet.Booster);
            }
        }

        /// <summary>
        /// Needs Model and _rewardNodes from SetModel. The image goes only onto board 0's
        /// choose-your-promo node and is skipped when no reward has the CYP sku.
        /// </summary>
        private void SetCYPIndication(Stream cypImage)
        {
            if (AreRewardsContainCYP)
            {
                var chooseYourPromoNode = (ContainerNode)_rewardNodes[0][0];
                cypImage.AddCustomImage(chooseYourPromoNode);
            }
        }

        protected override void SetStateCurrent() => Chest_Cta();

        protected override void SetStateLocked() => Chest_Closed();

        protected override void SetStateCompleted() => Chest_Open();

        	public void ChestMoov_Default()
	{
		_chestMoov.PostStateMachineEvent("default");
	}
	public void ChestMoov_MoovChest()
	{
		_chestMoov.PostStateMachineEvent("moovChest");
	}
	public void ChestMoov_StaticChest()
	{
		_chestMoov.PostStateMachineEvent("staticChest");
	}
	public void ChestBtn_Up()
	{
		_chestBtn.PostStateMachineEvent("up");
	}
	public void Chest_Closed()
	{
		_chest.PostStateMachineEvent("closed");
	}
	public void Chest_Open()
	{
		_chest.PostStateMachineEvent("open");
	}
	public void Chest_Cta()
	{
		_chest.PostStateMachineEvent("cta");
	}
	public void Plate_Default()
	{
		_plate.PostStateMachineEvent("default");
	}
	public void Plate_One()
	{
		_plate.PostStateMachineEvent("one");
	}
	public void Plate_Two()
	{
		_plate.PostStateMachineEvent("two");
	}
	protected override void InitializeComponents()
	{
		// Lookups follow the node tree: chest nodes sit under chestMoov, icons and plate under
		// chest, and boards under plate. Both boards use the same child ids, so each child must be
		// searched within its own board.
		_chestMoov = _sceneObject.FindById<WidgetNode>("chestMoov");
		_chestBtn = _chestMoov.FindById<ButtonNode>("chestBtn");
		_chest = _chestMoov.FindById<WidgetNode>("chest");
		_plate = _chest.FindById<ControlNode>("plate");
		_card = _chest.FindById<ContainerNode>("card");
		_ace = _chest.FindById<ContainerNode>("Ace");
		_goldCards = _chest.FindById<ContainerNode>("goldCards");
		_booster = _chest.FindById<ContainerNode>("booster");
		_board_0 = _plate.FindById<ContainerNode>("board_0");
		_board_1 = _plate.FindById<ContainerNode>("board_1");
		_board_0card = _board_0.FindById<SpriteNode>("card");
		_board_1card = _board_1.FindById<SpriteNode>("card");
		_board_0booster = _board_0.FindById<SpriteNode>("booster");
		_board_1booster = _board_1.FindById<SpriteNode>("booster");
		_board_0chooseYourPromo = _board_0.FindById<ContainerNode>("chooseYourPromo");
		_board_1chooseYourPromo = _board_1.FindById<ContainerNode>("chooseYourPromo");
		base.InitializeComponents();
	}
}
}
