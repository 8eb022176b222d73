/*
 * Drives one pick cell of the minigame board by sending named events to state machines in its
 * loaded scene. SetData either replays a revealed result or resets the cell to its closed look.
 * SetResult first writes the coin or gem amount into the free or paid text node. It then finds an
 * entry in a table keyed by reward type and selection, and SetState posts that entry's event names
 * to the win-status and pick nodes. Paid cells use the same pick event names with a "_green"
 * suffix. All of these calls need the node fields that InitializeComponents resolves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.V3, "MiniGame/Slotocity/scenePickTheDoorItem.object")]
    [SceneResource("MiniGame/Slotocity/scenePickTheDoorItem.object", ScreenConstructor.Value, ContentSystem.Scenes.SceneVersion.V3)]
    public class PuzzleMinigameCellView : UIControlV3
    {
        #region Private Fields

        /// <summary>
        /// Handed to the extra-picks image node when it is first built, which only happens on a
        /// BlastExtraPicks result, so it is kept from construction until then.
        /// </summary>
        private readonly WebImageLoader _webImageLoader;

        /// <summary>
        /// Null until EnsureWebLoader first runs; afterwards it is reused, so later BlastExtraPicks
        /// results only change its Url instead of adding another child.
        /// </summary>
        private WebImageNode _extraPicksImageNode;

        public ControlNode _pick;

        public ButtonNode _btnTouchZone;

        public ControlNode _winStatus;

        public ControlNode _coinsAnimReward;

        public ControlNode _winStatus2_numStatus;

        public ControlNode _winStatus2_numStatusPay;

        public ContainerNode _placeExtraPicksContainer;

        public BitmapTextNode _winAmount2;

        public BitmapTextNode _winAmount2_Gem;

        public LayeredBitmap2TextNode _winAmount2Pay;

        public LayeredBitmap2TextNode _winAmount2_GemPay;
        #endregion

        /// <summary>
        /// Lookup table for SetState. Each entry pairs a reward type and whether this cell was the
        /// one picked with the event for _winStatus and the base event for _pick. Picked cells play
        /// openProcess (openEmpty for None), and unpicked ones play dimmedStatus. Every listed type
        /// appears once with true and once with false, so GetViewState matches at most one entry.
        /// </summary>
        private readonly List<ViewState> _viewStates = new List<ViewState>
        {
            new ViewState(PuzzleGameRewardType.None, "off", "openEmpty", true),
            new ViewState(PuzzleGameRewardType.None, "off", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.Puzzle, "puzzleCardStatus", "openProcess", true),
            new ViewState(PuzzleGameRewardType.Puzzle, "puzzleCardStatus", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.Coins, "numStatus", "openProcess", true),
            new ViewState(PuzzleGameRewardType.Coins, "numStatus", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.CardPackage, "slotoCardStatus", "openProcess", true),
            new ViewState(PuzzleGameRewardType.CardPackage, "slotoCardStatus", "dimmedStatus",false),
            new ViewState(PuzzleGameRewardType.Gems, "Gem", "openProcess", true),
            new ViewState(PuzzleGameRewardType.Gems, "Gem", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.BingoPackage, "BingoPackage", "openProcess", true),
            new ViewState(PuzzleGameRewardType.BingoPackage, "BingoPackage", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.SlDiceRolls, "SnakesDiceRoll", "openProcess", true),
            new ViewState(PuzzleGameRewardType.SlDiceRolls, "SnakesDiceRoll", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.BlastExtraPicks, "ExtraPicks", "openProcess", true),
            new ViewState(PuzzleGameRewardType.BlastExtraPicks, "ExtraPicks", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.HiddenObjectsHints, "hiddenObject", "openProcess", true),
            new ViewState(PuzzleGameRewardType.HiddenObjectsHints, "hiddenObject", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.ShinyCard, "shinyCollection", "openProcess", true),
            new ViewState(PuzzleGameRewardType.ShinyCard, "shinyCollection", "dimmedStatus", false),
            new ViewState(PuzzleGameRewardType.GoldenTicket, "doorsTickets", "openProcess", true),
            new ViewState(PuzzleGameRewardType.GoldenTicket, "doorsTickets", "dimmedStatus",false),
            new ViewState(PuzzleGameRewardType.GoldenCard, "goldenCard", "openProcess", true),
            new ViewState(PuzzleGameRewardType.GoldenCard, "goldenCard", "dimmedStatus",false)
        };

        public PuzzleMinigameCellView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            _webImageLoader = webImageLoader;
        }

        /// <summary>
        /// Exposes the button so callers can react to touches; this class attaches no handler to
        /// it.
        /// </summary>
        public ButtonNode TouchZone => _btnTouchZone;

        /// <summary>
        /// A non-null PickViewData means the cell is already revealed and its result is replayed;
        /// otherwise the cell returns to its default closed state. Neither returned task is awaited
        /// here, so a pick animation may still be running when this returns.
        /// </summary>
        public void SetData(PuzzleMinigameCellViewData data)
        {
            if (data.PickViewData != null)
            {
                SetResult(data.PickViewData);
            }
            else
            {
                // Paid items use the "_green" variant of the default state, giving "default_green"
                // instead of "default".
                bool upgraded = data.Item.Info.ItemKind == PuzzleGameItemKind.Paid;
                ResetState(upgraded);
            }
        }

        /// <summary>
        /// Reveals a pick result in four steps: amount text, view state lookup, extra-picks image
        /// if needed, then the state change. The returned task completes once the _pick state
        /// machine has handled its event.
        /// </summary>
        public Task<Unit> SetResult(PuzzleGamePickResultViewData pickViewData)
        {
            string value = pickViewData.ValueStr;
            PuzzleGameRewardType rewardType = pickViewData.PickResult.Reward.Type;
            var selected = pickViewData.PickResult.Item.Info.Selected;
            var isPaid = pickViewData.PickResult.Item.Info.ItemKind == PuzzleGameItemKind.Paid;


            // Only Coins results show an amount through show_winAmount2. Every other type hides
            // both amount nodes first, and for Gems ApplyGemsReward then posts Gem_winAmount2 to
            // one of them.
            if (rewardType == PuzzleGameRewardType.Coins)
            {
                ApplyCoinsReward(value, isPaid);
            }
            else
            {
                WinStatus2_numStatus_HideWinAmount2();
                WinStatus2_numStatusPay_HideWinAmount2();
            }

            if (rewardType == PuzzleGameRewardType.Gems)
            {
                ApplyGemsReward(value, isPaid);
            }

            // Selected comes from the pick result's item, so the picked cell gets the open state
            // and other cells get the dimmed state for the same reward type.
            ViewState viewState = GetViewState(rewardType, selected);

            // Only BlastExtraPicks shows an image, fetched from the reward's URL.
            if (viewState.RewardType == PuzzleGameRewardType.BlastExtraPicks)
            {
                EnsureWebLoader();
                _extraPicksImageNode.Url = pickViewData.PickResult.Reward.RewardUrl;
            }

            // isPaid becomes SetState's upgraded flag, which selects the "_green" pick event
            // names.
            return SetState(viewState, isPaid);
        }

        /// <summary>
        /// Exactly one of the free or paid amount nodes is shown and filled; no event is posted to
        /// the other one here.
        /// </summary>
        private void ApplyCoinsReward(string value, bool isPaid)
        {
            if (isPaid)
            {
                WinStatus2_numStatusPay_ShowWinAmount2();
                _winAmount2Pay.TextLineRenderer.Text = value;
                return;
            }
            WinStatus2_numStatus_ShowWinAmount2();
            _winAmount2.TextLineRenderer.Text = value;
        }

        /// <summary>
        /// Same split as ApplyCoinsReward, but posts Gem_winAmount2 and writes into the gem text
        /// node of the chosen branch.
        /// </summary>
        private void ApplyGemsReward(string value, bool isPaid)
        {
            if (isPaid)
            {
                WinStatus2_numStatusPay_GemWinAmount2();
                _winAmount2_GemPay.TextLineRenderer.Text = value;
                return;
            }
            WinStatus2_numStatus_GemWinAmount2();
            _winAmount2_Gem.TextLineRenderer.Text = value;
        }

        /// <summary>
        /// Uses SendEvent with a ParamEvent, unlike the other methods, which post events. It
        /// returns an already completed task, so awaiting callers do not wait for any animation.
        /// </summary>
        public Task<Unit> ResetState(bool upgraded)
        {
            string defaultViewStateName = GetViewStateName("default", upgraded);
            _pick.StateMachine.SendEvent(new ParamEvent<string>(defaultViewStateName));
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Completes only after the _pick state machine has handled the transition event.
        /// </summary>
        public async Task<Unit> RunTransition()
        {
            await _pick.PostStateMachineEventAsync("transition");

            return Unit.Nothing;
        }

        /// <summary>
        /// Posts the win-status event without waiting, then awaits the pick event. For example, a
        /// selected paid Puzzle pick posts "puzzleCardStatus" to _winStatus and awaits
        /// "openProcess_green" on _pick, while an unselected free None cell gets "off" and
        /// "dimmedStatus".
        /// </summary>
        private async Task<Unit> SetState(ViewState viewState, bool upgraded)
        {
            // The coin animation starts only on the picked cell, not on dimmed cells that show a
            // coins reward.
            if (viewState.RewardType == PuzzleGameRewardType.Coins && viewState.Selected)
            {
                CoinsAnimReward_On();
            }

            _winStatus.PostStateMachineEvent(viewState.WinStatusStateName);
            await _pick.PostStateMachineEventAsync(GetViewStateName(viewState.PickStateName, upgraded));

            return Unit.Nothing;
        }

        /// <summary>
        /// Same UpperStatus event as Pick_UpperStatus, but returns the task of the post so callers
        /// can wait for it.
        /// </summary>
        public Task PlayScale()
        {
            return  _pick.PostStateMachineEventAsync("UpperStatus");
        }

        /// <summary>
        /// Returns the first table entry matching both reward type and selection.
        /// </summary>
        private ViewState GetViewState(PuzzleGameRewardType rewardType, bool selected)
        {
            return _viewStates.FirstOrDefault(v => v.RewardType == rewardType && v.Selected == selected);
        }

        /// <summary>
        /// Builds the paid variant of a pick event name: ("openProcess", true) gives
        /// "openProcess_green", and with false the name comes back unchanged.
        /// </summary>
        private static string GetViewStateName(string viewStateName, bool upgraded)
        {
            return upgraded
                ? viewStateName + "_green"
                : viewStateName;
        }

        /// <summary>
        /// Creates the web image node once and attaches it under _placeExtraPicksContainer; later
        /// calls leave it in place.
        /// </summary>
        private void EnsureWebLoader()
        {
            if (_extraPicksImageNode == null)
            {
                _extraPicksImageNode = new WebImageNode(Game, _webImageLoader, true);

                _placeExtraPicksContainer.AddChild(_extraPicksImageNode);
            }
        }

        #region Generated UI Extensions

        /// <summary>
        /// Each wrapper posts one fixed event name to one node without waiting for it to be
        /// handled.
        /// </summary>
        public void Pick_Default() { _pick.PostStateMachineEvent("default"); }
        public void Pick_OpenProcess() { _pick.PostStateMachineEvent("openProcess"); }
        public void Pick_OpenCompleted() { _pick.PostStateMachineEvent("openCompleted"); }
        public void Pick_OpenCompletedEmpty() { _pick.PostStateMachineEvent("openCompletedEmpty"); }
        public void Pick_DimmedStatus() { _pick.PostStateMachineEvent("dimmedStatus"); }
        public void Pick_UpperStatus() { _pick.PostStateMachineEvent("UpperStatus"); }
        public void Pick_OpenEmpty() { _pick.PostStateMachineEvent("openEmpty"); }
        public void Pick_Transition() { _pick.PostStateMachineEvent("transition"); }


        /// <summary>
        /// Paid variants of the pick events. All but openCompleted_greenEmpty follow the
        /// base-name-plus-"_green" pattern that GetViewStateName builds.
        /// </summary>
        public void Pick_DefaultGreen() { _pick.PostStateMachineEvent("default_green"); }
        public void Pick_OpenProcessGreen() { _pick.PostStateMachineEvent("openProcess_green"); }
        public void Pick_OpenCompletedGreen() { _pick.PostStateMachineEvent("openCompleted_green"); }
        public void Pick_OpenEmptyGreen() { _pick.PostStateMachineEvent("openEmpty_green"); }
        public void Pick_OpenCompletedGreenEmpty() { _pick.PostStateMachineEvent("openCompleted_greenEmpty"); }
        public void Pick_DimmedStatusGreen() { _pick.PostStateMachineEvent("dimmedStatus_green"); }

        public void WinStatus_Off() { _winStatus.PostStateMachineEvent("off"); }
        public void WinStatus_NumStatus() { _winStatus.PostStateMachineEvent("numStatus"); }
        public void WinStatus_PuzzleCardStatus() { _winStatus.PostStateMachineEvent("puzzleCardStatus"); }
        public void WinStatus_SlotoCardStatus() { _winStatus.PostStateMachineEvent("slotoCardStatus"); }
        public void WinStatus_BingoPackage() { _winStatus.PostStateMachineEvent("BingoPackage"); }
        public void WinStatus_Gem() { _winStatus.PostStateMachineEvent("Gem"); }
        public void WinStatus_SlotoTales() { _winStatus.PostStateMachineEvent("SlotoTales"); }
        public void WinStatus_ExtraPicks() { _winStatus.PostStateMachineEvent("ExtraPicks"); }
        public void WinStatus_HiddenObject() { _winStatus.PostStateMachineEvent("hiddenObject"); }
        public void WinStatus_SnakesDiceRoll() { _winStatus.PostStateMachineEvent("SnakesDiceRoll"); }
        public void WinStatus_ShinyCollection() { _winStatus.PostStateMachineEvent("shinyCollection"); }
        public void WinStatus_DoorsTickets() { _winStatus.PostStateMachineEvent("doorsTickets"); }
        public void WinStatus_GoldenCard() { _winStatus.PostStateMachineEvent("goldenCard"); }

        public void CoinsAnimReward_Off() { _coinsAnimReward.PostStateMachineEvent("off"); }
        public void CoinsAnimReward_On() { _coinsAnimReward.PostStateMachineEvent("on"); }

        /// <summary>
        /// The free (_winStatus2_numStatus) and paid (_winStatus2_numStatusPay) amount nodes take
        /// the same three events; ApplyCoinsReward and ApplyGemsReward choose the node by isPaid.
        /// </summary>
        public void WinStatus2_numStatus_HideWinAmount2() { _winStatus2_numStatus.PostStateMachineEvent("hide_winAmount2"); }
        public void WinStatus2_numStatus_ShowWinAmount2() { _winStatus2_numStatus.PostStateMachineEvent("show_winAmount2"); }
        public void WinStatus2_numStatus_GemWinAmount2() { _winStatus2_numStatus.PostStateMachineEvent("Gem_winAmount2"); }

        public void WinStatus2_numStatusPay_HideWinAmount2() { _winStatus2_numStatusPay.PostStateMachineEvent("hide_winAmount2"); }
        public void WinStatus2_numStatusPay_ShowWinAmount2() { _winStatus2_numStatusPay.PostStateMachineEvent("show_winAmount2"); }
        public void WinStatus2_numStatusPay_GemWinAmount2() { _winStatus2_numStatusPay.PostStateMachineEvent("Gem_winAmount2"); }

        public void BtnTouchZone_Up() { _btnTouchZone.PostStateMachineEvent("up"); }
        #endregion

        /// <summary>
        /// Resolves scene nodes by id, with each later lookup scoped to a node found earlier.
        /// Win-status, coin animation and both amount nodes are searched under _pick, the
        /// extra-picks container under _winStatus, and the text nodes under their amount nodes.
        /// Each parent must be found before its children are searched.
        /// </summary>
        protected override void InitializeComponents()
        {
            _pick = _sceneObject.FindById<ControlNode>("pick");
            _btnTouchZone = _sceneObject.FindById<ButtonNode>("btnTouchZone");
            _winStatus = _pick.FindById<ControlNode>("winStatus");
            _coinsAnimReward = _pick.FindById<ControlNode>("coinsAnimReward");
            _winStatus2_numStatus = _pick.FindById<ControlNode>("winStatus2_numStatus");
            _winStatus2_numStatusPay = _pick.FindById<ControlNode>("winStatus2_numStatusPay");
            _placeExtraPicksContainer = _winStatus.FindById<ContainerNode>("placeExtraPicksContainer");
            _winAmount2 = _winStatus2_numStatus.FindById<BitmapTextNode>("winAmount2");
            _winAmount2_Gem = _winStatus2_numStatus.FindById<BitmapTextNode>("winAmount2_Gem");
            _winAmount2Pay = _winStatus2_numStatusPay.FindById<LayeredBitmap2TextNode>("winAmount2Pay");
            _winAmount2_GemPay = _winStatus2_numStatusPay.FindById<LayeredBitmap2TextNode>("winAmount2_GemPay");
            
            base.InitializeComponents();

        }

        /// <summary>
        /// Immutable row of the _viewStates table, read by SetResult and SetState.
        /// </summary>
        private class ViewState
        {
            public ViewState(PuzzleGameRewardType rewardType, string winStatusStateName, string pickStateName, bool selected)
            {
                RewardType = rewardType;
                WinStatusStateName = winStatusStateName;
                PickStateName = pickStateName;
                Selected = selected;
            }
            public PuzzleGameRewardType RewardType { get; }
            public string WinStatusStateName { get; }
            public string PickStateName { get; }
            public bool Selected { get; }
        }
    }
}
